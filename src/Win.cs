/*
 * Sets up the win panel for levels 1 to 9: it hides "next" on level 9 and "previous" on level 1,
 * and each button loads the menu or the Game scene.
 */
using UnityEngine;

public class Win : MScene {
	public GameObject winlayer;
    protected override void InitGui()
    {
        base.InitGui();
        // Turning off both the renderer and the 2D collider makes the button neither visible nor
        // clickable.
        if (Game.LEVEL == 9)
        {
            getButton("B_next_W").renderer.enabled = false;
            getButton("B_next_W").collider2D.enabled = false;
        }
        if (Game.LEVEL == 1)
        {
            getButton("B_pr_W").renderer.enabled = false;
            getButton("B_pr_W").collider2D.enabled = false;
        }
        getButton("B_menu_W").onClick = delegate(MButton a)
        {
            getSound("Click").play();
            Application.LoadLevel("Menu");
        };
        getButton("B_restart_W").onClick = delegate(MButton a)
        {
            getSound("Click").play();
            winlayer.SetActive(false);
            Application.LoadLevel("Game");

        };
        getButton("B_next_W").onClick = delegate(MButton a)
        {
            getSound("Click").play();
            Application.LoadLevel("Game");
            // Game.LEVEL is static, so the change made after the load call still reaches the
            // reloaded Game scene. The guard keeps the level within 1 to 9.
            if (Game.LEVEL < 9)
            {
                Game.LEVEL += 1;
            }
        };
        getButton("B_pr_W").onClick = delegate(MButton a)
        {
            getSound("Click").play();
            Application.LoadLevel("Game");
            if (Game.LEVEL > 1)
            {
                Game.LEVEL -= 1;
            }
        };

    }
    void Update()
    {
        // Escape goes to the Level scene, not the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Level");
        }
    }
}
