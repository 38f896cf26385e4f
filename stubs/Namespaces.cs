// Stand-in for packages whose namespaces the scripts import without using any of their types:
// XInputDotNetPure (gamepad), PathologicalGames (pooling), Holoville.HOTween (tweening),
// AlmostEngine.Screenshot (screenshots). Each only has to exist.
namespace XInputDotNetPure { }
namespace PathologicalGames { }
namespace Holoville.HOTween { }
namespace AlmostEngine.Screenshot { }
