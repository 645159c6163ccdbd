using UnityEngine;

public class MUIComponent : MSprite {
	public float alpha {
		get {
			return renderer.material.color.a;
		}
		set {
			Color c = renderer.material.color;
			renderer.material.color = new Color(c.r, c.g, c.b, value);
		}
	}

	// MScene calls it on every component when the screen size changes.
	public virtual void OnResize() {
	}
}
