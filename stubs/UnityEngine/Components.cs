// Stand-in for the Unity engine's components: they hold the values the scripts set; nothing is
// rendered, played or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		internal Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class GUISkin : Object
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font = new Font();
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
		public Font font = new Font();
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public bool isPlaying;

		public bool Play() { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>No audio art is here: a one-shot sound ends at once, a looping one plays until stopped.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop;
		bool bPlaying;

		public bool isPlaying { get { return bPlaying && loop; } }

		public void Play() { bPlaying = true; }
		public void Stop() { bPlaying = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera of the scene.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.scene)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.active) return c;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		/// <summary>Straight ahead from the screen point; one pixel is one unit.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		/// <summary>Sum of the forces added; nothing is simulated.</summary>
		public Vector3 force;

		public void AddForce(Vector3 f) { force = force + f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public struct JointLimits
	{
		public float min;
		public float max;
		public float minBounce;
		public float maxBounce;
	}

	public class HingeJoint : Component
	{
		public bool useLimits;
		public JointLimits limits;
		public Vector3 axis;
		public Vector3 anchor;
		public Rigidbody connectedBody;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class CapsuleCollider : Collider
	{
		public float radius;
		public float height;
		public int direction;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	/// <summary>What the physics would deliver with OnCollisionEnter; the host fills it.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}
