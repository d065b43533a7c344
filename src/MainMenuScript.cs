/*
 * Menu buttons save the dropdown's difficulty to PlayerPrefs and load the first map or the
 * instructions scene. Other buttons quit the application or return to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour
{
    public Difficulties difficulty;
    public Dropdown difficultyDropdown;

    public void PlayGame()
    {
        difficulty = (Difficulties)difficultyDropdown.value;
        // GameManager, EconomyManager and BuildTool read this saved value in the next scene to
        // scale their numbers.
        PlayerPrefs.SetInt("difficulty", (int)difficulty);
        // Scene indices are fixed: 0 is the menu, 1 the instructions and 2 the first map.
        SceneManager.LoadScene(2); //loads the first map
    }

    public void LoadInstructions()
    {
        difficulty = (Difficulties)difficultyDropdown.value;
        PlayerPrefs.SetInt("difficulty", (int)difficulty);
        // The difficulty is saved here too, so it still applies if play is started from the
        // instructions scene.
        SceneManager.LoadScene(1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadScene(0);
    }
}
