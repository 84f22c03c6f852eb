/*
 * Makes this GUI text a button that turns red under the mouse and white otherwise. Releasing the
 * click hides ButtonChoice and the cursor, and quits when isQuitButton is set.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickChoice : MonoBehaviour
{
    public GUIText ButtonChoice;
    public bool isQuitButton;

    public ClickChoice()
    {
    }

    public virtual void Start()
    {
        ButtonChoice.enabled = true;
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
        ButtonChoice.enabled = false;
        Screen.showCursor = false;
        if (!isQuitButton)
            return;
        Application.Quit();
    }

    public virtual void Main()
    {
    }
}
