using UnityEngine;

/// <summary>
/// The prize wheel. Spin turns it each frame until the slot that WinPos pays calls StopWheel.
/// </summary>
public class WheelBehavior : MonoBehaviour
{
    /// <summary>
    /// Degrees a second.
    /// </summary>
    public float speed = 360;

    /// <summary>
    /// 1 to 100, picked once a spin, so every slot that passes WinPos checks its band against the
    /// same value.
    /// </summary>
    private static int randomValue;
    private bool spinning;
    private float angle;

    public void Spin()
    {
        if (!spinning)
        {
            randomValue = Random.Range(1, 101);
            spinning = true;
        }
    }

    void Update()
    {
        if (spinning)
        {
            angle += speed * Time.deltaTime;
            transform.rotation = Quaternion.Euler(0, 0, angle);
        }
    }

    public void StopWheel(GameObject slot)
    {
        spinning = false;
        Debug.Log("Wheel stopped on " + slot.name);
    }

    public static int GetRandomValue()
    {
        return randomValue;
    }
}
