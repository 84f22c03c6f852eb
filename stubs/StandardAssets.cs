// Stand-ins for two of Unity's standard-asset scripts that the first-person scripts in src/ switch on
// and off: CharacterMotor (walking) and MouseLook (turning with the mouse). They keep only the field
// and the movement that those callers rely on.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public float speed = 6;

    /// <summary>Walks along the forward and right axes by the "Vertical" and "Horizontal" input.</summary>
    void Update()
    {
        var step = transform.forward * Input.GetAxis("Vertical") + transform.right * Input.GetAxis("Horizontal");
        transform.position += step * speed * Time.deltaTime;
    }
}

public class MouseLook : MonoBehaviour
{
    public float sensitivity = 5;

    /// <summary>Turns about up with "Mouse X" and about its right with "Mouse Y".</summary>
    void Update()
    {
        transform.Rotate(-Input.GetAxis("Mouse Y") * sensitivity, Input.GetAxis("Mouse X") * sensitivity, 0);
    }
}
