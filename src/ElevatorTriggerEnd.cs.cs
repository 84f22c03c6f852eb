/*
 * Runs a scripted elevator ending when the player enters this trigger. Start resets the lights,
 * doors, cameras and texts, and OnTriggerEnter starts Ending once, guarded by End. Ending freezes
 * movement and switches to the elevator camera. It then puts out the six wall lights in turn with
 * sounds and shakes the camera for the ride. Finally it moves the player to a new spot with the
 * main camera and movement restored.
 */
using System;
using UnityEngine;

[Serializable]
public class ElevatorTriggerEnd : MonoBehaviour
{
    public GameObject MainCamera;
    public GameObject ElevatorCamera;
    public Transform Player;
    public GameObject SlendermanGood;
    public GameObject ElevatorDoorClosing;
    public GameObject Spirit;
    public GameObject Doors1;
    public GameObject WallLight0;
    public GameObject WallLight1;
    public GameObject WallLight2;
    public GameObject WallLight3;
    public GameObject WallLight4;
    public GameObject WallLight5;
    public GameObject BrightWall;
    public GameObject ClosingDoors;
    public GameObject SlenderGUIs;
    public GUIText YouDont;
    public GUIText AndForThat;
    public GUIText ThankYou;
    public GUIText Name;
    public GUIText Youtube;
    public AudioClip FinalMusic2;
    public AudioClip LightOff;
    public AudioClip Clicking;
    public AudioClip ElevatorDing;
    public AudioClip GoingUp;
    public bool End;
    public CameraShaking script;
    public CharacterMotor script2;
    public NewRunFunction script3;
    public PlayerControl script4;

    public ElevatorTriggerEnd()
    {
    }

    public virtual void Start()
    {
        // The shake script starts off; Ending turns it on only for the door-close jolt and the
        // ride up.
        script.enabled = false;
        script4.enabled = true;
        BrightWall.SetActive(false);
        ClosingDoors.SetActive(false);
        ElevatorCamera.SetActive(false);
        WallLight0.SetActive(true);
        WallLight1.SetActive(true);
        WallLight2.SetActive(true);
        WallLight3.SetActive(true);
        WallLight4.SetActive(true);
        WallLight5.SetActive(true);
        Doors1.SetActive(false);
        Spirit.SetActive(false);
        ElevatorDoorClosing.SetActive(false);
        End = false;
        YouDont.enabled = false;
        AndForThat.enabled = false;
        ThankYou.enabled = false;
        Name.enabled = false;
        Youtube.enabled = false;
        collider.enabled = true;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        // End is set at the start of Ending, so any later entry by the player, during or after the
        // sequence, is ignored.
        if (!(hit.gameObject.tag == "Player") || End)
            return;
        StartCoroutine_Auto(Ending());
    }

    public virtual System.Collections.IEnumerator Ending()
    {
        // Movement and running are disabled and the trigger collider is turned off before the
        // first wait. This keeps the player still and unable to retrigger while the sequence
        // plays.
        script2.enabled = false;
        script3.enabled = false;
        End = true;
        Doors1.SetActive(false);
        collider.enabled = false;
        MainCamera.SetActive(false);
        ElevatorCamera.SetActive(true);
        // The waits below add up to about 25.3 s from entry until the player is released.
        yield return new WaitForSeconds(2f);
        audio.PlayOneShot(FinalMusic2);
        Spirit.SetActive(true);
        yield return new WaitForSeconds(1f);
        audio.PlayOneShot(Clicking);
        yield return new WaitForSeconds(2.5f);
        WallLight0.SetActive(false);
        audio.PlayOneShot(LightOff);
        yield return new WaitForSeconds(0.3f);
        audio.PlayOneShot(Clicking);
        yield return new WaitForSeconds(1f);
        WallLight1.SetActive(false);
        audio.PlayOneShot(LightOff);
        yield return new WaitForSeconds(0.8f);
        WallLight2.SetActive(false);
        audio.PlayOneShot(LightOff);
        yield return new WaitForSeconds(1.3f);
        audio.PlayOneShot(Clicking);
        yield return new WaitForSeconds(0.5f);
        WallLight3.SetActive(false);
        audio.PlayOneShot(LightOff);
        yield return new WaitForSeconds(0.6f);
        audio.PlayOneShot(Clicking);
        yield return new WaitForSeconds(1.5f);
        WallLight4.SetActive(false);
        audio.PlayOneShot(LightOff);
        yield return new WaitForSeconds(0.8f);
        WallLight5.SetActive(false);
        audio.PlayOneShot(LightOff);
        audio.PlayOneShot(Clicking);
        yield return new WaitForSeconds(0.5f);
        ElevatorDoorClosing.SetActive(true);
        audio.PlayOneShot(ElevatorDing);
        yield return new WaitForSeconds(0.2f);
        // Shakes for 0.3 s as the doors close. After a 3 s pause it shakes again for the 5 s
        // ascent with the going-up sound.
        script.enabled = true;
        yield return new WaitForSeconds(0.3f);
        script.enabled = false;
        yield return new WaitForSeconds(3f);
        script.enabled = true;
        audio.PlayOneShot(GoingUp);
        yield return new WaitForSeconds(5f);
        script.enabled = false;
        yield return new WaitForSeconds(3f);
        BrightWall.SetActive(true);
        ElevatorDoorClosing.SetActive(false);
        audio.PlayOneShot(ElevatorDing);
        ClosingDoors.SetActive(true);
        yield return new WaitForSeconds(1f);
        MainCamera.SetActive(true);
        // The player is turned 180 degrees and placed at (147, -5.6, 8) before the movement
        // scripts come back on.
        Player.transform.Rotate(0, 180, 0);
        Player.transform.position = new Vector3(147, -5.6f, 8);
        SlenderGUIs.SetActive(false);
        ElevatorCamera.SetActive(false);
        script2.enabled = true;
        script3.enabled = true;
        // PlayerControl, enabled in Start, is switched off here while CharacterMotor and
        // NewRunFunction are re-enabled.
        script4.enabled = false;
        SlendermanGood.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
