/*
 * Holds the player's money and lives and refreshes a text label with them every half second. It
 * scales the starting money to the difficulty and reloads the scene when lives run out.
 */
using UnityEngine;
using UnityEngine.UI;

public class EconomyManager : MonoBehaviour
{
    public static EconomyManager instance;
    public int money = 300;
    public int lives = 15;
    public Text moneyText;
    public int enemiesLetThrough; //Used on Results screen

    private void Awake()
    {
        // A second instance logs an error and returns before scaling money or starting the label
        // refresh.
        if(instance != null)
        {
            Debug.LogError("More than 1 EconomyManager in scene!");
            return;
        }
        instance = this;
        // Needs GameManager.instance to be set already. At a 1.5 factor, 300 starting money
        // becomes 450.
        money = GameManager.instance.ScaleIntToDifficulty(money);
        InvokeRepeating("UpdateMoneyText", 0f, 0.5f);
    }

    void UpdateMoneyText()
    {
        moneyText.text = "Money: $" + money.ToString() + "\nLives: " + lives.ToString();
    }

    public void letEnemyThrough()
    {
        lives--;
        enemiesLetThrough ++;
        // At zero lives the current scene is reloaded, which resets all of its state.
        if(lives <= 0)
        {
            GameManager.instance.ReloadScene();
        }
    }
}
