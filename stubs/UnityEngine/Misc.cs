// Stand-in for Unity's engine (UnityEngine): animation, rendering and settings types as plain values (nothing is drawn), enums, imported-only namespaces.
using System.Collections.Generic;

namespace UnityEngine {
	// Keeps its parameters; there are no clips or state machine.
	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
	}

	// Records the clip played; animation events are fired by the host.
	public sealed class Animation : Behaviour {
		public string lastPlayed;
		public bool Play(string animation) { lastPlayed = animation; return true; }
	}

	public class Texture : Object { }

	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture { get; set; }
		public void SetColor(string name, Color color) { colors[name] = color; }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out var o) ? o : new Vector2(0f, 0f); }
	}

	public class Renderer : Component {
		Material mat;
		// One material of this renderer's own, made on first use.
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class Camera : Behaviour {
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f);
		public float fieldOfView { get; set; } = 60f;
	}

	public class Light : Behaviour {
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
	}

	public sealed class RenderSettings : Object {
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f);
	}

	public sealed class QualitySettings : Object {
		static int level = 3;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		internal static void Clear() { level = 3; }
	}

	public sealed class Screen {
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
		internal static void Clear() { width = 1920; height = 1080; }
	}

	public sealed class Gizmos {
		public static Color color { get; set; } = Color.white;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public enum FontStyle { Normal = 0 }

	public enum SystemLanguage { English = 10, French = 14, German = 15, Japanese = 22, Korean = 23 }
}

// Only imported by the scripts.
namespace UnityEngine.UI { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Profiling { }
