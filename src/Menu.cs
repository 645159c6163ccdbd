/*
 * Main menu. On the first launch, detected by the missing "one" key, it seeds the best score of
 * all nine sets with -1. Play opens level select, and Escape quits only while isSettings is false.
 */
using UnityEngine;
public class Menu : MScene
{
    public GameObject settingsLayer;
    /// <summary>
    /// Shared with Level: it is set when the settings layer opens and blocks Escape in both scenes.
    /// </summary>
    public static bool isSettings;
	protected override void InitGui()
	{
		base.InitGui();
        settingsLayer.SetActive(false);
        if (!PlayerPrefs.HasKey("one"))
        {
            PlayerPrefs.SetString("one", "yes");
            for (int i = 1; i < 10; i++)
            {
                PlayerPrefs.SetInt("iqbest"+i, -1);
            }
        }
		
		getButton("B_play").onClick = (a)
			=>
			{
				getSound("Click").play();
				Application.LoadLevel("Level");
			};
        getButton("B_setting").onClick = (a)
        =>
        {
			getSound("Click").play();
            settingsLayer.SetActive(true);
            isSettings = true;
		};
	}
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !isSettings)
        {
            print("quit");
            Application.Quit();
        }

        
    }
}
