using System.Collections;
using UnityEngine;

/// <summary>
/// Short effects on this object's transform, run as coroutines by the script that starts them.
/// Each waits delay seconds first; with loop set it repeats until its coroutine stops.
/// </summary>
public class AnimEffects : MonoBehaviour
{
    /// <summary>
    /// Moves the object strength units right, then left, then back, over duration seconds.
    /// </summary>
    public IEnumerator ShakeNow(float duration, float strength, float delay, bool loop)
    {
        yield return new WaitForSeconds(delay);
        Vector3 start = transform.position;
        do
        {
            transform.position = start + Vector3.right * strength;
            yield return new WaitForSeconds(duration / 2);
            transform.position = start - Vector3.right * strength;
            yield return new WaitForSeconds(duration / 2);
            transform.position = start;
        } while (loop);
    }

    /// <summary>
    /// Grows the object by amount times its size for duration seconds.
    /// </summary>
    public IEnumerator ScaleNow(float amount, float duration, float delay, bool loop)
    {
        yield return new WaitForSeconds(delay);
        Vector3 start = transform.localScale;
        do
        {
            transform.localScale = start * (1 + amount);
            yield return new WaitForSeconds(duration);
            transform.localScale = start;
        } while (loop);
    }
}
