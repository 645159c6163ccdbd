/*
 * Runs the pause layer shown over the quiz. The sound and music buttons toggle their volume
 * between 0 and 1, save it to the application profile and dim the button while muted. Back and
 * Escape hide the layer and set timeScale to 1; restart and menu load a scene instead.
 */
using UnityEngine;
public class Pause : MScene
{
    public GameObject pauselayer;
        
    protected override void InitGui()
    {
        base.InitGui();
        MButton sbtn = getButton("B_sound_P");
        MButton mbtn = getButton("B_music_P");
        sbtn.alpha = MSound.volume == 0.0f ? 0.5f : 1.0f;
        mbtn.alpha = MMusic.volume == 0.0f ? 0.5f : 1.0f;
        sbtn.onClick = delegate(MButton a)
        {
            // Any nonzero volume counts as on, so each toggle lands on exactly 0 or 1.
            float vol = MSound.volume == 0.0f ? 1 : 0;
            MApplication.instance.profile.soundVolume = vol;
            MSound.volume = vol;
            sbtn.alpha = MSound.volume == 0.0f ? 0.5f : 1.0f;
            getSound("Click").play();
        };
        mbtn.onClick = delegate(MButton a)
        {
            float vol = MMusic.volume == 0.0f ? 1 : 0;
            MApplication.instance.profile.musicVolume = vol;
            MMusic.volume = vol;
            mbtn.alpha = MMusic.volume == 0.0f ? 0.5f : 1.0f;
            getSound("Click").play();
        };

        getButton("B_menu_P").onClick = (a)
            => 
        {
			getSound("Click").play();
            Application.LoadLevel("Menu");
        };
        getButton("B_back_P").onClick = (a)
        =>
        {
			getSound("Click").play();
			pauselayer.SetActive(false);
			Time.timeScale=1;
        };
        getButton("B_restart_P").onClick = (a)
            =>
        {
			getSound("Click").play();
			pauselayer.SetActive(false);
            // timeScale is still 0 at this point; Game.InitGui sets it back to 1 when the quiz
            // scene reloads.
            Application.LoadLevel("Game");
		};
	}
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pauselayer.SetActive(false);
            Time.timeScale = 1;
        }
    }

}
