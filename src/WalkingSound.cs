using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class WalkingSound : MonoBehaviour {
	public AudioClip walking;
	public bool inTheAir;
	// Use this for initialization
	void Start () {
	
	}
	
    public void SoundRunning()
    {
        // No clip is assigned here, so this replays whichever clip was set last.
        audio.Play();
        audio.loop = true;
    }
    public void SoundWalking()
    {
        audio.clip = walking;
        audio.Play();
        audio.loop = true;
    }
    /// <summary>
    /// Footsteps stay silent for the 1.3 s jump, then the current clip resumes if a walking key is
    /// still held.
    /// </summary>
    public IEnumerator JumpSound()
    {
        audio.Stop();
        yield return new WaitForSeconds(1.3f);
        inTheAir = false;
        if (Input.GetKey("up") || Input.GetKey("down"))
            audio.Play();
    }
	void Update () 
	{
        // GetButton is true on every frame Jump is held; inTheAir lets only one JumpSound run at a
        // time.
        if (Input.GetButton("Jump") && !inTheAir)
        {
            inTheAir = true;
            if (inTheAir == true)
                StartCoroutine(JumpSound());
        }
        if (Input.GetKeyDown("up"))
            SoundWalking();
        if (Input.GetKeyUp("up"))
            audio.Stop();
        if (Input.GetKeyDown("down"))
            SoundWalking();
        if (Input.GetKeyUp("down"))
            audio.Stop();
    }
}
