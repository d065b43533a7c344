/*
 * Runs the whole match as one coroutine started in Start. It counts down timeBeforeFirstWave
 * seconds on waveText, then spawns each wave's enemies one at a time with their delay. Each enemy
 * gets the path root and difficulty-scaled health. A timeBetweenWaves countdown follows every
 * wave. After the last wave it shows "Game Over!", waits seven seconds in total and returns to the
 * main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemySpawner : MonoBehaviour
{
    public GameObject enemyPathRootGO;
    public EnemyWave[] waves;
    public Text waveText;
    public int timeBeforeFirstWave = 25;
    public int timeBetweenWaves;
    [HideInInspector]
    public int countdown;
    [HideInInspector]
    public int wave = 0;

    public float EasyHealthFactor = 1f;
    public float NormalHealthFactor = 1.5f;
    public float HardHealthFactor = 2f;

    /// <summary>
    /// One entry per wave: how many enemies, which prefab, and the pause in seconds after each
    /// spawn.
    /// </summary>
    [System.Serializable]
    public class EnemyWave
    {
        public int enemyAmount;
        public GameObject enemyPrefab;
        public float timeBetweenEnemies;
    }

    private void Start()
    {
        waveText.enabled = false;
        StartCoroutine(spawnWaves());
    }

    IEnumerator spawnWaves()
    {
        waveText.enabled = true;
        
        //Waits before starting waves             
        countdown = 0;
        while (countdown < timeBeforeFirstWave)
        {
            // With timeBeforeFirstWave 25, the text counts 25 down to 1, one step per second.
            waveText.text = string.Format("First wave in {0}...", timeBeforeFirstWave - countdown);
            yield return new WaitForSeconds(1f);
            countdown += 1;
        }
        waveText.enabled = false;

        //Spawns Waves
        wave = 0;
        while (wave < waves.Length)
        {
            for (int x = 0; x < waves[wave].enemyAmount; x++)
            {
                GameObject enemy = Instantiate(waves[wave].enemyPrefab, transform.position, Quaternion.identity);
                enemy.GetComponent<Enemy>().path = enemyPathRootGO;
                // Health is scaled after spawning, so an enemy with 50 health gets 100 at a factor
                // of 2.
                enemy.GetComponent<Enemy>().health = GameManager.instance.ScaleToDifficulty(enemy.GetComponent<Enemy>().health);
                // The pause also follows the last enemy of a wave, before the countdown starts.
                yield return new WaitForSeconds(waves[wave].timeBetweenEnemies);
            }

            waveText.enabled = true;
            countdown = 0;
            while(countdown < timeBetweenWaves)
            {
                // wave is zero-based and the countdown announces the next wave, so after index 0
                // the text reads "Wave 2".
                waveText.text = string.Format("Wave {0} in {1}...", wave+2, timeBetweenWaves - countdown);
                yield return new WaitForSeconds(1f);
                countdown += 1;
            }

            waveText.enabled = false;
            wave++;
        }
        waveText.enabled = true;
        waveText.text = "Game Over!";
        yield return new WaitForSeconds(5f);
        waveText.text = "Exiting...";
        yield return new WaitForSeconds(2f);
        GameManager.instance.GoToMainMenu();
    }

    /// <summary>
    /// Shows a countdown of time seconds for wave number wave+1, then hides the text.
    /// </summary>
    IEnumerator WaitForNextWave(float time)
    {
        waveText.enabled = true;
        countdown = 0;
        while (countdown < time)
        {
            waveText.text = string.Format("Wave {0} in {1}...", wave+1, time - countdown);
            yield return new WaitForSeconds(1f);
            countdown += 1;
        }
        waveText.enabled = false;
    }
}
