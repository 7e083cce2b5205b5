/*
 * Escape opens or closes a pause menu. Opening it shows pauseMenuUI and pauses vpause; closing it
 * hides the menu and resumes playback. GameIsPaused is static, so every instance shares it and
 * other scripts can read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;


public class PauseMenu : MonoBehaviour
{
    public static bool GameIsPaused = false;
    public GameObject pauseMenuUI;

    public VideoPlayer vpause;

    public void Start()
    {
        // Resets the static flag, which outlives scene loads, and starts the video playing.
        Resume();
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
            }
            else if(!GameIsPaused)
            {
                
                Pause();
            }
            
            
        }
    }
    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        GameIsPaused = false;
        vpause.Play();

    }

    public void Pause()
    {
        
        pauseMenuUI.SetActive(true);
        GameIsPaused = true;
        vpause.Pause();
    }


}
