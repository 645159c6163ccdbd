// Stands in for the Unity engine: the components that the scenes put on their objects.
// Nothing is rendered or heard: renderers keep their state, sounds are logged by Engine.
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
		/// <summary>The sprite's size in world units at scale 1, as the scene gives it.</summary>
		public Vector3 size = Vector3.one;

		public Bounds bounds => new Bounds { center = transform.position, size = Transform.Scale(size, transform.lossyScale) };

		internal override Component Copy(GameObject owner)
		{
			Renderer copy = (Renderer)base.Copy(owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1);
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
		public Color color = new Color(1, 1, 1);
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.played.Add(this);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>An orthographic camera looking along z at its position.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (2 * point.x - 1) * orthographicSize * aspect,
			                   at.y + (2 * point.y - 1) * orthographicSize, at.z + point.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			return ViewportToWorldPoint(new Vector3(point.x / Screen.width, point.y / Screen.height, point.z));
		}
	}
}
