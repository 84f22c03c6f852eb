/*
 * Flies a ship forward and spins it each frame, with only the small engines shown. Once the shared
 * DialogueD3.SakuranboJumping flag is set, it turns off the MoveAround script and waits two
 * seconds. It then moves at JumpSpeed with all four engines shown, and three seconds later it
 * loads the MainMenu scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AutoMove : MonoBehaviour
{
    public float MoveSpeed = 2f;
    public float JumpSpeed;
    public float rotateSpeedX = 2f;
    public float rotateSpeedY = 2f;
    public float rotateSpeedZ = 2f;
    public MoveAround script;
    public AudioClip MainEngineBurn;
    public bool Jump;
    public GameObject LeftSmallEngine;
    public GameObject RightSmallEngine;
    public GameObject LeftBigEngine;
    public GameObject RightBigEngine;

    public void Start() => Jump = false;

    public void Update()
    {
        if (!Jump)
        {
            transform.position = transform.position + transform.forward * MoveSpeed * Time.deltaTime;
            transform.Rotate(rotateSpeedX, rotateSpeedY, rotateSpeedZ);
            LeftSmallEngine.active = true;
            RightSmallEngine.active = true;
            LeftBigEngine.active = false;
            RightBigEngine.active = false;
        }
        if (!DialogueD3.SakuranboJumping)
            return;
        // This runs on every frame while the flag is set, so a new Jumping coroutine starts each
        // frame. The earliest one to finish its waits loads the scene.
        StartCoroutine(Jumping());
        if (!Jump)
            return;
        transform.position = transform.position + transform.forward * JumpSpeed * Time.deltaTime;
        transform.Rotate(rotateSpeedX, rotateSpeedY, rotateSpeedZ);
        LeftSmallEngine.active = true;
        RightSmallEngine.active = true;
        LeftBigEngine.active = true;
        RightBigEngine.active = true;
    }

    public IEnumerator Jumping()
    {
        script.enabled = false;
        yield return new WaitForSeconds(2);
        Jump = true;
        yield return new WaitForSeconds(3);
        Application.LoadLevel("MainMenu");
    }
}
