// Stand-in for third-party namespaces that the game only names in `using` lines (A* Pathfinding, DOTween, Shapes2D,
// PathFind2d, Unity's Standard Assets image effects): each holds one internal placeholder so that it exists.
namespace Pathfinding { internal class Placeholder { } }
namespace Pathfinding.Util { internal class Placeholder { } }
namespace DG.Tweening { internal class Placeholder { } }
namespace Shapes2D { internal class Placeholder { } }
namespace PathFind2d { internal class Placeholder { } }
namespace UnityStandardAssets.ImageEffects { internal class Placeholder { } }
