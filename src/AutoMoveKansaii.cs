/*
 * Moves an object forward at MoveSpeed and spins it each frame. Once DialogueD3.EnemyJumping is
 * set, it waits 1.1 seconds, switches to JumpSpeed, and destroys its own GameObject three seconds
 * later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AutoMoveKansaii : MonoBehaviour
{
    public float MoveSpeed = 2f;
    public float JumpSpeed;
    public float rotateSpeedX = 2f;
    public float rotateSpeedY = 2f;
    public float rotateSpeedZ = 2f;
    public bool Jump;

    public void Start() => Jump = false;

    public void Update()
    {
        if (!Jump)
        {
            transform.position = transform.position + transform.forward * MoveSpeed * Time.deltaTime;
            transform.Rotate(rotateSpeedX, rotateSpeedY, rotateSpeedZ);
        }
        if (!DialogueD3.EnemyJumping)
            return;
        // A new coroutine starts on each frame while the flag holds. The earliest one sets Jump
        // and destroys the object, and that ends the others with it.
        StartCoroutine(Jumping());
        if (!Jump)
            return;
        transform.position = transform.position + transform.forward * JumpSpeed * Time.deltaTime;
        transform.Rotate(rotateSpeedX, rotateSpeedY, rotateSpeedZ);
    }

    public IEnumerator Jumping()
    {
        yield return new WaitForSeconds(1.1f);
        Jump = true;
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
