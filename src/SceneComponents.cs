/*
 * Holds scene components built on MScene: two scale animations driven by public flags in Update, a
 * settings panel that toggles sound and music, and a helper class with coroutine movers, spawning
 * and colour utilities. The animations keep their state only in their flags. Another script starts
 * one by setting close or open, and the component clears that flag itself once the scale snaps to
 * its end value. Settings writes each toggle both to the live volume and to the application
 * profile, and signals closing through Menu.isSettings.
 */
using UnityEngine;
using System.Collections;

// Scale_ani
public class Scale_ani : MScene 
{
    /// <summary>
    /// Setting either flag starts a shrink or a grow. If both are set, the close block runs first
    /// and clears open, so the shrink wins.
    /// </summary>
    public bool close = false;
    public bool open = false;
    public float speed=0;
    /// <summary>
    /// When true, ST keeps the value set in the inspector instead of being read from the starting
    /// scale.
    /// </summary>
    public bool start_size = false;
    public Vector3 ST;

    void Start()
    {
        if (!start_size)
        {
            ST = transform.localScale;
        }
    }

    void Update()
    {
        if (close)
        {
            // Lerping by deltaTime*speed moves a fixed share of the remaining gap each frame, so
            // the shrink eases out. For example, speed 5 at 60 fps covers about 8% of the gap per
            // frame. Speed 0 never moves.
            transform.localScale = Vector3.Lerp(gameObject.transform.localScale, new Vector3(0, 0, 1), Time.deltaTime * speed);
            open = false;
            // The shrink ends when either axis drops below 0.01, then snaps to exactly zero
            // because the eased lerp would only approach it.
            if ((transform.localScale.x < 0.01f) | (transform.localScale.y < 0.01f))
            {
                close = false;
                transform.localScale = new Vector3(0, 0, 1);
            }
        }
        if (open)
        {
            transform.localScale = Vector3.Lerp(gameObject.transform.localScale, ST, Time.deltaTime * speed);
            close = false;
            // The grow ends at a fixed 0.99 on either axis, then snaps to ST's x and y with z kept
            // at 1.
            if ((transform.localScale.x > 0.99f) | (transform.localScale.y > 0.99f))
            {
                open = false;
                transform.localScale = new Vector3(ST.x, ST.y, 1);
            }
        }
    }

}
// Scale_onoff
public class Scale_onoff : MScene {
    /// <summary>
    /// Only close is public, so a pulse starts from outside; open is set only by the component
    /// itself.
    /// </summary>
    public bool close = false;
    private bool open = false;
    public float speed = 0;
    public Vector3 ST;

    void Start()
    {
        ST = transform.localScale;
    }

    void Update()
    {
        if (close)
        {
            transform.localScale = Vector3.Lerp(gameObject.transform.localScale, new Vector3(0.7f, 0.7f, 1), Time.deltaTime * speed);
            open = false;
            // Below 0.8 the scale snaps to 0.8 and hands over to open, which runs later in this
            // same Update. The grow back to ST therefore starts in the same frame, giving a short
            // press pulse that never reaches 0.7.
            if ((transform.localScale.x < 0.8f) | (transform.localScale.y < 0.8f))
            {
                close = false;
                transform.localScale = new Vector3(0.8f,0.8f, 1);
                open = true;
            }
        }
        if (open)
        {
            transform.localScale = Vector3.Lerp(gameObject.transform.localScale, ST, Time.deltaTime * speed);
            close = false;
            if ((transform.localScale.x > 0.99f) | (transform.localScale.y > 0.99f))
            {
                open = false;
                transform.localScale = new Vector3(ST.x, ST.y, 1);
            }
        }
    }
}
// Settings
public class Settings :MScene
{
    public GameObject settingsLayer;

    protected override void InitGui()
    {
        base.InitGui();

        MButton sbtn = getButton("B_sound");
        MButton mbtn = getButton("B_music");

        // Alpha 0.5 marks a muted channel and 1 an audible one.
        sbtn.alpha = MSound.volume == 0.0f ? 0.5f : 1.0f;
        mbtn.alpha = MMusic.volume == 0.0f ? 0.5f : 1.0f;

        sbtn.onClick = delegate(MButton a)
        {
            // Any nonzero volume counts as on, so a click mutes it. A muted channel comes back at
            // full volume 1, not at its earlier level.
            float volume = MSound.volume == 0.0f ? 1 : 0;
            // The choice is stored in the profile as well as applied to the live volume.
            MApplication.instance.profile.soundVolume = volume;
            MSound.volume = volume;
            sbtn.alpha = MSound.volume == 0.0f ? 0.5f : 1.0f;
            getSound("Click").play();
        };
        mbtn.onClick = delegate(MButton a)
        {
            float volume = MMusic.volume == 0.0f ? 1 : 0;
            MApplication.instance.profile.musicVolume = volume;
            MMusic.volume = volume;
            mbtn.alpha = MMusic.volume == 0.0f ? 0.5f : 1.0f;
            getSound("Click").play();
        };
        getButton("B_back_S").onClick = delegate(MButton a)
        {
            getSound("Click").play();
            settingsLayer.SetActive(false);
            Menu.isSettings = false;
        };
    }
    void LateUpdate()
    {
        // Escape closes the layer like the back button, but without the click sound. It runs
        // after every Update, so Menu and Level still see the layer open in this frame.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            settingsLayer.SetActive(false);
            Menu.isSettings = false;
        }
    }
}

// VLab
public class VLab : MScene
{
    public GameObject GF( string name_ob){
        return GameObject.Find(name_ob);
    }
    
    /// <summary>
    /// Coroutine, run through StartCoroutine. It moves Ob toward v_end in world space, waiting 0.01
    /// s between steps, and stops after 2000 steps even if the target is not reached.
    /// </summary>
    public IEnumerator transLERP(GameObject Ob, Vector3 v_end,float speed) {
        float startTime = Time.time;
        float dist = Vector3.Distance(Ob.transform.position, v_end);
        int safeCount = 0;
        while (safeCount < 2000) {
            float distCovered = (Time.time - startTime) * speed;
            // The fraction grows with elapsed time, e.g. speed 2 and dist 4 gives 0.5 after one
            // second. The lerp starts from the current position, so it closes in faster than
            // linear, and Lerp clamps the fraction at 1. Already at the target, it takes the whole
            // step.
            float fracJourney = dist == 0 ? 1 : distCovered / dist;
            Ob.transform.position = Vector3.Lerp(Ob.transform.position, v_end, fracJourney);
            // Within 0.01 units it snaps exactly onto v_end, so the slowing final steps do not
            // drag on.
            if (Vector3.Distance(v_end, Ob.transform.position) <= 0.01) {
                Ob.transform.position = v_end;
                break;
            }
            yield return new WaitForSeconds(0.01f);
            safeCount++;
        }        
    }
    
    /// <summary>
    /// Works like transLERP but on localPosition, so v_end is taken relative to the parent.
    /// </summary>
    public IEnumerator transLERPlocal(GameObject Ob, Vector3 v_end, float speed)
    {
        float startTime = Time.time;
        float dist = Vector3.Distance(Ob.transform.localPosition, v_end);
        int safeCount = 0;
        while (safeCount < 2000)
        {
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = dist == 0 ? 1 : distCovered / dist;
            Ob.transform.localPosition = Vector3.Lerp(Ob.transform.localPosition, v_end, fracJourney);
            if (Vector3.Distance(v_end, Ob.transform.localPosition) <= 0.01)
            {
                Ob.transform.localPosition = v_end;
                break;
            }
            yield return new WaitForSeconds(0.01f);
            safeCount++;
        }
    }
    
    public GameObject INSTA(GameObject prefab,GameObject parent,Vector3 position ,float scale_k,string name_ob){
        GameObject newObject = Instantiate(prefab) as GameObject;
        // The parent is set first, so scale_k becomes a local scale under the parent, while
        // position is still applied as a world position.
        newObject.transform.parent = parent.transform;
        newObject.transform.localScale = Vector3.one*scale_k;
        newObject.transform.position = position;
        newObject.name = name_ob;
        return newObject;
    }
    
    /// <summary>
    /// Measures the viewport corners at the camera's near clip plane; for a perspective camera that
    /// is the size at that plane, not at deeper scene depths.
    /// </summary>
    public Vector2 ScreenSizeInWorldCoords()
    {
        Vector3 _bottomLeft = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, Camera.main.nearClipPlane));
        Vector3 _bottomRight = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, Camera.main.nearClipPlane));
        Vector3 _topRight = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, Camera.main.nearClipPlane));
        float screenWidthInWorldUnits = (_bottomRight - _bottomLeft).magnitude;
        float screenHeightInWorldUnits = (_topRight - _bottomRight).magnitude;
        return new Vector2(screenWidthInWorldUnits, screenHeightInWorldUnits);
    }
    
    public Color FCOLOR(int r, int g, int b)
    {
        // Maps 0–255 channels to Unity's 0–1 range, e.g. (255, 128, 0) gives (1, about 0.502, 0),
        // with alpha 1.
        return new Color(r / 255f, g / 255f, b / 255f);

    }
}
