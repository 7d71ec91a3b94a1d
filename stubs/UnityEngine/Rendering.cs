// Stand-in for part of the Unity engine: what the game sets on renderers, particles, canvases and the
// immediate-mode GUI. Nothing is drawn; the values are kept for the host and tests to read.
namespace UnityEngine {
	public class ParticleSystem : Component {
		public struct MinMaxCurve {
			public float constantMax;
		}

		// A view on its particle system, as in Unity: setting rate writes through.
		public struct EmissionModule {
			readonly ParticleSystem system;

			internal EmissionModule(ParticleSystem system) {
				this.system = system;
			}

			public MinMaxCurve rate {
				get { return system.rate; }
				set { system.rate = value; }
			}
		}

		MinMaxCurve rate;

		public bool isPlaying { get; private set; }

		public EmissionModule emission {
			get { return new EmissionModule(this); }
		}

		public void Play() {
			isPlaying = true;
		}
	}

	public class Material : Object {
	}

	public class Renderer : Component {
		public Material material;
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	public class Texture2D : Object {
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI {
		public static void Box(Rect position, string text) {
		}
	}

	public class Canvas : Behaviour {
		public int sortingOrder;
		public Camera worldCamera;
	}
}
