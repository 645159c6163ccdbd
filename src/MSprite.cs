/*
 * Wraps a behaviour's transform so callers can read or set the world x and y and the local scale
 * one axis at a time. Each setter copies the vector, changes one component and writes the copy
 * back, since Vector3 is a struct returned by a property. width and height read the renderer's
 * bounds, so they need a Renderer on the same object.
 */
using UnityEngine;

public class MSprite : MonoBehaviour {
	public float x {
		get {
			return transform.position.x;
		}
		set {
			Vector3 p = transform.position;
			transform.position = new Vector3(value, p.y, p.z);
		}
	}

	public float y {
		get {
			return transform.position.y;
		}
		set {
			Vector3 p = transform.position;
			transform.position = new Vector3(p.x, value, p.z);
		}
	}

	public float scaleX {
		get {
			return transform.localScale.x;
		}
		set {
			Vector3 s = transform.localScale;
			transform.localScale = new Vector3(value, s.y, s.z);
		}
	}

	public float scaleY {
		get {
			return transform.localScale.y;
		}
		set {
			Vector3 s = transform.localScale;
			transform.localScale = new Vector3(s.x, value, s.z);
		}
	}

	// Size in world units, scale included.
	public float width {
		get {
			return renderer.bounds.size.x;
		}
	}

	public float height {
		get {
			return renderer.bounds.size.y;
		}
	}
}
