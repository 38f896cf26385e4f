// Scene_Battle as Unity would load it (built by the host).
using UnityEngine;

namespace Host {
	public static class Scene_Battle {
		public static void Build() {
		}
	}
}
