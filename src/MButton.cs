/*
 * Clickable sprite button: Start records the starting scale and color. Pressing darkens the
 * material to 70% and calls onDown. Releasing restores the color and calls onClick.
 */
using UnityEngine;

public class MButton : MUIComponent {
	public delegate void Func(MButton target);
	public Func onClick;
	public Func onDown;

	public MButton() {
	}

	virtual public void Start() {
		baseScale = new Vector2(scaleX, scaleY);
		// Alpha is not copied, so the restored color is always opaque.
		baseColor = new Color(gameObject.renderer.material.color.r,
		                      gameObject.renderer.material.color.g,
		                      gameObject.renderer.material.color.b);
	}

	void OnMouseDown() {
		gameObject.renderer.material.color = new Color(baseColor.r*0.7f, baseColor.g*0.7f, baseColor.b*0.7f);
		if (onDown != null) {
			onDown(this);
		}
	}

	void OnMouseUp() {
		gameObject.renderer.material.color = new Color(baseColor.r, baseColor.g, baseColor.b);
		if (onClick != null) {
			onClick(this);
		}
	}

	public Vector2 baseScale;
	public Color baseColor;
	private bool _visible;

	public bool enable {
		get {
			return GetComponent<Collider2D>().enabled;
		}
		set {
			// A disabled button shows at half alpha and stops receiving clicks, since its collider
			// is off.
			alpha = value ? 1.0f : 0.5f;
			GetComponent<Collider2D>().enabled = value;
		}
	}

	public bool visible {
		get {
			return _visible;
		}
		set {
			_visible = value;
			alpha = value ? 1 : 0;
			collider2D.enabled = value;
		}
	}
}
