// Stands in for Unity namespaces that the game only imports (`using`); nothing from them is used.
// A namespace reaches another assembly only through a type in it, hence one internal marker each.
namespace UnityEngine.SceneManagement { internal static class Imported { } }
namespace UnityEngine.UI { internal static class Imported { } }
namespace UnityEngine.Networking { internal static class Imported { } }
namespace UnityEngine.Events { internal static class Imported { } }
