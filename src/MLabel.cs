/*
 * Text label wrapping the object's TextMesh: the serialized Lname and Lorder are applied as
 * sorting layer and order in Start. Its properties read or write the mesh's text, size, color and
 * sorting directly.
 */
using UnityEngine;

public class MLabel : MUIComponent {
	public string Lname;
	public int Lorder;
	public float magikNumber;
	public bool translateThis;

	public MLabel() {}

	void Start()
	{

		applyLayer();

	}

	public void applyLayer()
	{
				// An empty Lname leaves the renderer's sorting untouched, Lorder included.
				if (Lname != string.Empty)
				{
					renderer.sortingLayerName = Lname;
					renderer.sortingOrder = Lorder;					
				}
	}



	/// <summary>
	/// These change the renderer only, not Lname/Lorder, so a later applyLayer() puts the field
	/// values back.
	/// </summary>
	public string lname {
		get {
			// Each access looks up the TextMesh again; nothing is cached.
			var label = GetComponent<TextMesh>();
			return label.renderer.sortingLayerName;
		}
		set {
			var label = GetComponent<TextMesh>();
			label.renderer.sortingLayerName = value;
		}
	}

	/// <summary>
	/// This is the renderer's sorting order, not the GameObject layer.
	/// </summary>
	public int layer {
		get {
			var label = GetComponent<TextMesh>();
			return label.renderer.sortingOrder;
		}
		set {
			var label = GetComponent<TextMesh>();
			label.renderer.sortingOrder = value;
		}
	}

	public string text {
		get {
			var label = GetComponent<TextMesh>();
			return label.text;
		}
		set {
			var label = GetComponent<TextMesh>();
			label.text = value;
		}
	}

	public float textSize {
		get {
			var label = GetComponent<TextMesh>();
			return label.characterSize;
		}
		set {
			var label = GetComponent<TextMesh>();
			label.characterSize = value;
		}
	}

	public Color textColor {
		get {
			var label = GetComponent<TextMesh>();
			return label.color;
		}
		set {
			var label = GetComponent<TextMesh>();
			label.color = value;
		}
	}
}
