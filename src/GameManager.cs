/*
 * Holds shared game state for one scene: unlocked tools, the selected weapon, the switch and
 * boomerang-thrown flags, the difficulty and the list of turrets. Other scripts reach it through a
 * static instance. It scales numbers to the difficulty for money, costs and enemy health, and
 * recomputes BuildTool's turret cost from the turret count. It also loads scenes, quits the
 * application and spawns explosion particles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public bool boomerangUnlocked = true;
    public bool gunUnlocked = true;
    public bool turretToolUnlocked = true;
    public bool canSwitch = true; //Used when actions are occuring (e.g. no switching when boomerang is thrown)
    public bool boomerangThrown = false;
    public int selectedWeapon;
    public int difficulty; //0 = easy, 1 = normal, 2 = hard
    public bool isPaused;
    public float EasyScaleFactor = 1f;
    public float NormalScaleFactor = 1.5f;
    public float HardScaleFactor = 2f;
    /// <summary>
    /// Set by BuildTool in Start, and used as the base price in ScaleTurretCosts.
    /// </summary>
    public int defaultTurretCost; //Used for scaling calculations
    public int costIncreasePerTurret = 25;
    public bool musicEnabled = true;
    public GameObject explosionParticleOB, selectedTurret, objectToHighlight, turretTarget, turretHologramPrefab;
    public List<TurretScript> turrets;
    public static GameManager instance;
    

    /// <summary>
    /// A duplicate logs an error and keeps neither the instance nor the difficulty setup.
    /// </summary>
    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogError("More than 1 GameManager in scene!");
            return;
        }
        instance = this;
        // PlayerPrefs.GetInt returns 0 when nothing has been saved under "difficulty".
        difficulty = PlayerPrefs.GetInt("difficulty"); //gets the currently selected difficulty from the main menu
        costIncreasePerTurret = ScaleIntToDifficulty(costIncreasePerTurret);
    }

    public void SpawnExplosionParticle(Vector3 pos)
    {
        // Each particle object removes itself after five seconds.
        GameObject exploded = Instantiate(explosionParticleOB, pos, Quaternion.identity);
        Destroy(exploded, 5f);
    }

    public void ReloadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void QuitApplication()
    {
        Application.Quit();
    }

    /// <summary>
    /// The cursor is unlocked and shown so the menu can be used, then scene index 0 is loaded.
    /// </summary>
    public void GoToMainMenu()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Uses the difficulty field. A value matching none of the three levels returns the number
    /// unchanged, so 50 stays 50, while Hard turns 50 into 100.
    /// </summary>
    public float ScaleToDifficulty(float number)
    {
        if(difficulty == (int)Difficulties.EASY)
        {
            return number * EasyScaleFactor;
        }
        else if(difficulty == (int)Difficulties.NORMAL)
        {
            return number * NormalScaleFactor;
        }
        else if(difficulty == (int)Difficulties.HARD)
        {
            return number * HardScaleFactor;
        }
        else
        {
            return number;
        }
    }

    /// <summary>
    /// Reads the difficulty from PlayerPrefs rather than the field, so it works even before this
    /// object's Awake. RoundToInt rounds halves to even: 25 at 1.5 is 37.5, which becomes 38.
    /// </summary>
    public int ScaleIntToDifficulty(float number)
    {
        int difficulty = PlayerPrefs.GetInt("difficulty");
        if(difficulty == (int)Difficulties.EASY)
        {
            return Mathf.RoundToInt(number * EasyScaleFactor);
        }
        else if (difficulty == (int)Difficulties.NORMAL)
        {
            return Mathf.RoundToInt(number * NormalScaleFactor);
        }
        else if (difficulty == (int)Difficulties.HARD)
        {
            return Mathf.RoundToInt(number * HardScaleFactor);
        }
        else
        {
            return Mathf.RoundToInt(number);
        }
    }

    public void ScaleTurretCosts()
    {
        // With no turrets the cost is left as it is.
        if(turrets.Count == 0)
        {
            return;
        }

        // With defaultTurretCost 225, costIncreasePerTurret 38 and 3 turrets, the cost becomes 3 ×
        // 38 + 225 = 339.
        BuildTool.instance.turretCost = turrets.Count * costIncreasePerTurret + defaultTurretCost;
    }
}
