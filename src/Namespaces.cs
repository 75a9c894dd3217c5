// The game's namespaces that the files import and hold nothing they call; a namespace needs a type to exist.
namespace ClientEnums { internal static class Namespace { } }
namespace GameDefines { internal static class Namespace { } }
namespace ResultLog { internal static class Namespace { } }
namespace SettingDefines { internal static class Namespace { } }
namespace Protocol { internal static class Namespace { } }
namespace Core { internal static class Namespace { } }
