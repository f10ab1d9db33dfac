using UnityEngine;

/// <summary>
/// Plays one piece of music at a time, picked by its clip's name.
/// </summary>
public class MusicControl : MonoBehaviour
{
    public AudioClip[] music;

    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayMusic(string name)
    {
        audioSource.clip = System.Array.Find(music, clip => clip.name == name);
        audioSource.Play();
    }

    public void StopMusic()
    {
        audioSource.Stop();
    }
}
