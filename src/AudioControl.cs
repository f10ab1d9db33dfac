using UnityEngine;

/// <summary>
/// Plays the game's sounds, each picked by its clip's name.
/// </summary>
public class AudioControl : MonoBehaviour
{
    public AudioClip[] sounds;

    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        audioSource.PlayOneShot(System.Array.Find(sounds, clip => clip.name == name));
    }
}
