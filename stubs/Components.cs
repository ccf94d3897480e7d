// Stand-in for the Unity engine (namespace UnityEngine), not Unity's code: the components and assets
// that src/ and the start use. No rendering and no physics: a sprite is a name, velocity a value.
using System.Collections.Generic;

namespace UnityEngine {

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1);
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collision {
	}

	public class AudioSource : Behaviour {

		public List<AudioClip> played = new List<AudioClip>();	// host: the clips played

		public void PlayOneShot(AudioClip clip) {
			played.Add(clip);
		}
	}

	public class Camera : Behaviour {

		public float orthographicSize = 5;

		public static Camera main {	// the camera tagged MainCamera
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		float UnitsPerPixel() {		// orthographic: the screen's height is twice the size
			return orthographicSize * 2 / Screen.height;
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel(), c.y + (p.y - Screen.height / 2f) * UnitsPerPixel(), c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel() + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel() + Screen.height / 2f, p.z - c.z);
		}
	}
}
