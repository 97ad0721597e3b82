/*
 * Main menu handlers: shows the continue button only when a saved "gameplayed" key exists, starts
 * or resumes by loading build-index scene 1, and toggles a confirmation panel before quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainMenu : MonoBehaviour
{
    public Button continuebtn;
    public Image Yes_No;

    private void Awake()
    {
        if (PlayerPrefs.HasKey("gameplayed"))
        {
            continuebtn.gameObject.SetActive(true);
        }
        else
        {
            continuebtn.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        
    }

     void Update()
    {
     
    }

    public void newgame()
    {
        // Clearing every saved key also removes "playerhealth", so PlayerHealth starts at
        // startingHealth in the new run.
        PlayerPrefs.DeleteAll();
       SceneManager.LoadScene(1);
    }

    public void continuegame()
    {
        SceneManager.LoadScene(1);
    }

    public void quitgame()
    {
        Yes_No.gameObject.SetActive(true);
    }

    public void yes()
    {
        Application.Quit();
    }
    public void no()
    {
        Yes_No.gameObject.SetActive(false);
    }

}
