// Stands in for Unity namespaces that the game only imports (`using`); nothing from them is used.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }
namespace UnityEngine.Networking { }
namespace UnityEngine.Events { }
