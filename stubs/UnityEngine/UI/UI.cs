// Plain stand-in for the Unity engine, not the engine: no rendering, physics world, sound output or
// input device. The UI elements the scripts write to hold their data.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public float fillAmount = 1f;
		public Sprite sprite;
	}
}
