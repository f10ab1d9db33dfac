/*
 * Each frame moves the object in the XY plane along the joystick direction, scaled by moveSpeed
 * and frame time, and turns its up axis toward it.
 */
using UnityEngine;

public class Player2DExample : MonoBehaviour
{
    public Joystick joystick;
    public float moveSpeed = 8;

    void Update()
    {
        var direction = Vector3.right * joystick.Horizontal + Vector3.up * joystick.Vertical;
        if (direction != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
            transform.Translate(direction * moveSpeed * Time.deltaTime, Space.World);
        }
    }
}
