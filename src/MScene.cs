/*
 * Base scene behaviour that sizes the background and UI components at start and again whenever the
 * screen size changes. Subclasses fill in hooks for setup, resize, per-frame updates and the
 * Escape key. OnGUI checks the cached screen size each frame and draws a bottom banner when the
 * application has one.
 */
using UnityEngine;

public class MScene : MonoBehaviour
{
	Vector2 screenSize;
	public GameObject back;

	void Start()
	{
		screenSize = new Vector2();
		resizeBase();
		InitGui ();
		resizeGUI ();
	
		if (back != null) {
			Localize.instance.Back = back;
		}

		Localize.instance.Translate(FindObjectsOfType<MLabel>());
	}

	protected virtual void InitGui(){}
	protected virtual void OnResize(){}
	protected virtual void OnUpdate(){}
	protected virtual void OnBackClick(){}
	
	void OnGUI()
	{
		// The cached size is updated in resizeBase, so each change in screen size triggers only
		// one resize.
		if (screenSize.x != Screen.width || screenSize.y != Screen.height)
			resize();	
		
		if (MApplication.instance.hasBanner)
			GUI.DrawTexture(new Rect((Screen.width - MBanner.width)/2, Screen.height - MBanner.height, MBanner.width, MBanner.height), MAssets.getTexture("banner/banner"));
	}

	void Update()
	{		
		OnUpdate();
		
		if(Input.GetKeyDown(KeyCode.Escape))
			OnBackClick ();

	}

	void resize()
	{
		// The application's view area is recomputed before the UI components and the subclass hook
		// run, so they see the new sizes.
		resizeBase();
		resizeGUI();
		OnResize ();
	}

	void resizeBase()       
	{
		MApplication.instance.resize();
		screenSize.Set(Screen.width, Screen.height);
				
		// resize back
		if(back != null)
		{
			MSprite s = back.GetComponent<MSprite>();
			s.scaleX = s.scaleY = 1;
			// The larger ratio makes the background cover the whole view area, cropping on one
			// axis. For example, a 20x10 area and a 10x10 sprite give max(2, 1) = 2.
			s.scaleY = s.scaleX = Mathf.Max(MApplication.instance.worldViewArea.width/s.width, MApplication.instance.worldViewArea.height/s.height);
			s.x = MApplication.instance.worldViewArea.x + MApplication.instance.worldViewArea.width*0.5f;
			s.y = MApplication.instance.worldViewArea.y + MApplication.instance.worldViewArea.height*0.5f;
		}
	}

	void resizeGUI()    
	{
		MUIComponent[] mUI = FindObjectsOfType<MUIComponent>();
		foreach(MUIComponent i in mUI)
			i.OnResize();
	}

	public virtual void distribToLayer(){
		MSprite[] mSprites = FindObjectsOfType<MSprite>();
		foreach(MSprite s in mSprites){
			if(s.renderer != null)
				s.renderer.sortingLayerName = "main";
		}
		
		MUIComponent[] mUIComponents = FindObjectsOfType<MUIComponent>();
		foreach(MUIComponent s in mUIComponents){
			if(s.renderer != null)
				s.renderer.sortingLayerName = "ui";
		}
		
		back.renderer.sortingLayerName = "back";
	}

	public MButton getButton(string name)
	{
		// GameObject.Find matches only active objects, by name.
		return GameObject.Find (name).GetComponent<MButton>();
	}
	
	public MLabel getLabel(string name)
	{
		return GameObject.Find (name).GetComponent<MLabel>();
	}
	
	public MSprite getSprite(string name)
	{
		return GameObject.Find (name).GetComponent<MSprite>();
	}
	
	public MSound getSound(string name)
	{
		return GameObject.Find (name).GetComponent<MSound>();
	}
	
	public MSlider getSlider(string name)
	{
		return GameObject.Find (name).GetComponent<MSlider>();
	}
}
