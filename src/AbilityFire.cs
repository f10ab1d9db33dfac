using UnityEngine;

/// <summary>
/// The Fire button: a bullet flies from the player the way it faces, while there is ammo.
/// </summary>
public class AbilityFire : MonoBehaviour
{
    public GameObject bullet;
    public float bulletSpeed = 30;

    private PlayerResources playerResources;
    private AudioControl audioControl;

    void Start()
    {
        playerResources = GetComponent<PlayerResources>();
        audioControl = FindObjectOfType<AudioControl>();
    }

    public void Fire()
    {
        if (playerResources.IsAmmo())
        {
            GameObject shot = Instantiate(bullet, transform.position, transform.rotation);
            shot.GetComponent<Rigidbody>().velocity = transform.forward * bulletSpeed;
            Destroy(shot, 2f);
            playerResources.MinusAmmmo(-1);
            audioControl.PlaySound("shot");
        }
    }
}
