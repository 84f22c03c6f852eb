/*
 * Flies the ship forward and spins it with only the small engines shown until
 * DialogueD3.SakuranboJumping is set. It then turns off the MoveAround script and, after two
 * seconds, raises Jump, so the ship moves at JumpSpeed with all four engines shown. Three seconds
 * after that it loads the L1toL2 scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AutoMoveSakuranbo : MonoBehaviour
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
        StartCoroutine(Jumping());
        // Jump only becomes true inside Jumping, so movement at jump speed waits until the
        // two-second delay has passed.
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
        Application.LoadLevel("L1toL2");
    }
}
