/*
 * Trigger zone for water: while the player is inside, health drains each frame and a red flash
 * shows; entering and leaving also swap splash sounds, fog color and density, and the camera
 * bubble filter.
 */
using UnityEngine;
using UnityEngine.UI;
public class playerdamage : MonoBehaviour
{
    public Button movebutton;
    bool damage;
    public Image damageImage;
    public AudioClip watersplash,wateremergeout;
    AudioSource audio;
    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);
    public Camera fpscam;
    Color normalcolor,underwatercolor;
    void Start()
    {
        audio = GetComponent<AudioSource>();
        normalcolor = new Color(0.5f,0.5f,0.5f,0.5f);
        underwatercolor = new Color(0.22f,0.65f,0.77f,0.5f);
       
    }
    // Update is called once per frame
    void Update()
    {
       // Damage is per frame, so at 60 frames per second 0.1 costs 6 health per second.
       if(damage)
       {
           PlayerHealth.player.TakeDamage(0.1f);
           damageImage.color = flashColour;
       }
       else if(!damage)
       {
           // A zero-damage call still refreshes the health slider and saved value each frame.
           PlayerHealth.player.TakeDamage(0);
           // Each frame moves the overlay a fraction flashSpeed*deltaTime toward clear, about 0.08
           // at 5 and 60 fps.
           damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
       }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            damage = true;
            audio.PlayOneShot(watersplash,1F);
            RenderSettings.fogColor = underwatercolor;
            RenderSettings.fogDensity=0.03f;
            fpscam.GetComponent<CameraFilterPack_Special_Bubble> ().enabled = true;
        }
    }
     void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            damage = false;
            audio.PlayOneShot(wateremergeout,1F);
            RenderSettings.fogColor = normalcolor;
            RenderSettings.fogDensity=0.002f;
            fpscam.GetComponent<CameraFilterPack_Special_Bubble> ().enabled = false;
            
        }
    }
}
