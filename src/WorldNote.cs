/*
 * When an object tagged Trigger enters, hides mb's renderer, stops movement, shows the note and
 * plays the pickup clip. It then moves and disables this object so it cannot fire again. Update
 * closes the note on Return or E.
 */
using UnityEngine;

public class WorldNote : MonoBehaviour {
	public GameObject mb;
	public GUITexture GUINote;
	public AudioClip NotePickup;
	public AudioClip NoteDrop;
	public CharacterMotor script;

	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag =="Trigger")
        {
            mb.renderer.enabled = false;
            script.enabled = false;
            GUINote.enabled = true;
            audio.PlayOneShot(NotePickup);
            this.transform.position = new Vector3(0, -20, 0);
            this.collider.enabled = false;
        }
    }
		
	// Update is called once per frame
	void Update ()
    {
        // Both keys act alike; if both are pressed in one frame, the drop clip plays once, because
        // the first branch disables GUINote.
        if (GUINote.enabled == true && Input.GetKeyDown("return"))
        {
            script.enabled = true;
            GUINote.enabled = false;
            audio.PlayOneShot(NoteDrop);
        }
        if (GUINote.enabled == true && Input.GetKeyDown("e"))
        {
            script.enabled = true;
            GUINote.enabled = false;
            audio.PlayOneShot(NoteDrop);
        }
	}
}
