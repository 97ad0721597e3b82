/*
 * Tracks player health, restored from the "playerhealth" preference at Start, with the first
 * instance kept as a static reference for other scripts. TakeDamage lowers, displays and saves
 * health; at zero or below it sets game over, disables first-person control and shows the death
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerHealth : MonoBehaviour
{
    public float startingHealth;
    public float currentHealth;
    public Slider healthSlider;
    public Image death; 
    public static PlayerHealth player;
    void Start()
    {
        if(PlayerPrefs.HasKey("playerhealth"))
        {
            currentHealth = PlayerPrefs.GetFloat("playerhealth");
        }
        else
        {
        currentHealth = startingHealth;   
        }

         if(player == null)
         {
             player = this;
         }
         else if(player != null)
         {
             // Later copies destroy their whole object, so only the first player is reached
             // through the static field.
             Destroy(this.gameObject);
         }

    }
    public void TakeDamage(float amount)
    {
        if(!GameManager.instance.gameover)
        {
        currentHealth-=amount;
        healthSlider.value = currentHealth;
        PlayerPrefs.SetFloat("playerhealth",currentHealth);
        }
        if(currentHealth<=0f)
        {
            GameManager.instance.gameover = true;
            GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
            death.gameObject.SetActive(true);
        }
    }
}
