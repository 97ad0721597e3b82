/*
 * Keeps counts of collected materials, the game-over flag and the health a fish restores; other
 * scripts reach them through the static instance that Awake sets.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public bool gameover;
    public int stonecount, grasscount, barrelcount, woodcount, ropecount;
    public float fishhealth = 10f;

    void Awake()
    {
        // A GameManager that wakes later replaces this reference.
        instance = this;
    }

    public void collectstone()
    {
        stonecount++;
    }

    public void collectgrass()
    {
        grasscount++;
    }

    public void collectbarrel()
    {
        barrelcount++;
    }

    public void collectwood()
    {
        woodcount++;
    }

    public void collectrope()
    {
        ropecount++;
    }

    // The TakeDamage(0) that playerdamage calls each frame syncs the slider and saved health.
    public void increase_health()
    {
        PlayerHealth.player.currentHealth += fishhealth;
    }
}
