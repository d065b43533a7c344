/*
 * Flips the game between paused and running and handles the pause panel's buttons. Pausing sets
 * the time scale to zero, frees the cursor, swaps the HUD for the pause panel and pauses the
 * music. Resuming undoes each of those steps. The shared GameManager flags isPaused and
 * musicEnabled are read by MusicController.ToggleMusic, so each method here that calls it sets
 * those flags first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    public static PauseMenu instance;

    public GameObject pauseMenuPanel;
    public GameObject UIHolder;
    public Toggle musicToggle;

    private void Awake()
    {
        // A second instance logs an error and leaves the first one registered; the duplicate stays
        // in the scene but can't be reached through instance.
        if(instance != null)
        {
            Debug.LogError("More than 1 PauseMenu in scene!");
            return;
        }

        instance = this;
    }

    public void OnPressEscape()
    {
        // The flag is flipped first and then read to pick a branch; PauseGame and ResumeGame also
        // set it themselves, so buttons that call them directly keep it consistent.
        GameManager.instance.isPaused = !GameManager.instance.isPaused;

        if(GameManager.instance.isPaused)
        {
            PauseGame();
        }
        else
        {
            ResumeGame();
        }
    }

    public void ResumeGame()
    {
        Time.timeScale = 1f;

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        UIHolder.SetActive(true);
        pauseMenuPanel.SetActive(false);

        // Unpause runs before ToggleMusic, which starts a new track only if none is playing, as when
        // music was turned on in the pause menu.
        MusicController.instance.UnpauseCurrentTrack();

        // This must be false before ToggleMusic runs, or ToggleMusic takes its paused branch and
        // only stops the track wait instead of carrying on playback.
        GameManager.instance.isPaused = false;

        MusicController.instance.ToggleMusic();
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        UIHolder.SetActive(false);
        pauseMenuPanel.SetActive(true);

        MusicController.instance.PauseCurrentTrack();

        GameManager.instance.isPaused = true;
    }

    public void RestartLevel()
    {
        // Time scale is a global setting, so it is restored before the reload or the reloaded
        // scene would start frozen.
        Time.timeScale = 1f;

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        UIHolder.SetActive(true);
        pauseMenuPanel.SetActive(false);

        GameManager.instance.isPaused = false;

        GameManager.instance.ReloadScene();
    }

    public void ToggleMusic()
    {
        // The toggle's state is stored first because MusicController.ToggleMusic reads
        // musicEnabled to choose between playing and stopping.
        GameManager.instance.musicEnabled = musicToggle.isOn;
        MusicController.instance.ToggleMusic();
    }

    public void QuitGame()
    {
        GameManager.instance.QuitApplication();
    }

    public void GoToMainMenu()
    {
        // Unfreezes time before leaving, as RestartLevel does.
        Time.timeScale = 1f;
        GameManager.instance.GoToMainMenu();
    }
}
