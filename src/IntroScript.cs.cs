/*
 * Plays the level intro. Start shows the fade screen, hides the warning note and disables the
 * movement, look and run scripts, then Update launches PlayIntro once. PlayIntro removes the fade
 * after 4 s and plays the intro sound. It shows the warning 4.8 s later and returns control 3 s
 * after that, 11.8 s in all.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class IntroScript : MonoBehaviour
{
    public GameObject NoteSlenderWarning;
    public GameObject FadeScreen;
    public GameObject BadStory;
    public GameObject GoodStory;
    public GameObject SlenderGUIs;
    public AudioClip IntroSound;
    public bool Intro;
    public CharacterMotor script1;
    public MouseLook script2;
    public MouseLook script3;
    public PlayerControl script4;
    public NewRunFunction script5;

    public IntroScript()
    {
        this.Intro = true;
    }

    public virtual void Start()
    {
        SlenderGUIs.SetActive(true);
        // WaitForSeconds counts scaled time, so a time scale left at 0 would hold the intro
        // forever.
        Time.timeScale = 1;
        Screen.showCursor = false;
        this.FadeScreen.SetActive(true);
        this.Intro = true;
        NoteSlenderWarning.SetActive(false);
        script1.enabled = false;
        script2.enabled = false;
        script3.enabled = false;
        script4.enabled = false;
        script5.enabled = false;
    }

    public virtual void Update()
    {
        if (!this.Intro)
            return;
        StartCoroutine_Auto(PlayIntro());
    }

    public virtual System.Collections.IEnumerator PlayIntro()
    {
        // The flag is cleared before the first yield, which runs inside StartCoroutine, so Update
        // starts only one intro.
        this.Intro = false;
        yield return new WaitForSeconds(4f);
        this.FadeScreen.SetActive(false);
        audio.PlayOneShot(IntroSound);
        yield return new WaitForSeconds(4.8f);
        NoteSlenderWarning.SetActive(true);
        yield return new WaitForSeconds(3f);
        script1.enabled = true;
        script2.enabled = true;
        script3.enabled = true;
        script4.enabled = true;
        script5.enabled = true;
    }

    public virtual void Main()
    {
    }
}
