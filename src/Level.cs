/*
 * Drives the level-select screen. On start it shows the stored best score of each of the nine
 * sets, averages the played ones and ranks the average with the same 40-point bands the quiz uses.
 * Its buttons switch between the page of sets 1 to 5 and the page of sets 6 to 9, open settings,
 * return to the menu, or store the chosen set in Game.LEVEL and load the quiz scene. Escape goes
 * back to the menu unless the settings layer has raised Menu.isSettings.
 */
using UnityEngine;
public class Level : MScene
{
	public GameObject settingsLayer;
	/// <summary>
	/// counter is the number of sets with a stored best, sum is their total and avg is their
	/// integer mean.
	/// </summary>
	int counter;
	int sum;
	int avg;
	protected override void InitGui()
	{
		base.InitGui();
        settingsLayer.SetActive(false);
		Time.timeScale = 1;
        foreach (MLabel label in FindObjectsOfType<MLabel>())
        {
            if (label.renderer != null)
            {
                label.renderer.sortingOrder = 8;
            }
        }  
		counter=0;
		sum=0;
        // Filled here too, because Game.iqName is only set once a quiz scene has run.
        Game.iqName[0] = "Kindergartener";
        Game.iqName[1] = "Preschooler";
        Game.iqName[2] = "Schooler";
        Game.iqName[3] = "Collegian";
        Game.iqName[4] = "Professor";
        for (int i = 1; i <= 9; i++)
        {
            // -1 is the unplayed marker the menu writes on first launch. A key that was never
            // written reads as 0 and counts as a played score of 0.
            if (PlayerPrefs.GetInt("iqbest" + i) <= -1)
            {
                getLabel("B_lev_" + i + "L_IQ").text = "IQ=???";

            }
            else
            {
                getLabel("B_lev_" + i + "L_IQ").text = "IQ=" + PlayerPrefs.GetInt("iqbest" + i);
            	sum+=PlayerPrefs.GetInt("iqbest" + i);
				counter++;
            }

        }
		if (counter>0)
		{	
		// Integer division truncates: bests of 150 and 95 give 245 / 2 = 122, which falls in the
		// under-160 band.
		avg=sum/counter;
			getLabel ("L_IQ_A").text=string.Empty+avg;
		}
		else
		{
			// With nothing played, avg is 0, so the rank label shows the lowest title while the
			// number label shows ???.
			avg=0;
			getLabel ("L_IQ_A").text="???";
		}
		if (avg<40)
		{
			getLabel("L_IQ_name").text = Game.iqName[0];
		}
		else
		if (avg<80)
		{
			getLabel("L_IQ_name").text = Game.iqName[1];
		}
		else
		if (avg<120)
		{
			getLabel("L_IQ_name").text = Game.iqName[2];
		}
		else
		if (avg<160)
		{
			getLabel("L_IQ_name").text = Game.iqName[3];
		}
		else
		if (avg<=200)
		{
			getLabel("L_IQ_name").text = Game.iqName[4];
		}
        getButton("B_back_L").onClick = (a)
                =>
        {
			getSound("Click").play();
            Application.LoadLevel("Menu");
        };
		
		// Opens sets 1 to 5 and closes sets 6 to 9, and turns off the colliders of the closed page
		// so only the shown buttons take clicks; B_right does the reverse.
		getButton("B_left").onClick = (a)
			=>
			{
				getSound("Click").play();
			getButton("B_left").renderer.enabled = false;
			getButton("B_left").collider2D.enabled = false;
			getButton("B_right").renderer.enabled = true;
			getButton("B_right").collider2D.enabled = true;
			for (int q=6;q<10;q++)
			{
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().close=true;
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().open=false;
				GameObject.Find("B_lev_"+q).collider2D.enabled = false;
			}
			for (int q=1;q<6;q++)
			{
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().close=false;
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().open=true;
				GameObject.Find("B_lev_"+q).collider2D.enabled = true;
			}
		};
		getButton("B_right").onClick = (a)
			=>
			{
				getSound("Click").play();
			getButton("B_right").renderer.enabled = false;
			getButton("B_right").collider2D.enabled = false;
			getButton("B_left").renderer.enabled = true;
			getButton("B_left").collider2D.enabled = true;
			for (int q=1;q<6;q++)
			{
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().close=true;
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().open=false;
				GameObject.Find("B_lev_"+q).collider2D.enabled = false;
			}
			for (int q=6;q<10;q++)
			{
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().close=false;
				GameObject.Find("B_lev_"+q).GetComponent<Scale_ani>().open=true;
				GameObject.Find ("B_lev_"+q).collider2D.enabled = true;
			}
		};
		getButton("B_setting").onClick = (a)
			=>
			{
			getSound("Click").play();
			settingsLayer.SetActive(true);
			// Raising the shared flag makes this scene's Update ignore Escape while settings are
			// open.
			Menu.isSettings = true;
		};
		getButton("B_lev_1").onClick = (a)
			=>
			{
				getSound("Click").play();
				// Game.InitGui reads this static value to choose the question set.
				Application.LoadLevel("Game");
				Game.LEVEL=1;
			};
        getButton("B_lev_2").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=2;
		};
        getButton("B_lev_3").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=3;
		};
        getButton("B_lev_4").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=4;
		};
        getButton("B_lev_5").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=5;
		};
        getButton("B_lev_6").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=6;
		};
        getButton("B_lev_7").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=7;
		};
        getButton("B_lev_8").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=8;
		};
        getButton("B_lev_9").onClick = (a)
        =>
        {
			getSound("Click").play();
			Application.LoadLevel("Game");
			Game.LEVEL=9;
		};

	}
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && !Menu.isSettings)
		{
			Application.LoadLevel("Menu");
		}
	}
}
