using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// this script is using for manage fuction of different game screen

public class replayGame : MonoBehaviour {
    public  GameObject gameUi; // game canvas object
    public  GameObject PausePanel; // game pause object
    public  GameObject resumePanel; // resume screen object
    public  GameObject GameOverpanel; // game over screen object
    public  GameObject gameComplete; // game complete screen object
    public  GameObject map; // minimap objec



    /// <summary>
    /// Time.timeScale is global and outlives scene loads. GameFail, pause and GameComplete leave it
    /// at 0, so it is reset on load.
    /// </summary>
    void Start()
    {
        Time.timeScale = 1; // initial time of the game 
    }
    void Update ()
    {
       
        
    }
    public void replay()
    {
        // Must run before the reload, or the reloaded level starts frozen.
        Time.timeScale = 1;// if time pause the game and call this function for replay then it again take one and wokr well
        AudioListener.pause = false; // start the game audio
        MadLevelManager.MadLevel.ReloadCurrent(); // using mad level script to reload the current level
    }
    public void GameFail()
    {
        GameOverpanel.SetActive(true); // open game oer screen
        map.SetActive(false); // disable minimap
        Time.timeScale = 0; // pause the game time
        // AudioListener.pause is also global. Resume, TouchToContinue, replay and MainMenu set it
        // back to false.
        AudioListener.pause = true; // pause the game audio
    }

    public void MainMenu()
    {
        Time.timeScale = 1; // change the time state not pause
        AudioListener.pause = false; // start the game audio
        MadLevelManager.MadLevel.LoadLevelByName("Level Select"); // load the level select screen
    }
    public void GamePause()
    {
        
    }
    public void GameComplete()
    {
       
        // UI buttons on the complete screen still respond with time frozen, because UI input does
        // not depend on timeScale.
        Time.timeScale = 0; // pause the game time ..comes when play complete 
        gameComplete.SetActive(true); //open gane complete screen
        map.SetActive(false); // disable minimap
        AudioListener.pause = true; // disable the audio of the game.

    }
    public void pause()
    {
        Time.timeScale = 0; // pause the game time 
        AudioListener.pause = true;
        PausePanel.SetActive(true); // open the pause panel
        gameUi.SetActive(false); // disable the game ui
        map.SetActive(false); // disable mini map
    }
    public void Resume()
    {
        Time.timeScale = 1; // open game time
        AudioListener.pause = false; // start the game audio
        PausePanel.SetActive(false); // disable panel screen
        map.SetActive(true); // open minimap 
        gameUi.SetActive(true); // open game UI 
    }
    /// <summary>
    /// Same as Resume, except PausePanel is left as it is.
    /// </summary>
    public void TouchToContinue()
    {
        Time.timeScale = 1; // change the time of the game
        AudioListener.pause = false; // open the audio
        map.SetActive(true); 
        gameUi.SetActive(true);// enabling game UI OR Score THAT WIll SHOW
    }
    private void disablePauseBtn()
    {
        
    }

    public void close()
    {
        disablePauseBtn();
    }

    public void closeWhenGameOver()
    {
       
    }
}
