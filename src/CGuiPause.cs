/*
 * Runs the in-game pause menu, built from GUITexture objects that are found in the scene by name.
 * Init must be called before the touch handlers: it records the pause button's pixel rectangle,
 * builds four menu buttons, shows the HUD group and hides the pause group. While the game is not
 * paused, OnTouch tests a press against that rectangle and pauses the game. While it is paused,
 * OnTouch lets each button highlight when the press falls in its vertical band. OnTouchUp then
 * acts on the first highlighted button, either resuming play or loading a scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class CGuiPause
{
    private float pause_x_min;
    private float pause_x_max;
    private float pause_y_min;
    private float pause_y_max;
    private GameObject goHud;
    private GameObject goPause;

    private GameObject guiPauseLevel;

    private CPlayerData player;

    private List<GuiButton> buttons = new List<GuiButton>();




    /// <summary>
    /// Without btnPause, Init returns early, so the button list stays empty and neither group is
    /// shown or hidden.
    /// </summary>
    public void Init(CPlayerData _player)
    {
        player = _player;

        GameObject go = GameObject.Find("btnPause");
        if (go == null)
        {
            Debug.LogError("btnPause dont found");
            return;
        }
        goHud = GameObject.Find("guiHud");
        goPause = GameObject.Find("guiPause");
        guiPauseLevel = GameObject.Find("guiPauseLevel");

        // The button's transform position is taken as a fraction of the screen, so Screen
        // multiplies it into pixels; the inset's min and max give the near and far edges.
        pause_y_min = Screen.height * go.transform.position.y + go.guiTexture.pixelInset.yMin;
        pause_y_max = Screen.height * go.transform.position.y + go.guiTexture.pixelInset.yMax;
        pause_x_min = Screen.width * go.transform.position.x + go.guiTexture.pixelInset.xMin;
        pause_x_max = Screen.width * go.transform.position.x + go.guiTexture.pixelInset.xMax;

        AddButton("continue", "btnContinue", "continue1_1", "continue1_2");
        AddButton("level_select", "btnLevelSelect", "level select1_1", "level select1_2");
        AddButton("main_menu", "btnMainMenu", "main menu1_1", "main menu1_2");
        AddButton("restart_level", "btnRestartLevel", "restart level1_1", "restart level1_2");

        ShowGroup(goHud, true);
        ShowGroup(goPause, false);
    }

    /// <summary>
    /// The label is the key that OnTouchUp switches on. m0 and m1 are the normal and pressed
    /// texture names under MainScene/Pause. A missing object is only logged, and the button is
    /// still built and added.
    /// </summary>
    private void AddButton(string _label, string _name, string m0, string m1)
    {
        GameObject go = GameObject.Find(_name);
        if (null == go)
        {
            Debug.Log("Gui button " + _name + " dont found");
        }
        GuiButton b = new GuiButton();
        b.Init(_label, go, m0,m1);
        buttons.Add(b);
    }

    /// <summary>
    /// Every button is reset to unpressed, so OnTouchUp ignores a highlight left from before. The
    /// level picture path is, for iLevel 3, MainScene/Pause/level 3.
    /// </summary>
    public void Pause(int iLevel)
    {
        ShowGroup(goHud, false);
        ShowGroup(goPause, true);
        foreach (GuiButton b in buttons)
        {
            b.NoTouch();
        }
        GUITexture gt = guiPauseLevel.GetComponent<GUITexture>();
        gt.texture = Resources.Load("MainScene/Pause/" + "level " + iLevel) as Texture;
    }

    private void ShowGroup(GameObject _g, bool bShow)
    {
        if (null == _g)
            return;
        // Passing true includes inactive children, which a hidden group needs in order to be
        // switched back on. The group root is itself among the returned transforms.
        Transform[] all = _g.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in all)
        {
            if (t.gameObject == null)
                continue;
            t.gameObject.active = bShow;
        }
    }

    /// <summary>
    /// Time.timeScale is set back to 1 before each scene load so the loaded scene runs at normal
    /// speed. toMenu tells scene 0 which menu to open; it is empty for the main menu.
    /// </summary>
    public void OnTouchUp()
    {
        foreach (GuiButton b in buttons)
        {
            if (b.touch)
            {
                switch (b.label)
                {
                    case "continue":
                        CGame.me.UnPause();
                        ShowGroup(goHud, true);
                        ShowGroup(goPause, false);
                        return;
                    case "level_select":
                        player.toMenu = "level_select";
                        Time.timeScale = 1;
                        Application.LoadLevel(0);
                        return;
                    case "main_menu":
                        player.toMenu = string.Empty;
                        Time.timeScale = 1;
                        Application.LoadLevel(0);
                        return;
                    case "restart_level":
                        Time.timeScale = 1;
                        Application.LoadLevel(1);
                        return;
                }
            }
        }
    }


    /// <summary>
    /// Returns true only when this press paused the game. Presses made while paused update the
    /// button highlights and return false. The rectangle test is strict, so a press exactly on an
    /// edge misses.
    /// </summary>
    public bool OnTouch()
    {
        float mx = Input.mousePosition.x;
        float my = Input.mousePosition.y;
        if (CGame.me.bPause)
        {
            foreach (GuiButton b in buttons)
            {
                b.OnTouch(mx, my);
            }
        }
        else if (pause_x_max > mx && mx > pause_x_min && pause_y_max > my && my > pause_y_min)
        {
            CGame.me.Pause();
            return true;
        }
        return false;
    }
}

/// <summary>
/// Only a vertical band is stored and tested, so a press at any x between ymin and ymax counts as
/// on the button.
/// </summary>
class GuiButton
{
    private Texture tex0;
    private Texture tex1;
    public float ymin;
    public float ymax;
    public bool touch;
    private GUITexture gt;
    public string label;

    public void Init(string _label, GameObject go, string m0, string m1)
    {
        label = _label;
        gt = go.GetComponent<GUITexture>();
        // This uses the same fraction-to-pixels conversion as the pause button. On a 600-pixel
        // screen with position y 0.5 and inset yMin -20, ymin is 280.
        ymin = Screen.height * go.transform.position.y + go.guiTexture.pixelInset.yMin;
        ymax = Screen.height * go.transform.position.y + go.guiTexture.pixelInset.yMax;
        tex0 = Resources.Load("MainScene/Pause/" + m0) as Texture;
        if (null == tex0)
        {
            Debug.Log("gui button tex " + m0 + " dont found");
        }
        tex1 = Resources.Load("MainScene/Pause/" + m1) as Texture;
        if (null == tex1)
        {
            Debug.Log("gui button tex " + m1 + " dont found");
        }
        gt.texture = tex0;
    }

    public void NoTouch()
    {
        touch = false;
        gt.texture = tex0;
    }

    public void OnTouch(float x, float y)
    {
        touch = ymin < y && ymax > y;
        if (touch)
        {
            gt.texture = tex1;
        }
        else
        {
            gt.texture = tex0;
        }
    }

}
