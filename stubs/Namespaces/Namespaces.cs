// Stand-in for the vendor namespaces the files import and call nothing from (the JSON and XML helpers NxJson,
// MiniJSON, Mono.Xml, and Easy Save's ES2Internal), the Common and IXMERO.Network that the
// credential files import and the GameDB that the rebirth result imports; a namespace needs a type to exist.
namespace NxJson { internal static class Namespace { } }
namespace NxJSON { internal static class Namespace { } }
namespace MiniJSON { internal static class Namespace { } }
namespace Mono.Xml { internal static class Namespace { } }
namespace ES2Internal { internal static class Namespace { } }
namespace Common { internal static class Namespace { } }
namespace IXMERO.Network { internal static class Namespace { } }
namespace GameDB { internal static class Namespace { } }
