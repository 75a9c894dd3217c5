// Stand-in for the game's namespaces the story-end display imports and calls nothing from (IXMERO.GUI.Achievements,
// IXMERO.GUI.Hotlink, IXMERO.Managers); a namespace needs a type to exist.
namespace IXMERO.GUI.Achievements { internal static class Namespace { } }
namespace IXMERO.GUI.Hotlink { internal static class Namespace { } }
namespace IXMERO.Managers { internal static class Namespace { } }
