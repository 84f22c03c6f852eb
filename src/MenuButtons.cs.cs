/*
 * Makes GUI text into menu buttons that turn red under the mouse. On release they quit or load the
 * Credits, Controls, MainMenu or Level1 scene, according to the flags set.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuButtons : MonoBehaviour
{
    public bool isQuitButton;
    public bool isCreditsButton;
    public bool isMenuButton;
    public bool isGameButton;
    public bool isControlsButton;

    public MenuButtons()
    {
    }

    public virtual void Awake()
    {
        Screen.showCursor = true;
    }

    public virtual void OnMouseEnter()
    {
        guiText.material.color = Color.red;
    }

    public virtual void OnMouseExit()
    {
        guiText.material.color = Color.white;
    }

    public virtual void OnMouseUp()
    {
        // The flags are tested one by one in this order, so a button with several set runs each
        // matching action. Only the game button hides the cursor.
        if (isQuitButton)
            Application.Quit();
        if (isCreditsButton)
            Application.LoadLevel("Credits");
        if (isControlsButton)
            Application.LoadLevel("Controls");
        if (isMenuButton)
            Application.LoadLevel("MainMenu");
        if (!isGameButton)
            return;
        Screen.showCursor = false;
        Application.LoadLevel("Level1");
    }

    public virtual void Main()
    {
    }
}
