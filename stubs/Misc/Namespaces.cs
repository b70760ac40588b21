// Stand-ins for namespaces that only `using` lines name: Photon, InControl, HOTween and the game's Extensions.
// A namespace only reaches another assembly through a public type, so each holds an empty one.
namespace ExitGames.Client.Photon { public static class Marker { } }
namespace InControl { public static class Marker { } }
namespace Holoville.HOTween { public static class Marker { } }
namespace Extensions { public static class Marker { } }
