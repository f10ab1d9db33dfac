/*
 * Each frame moves the object across the XZ plane along the joystick direction and faces it that
 * way; zero input leaves it untouched.
 */
using UnityEngine;

public class Player3DExample : MonoBehaviour
{
    public Joystick joystick;
    public float moveSpeed = 8;

    void Update()
    {
        var direction = Vector3.right * joystick.Horizontal + Vector3.forward * joystick.Vertical;
        if (direction != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(direction);
            transform.Translate(direction * moveSpeed * Time.deltaTime, Space.World);
        }
    }
}
