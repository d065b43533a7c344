/*
 * Drives the game end to end. Each test starts the host, sends typed commands such as "key W 30",
 * "look -9 0", "click Play" or "wait 0.5", then checks the printed output ("play Blast", "scene
 * 2", "[Money] Money: $300 | Lives: 15") or state read from singletons like GameManager.instance
 * and EconomyManager.instance. Those objects persist between commands, so the order of commands in
 * a test is the setup for each assertion. One look unit is 5 degrees, as the looking test shows,
 * so "look -9 0" turns 45 degrees left and "look 36 0" half round.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the scenes the host builds.
/// </summary>
public class JobTests
{
    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void MainMenuOpensInstructionsLevelAndQuits()
    {
        Host.Start();
        // The chosen difficulty is stored in PlayerPrefs at once, before any level loads; scene 1
        // is the instructions screen.
        Assert.Contains("scene 1", Game.Play("pick Difficulty 2", "click Instructions"));
        Assert.Equal(2, PlayerPrefs.GetInt("difficulty"));
        Assert.Contains("scene 0", Game.Play("click Back"));
        // The later pick wins, so the level starts at difficulty 1.
        Assert.Contains("scene 2", Game.Play("pick Difficulty 1", "click Play"));
        Assert.Equal(1, GameManager.instance.difficulty);
        // Quit works both from the pause menu Escape opens and from the main menu.
        Game.Play("key Escape", "click Quit");
        Assert.True(Engine.quit);
        Host.Start();
        Game.Play("click Quit");
        Assert.True(Engine.quit);
    }

    /// <summary>
    /// Columns are difficulty, money, first turret cost, cost rise, arrow price and enemy health; 1
    /// is 1.5 times base (25 × 1.5 = 37.5, expected as 38), 2 is double, and out-of-range 7 gives
    /// the base values.
    /// </summary>
    [Theory]
    [InlineData(0, 300, 150, 25, 100, 50f)]
    [InlineData(1, 450, 225, 38, 150, 75f)]
    [InlineData(2, 600, 300, 50, 200, 100f)]
    [InlineData(7, 300, 150, 25, 100, 50f)]
    public void DifficultyScalesMoneyCostsPricesAndHealth(int difficulty, int money, int turretCost, int rise, int arrowPrice, float health)
    {
        Game.Level(difficulty);
        Game.Play("key Alpha3");
        Assert.Equal(money, EconomyManager.instance.money);
        Assert.Equal(turretCost, BuildTool.instance.turretCost);
        Assert.Equal(rise, GameManager.instance.costIncreasePerTurret);
        Assert.Equal(arrowPrice, Game.All<ShopItem>().First(i => i.type == Purchases.ARROWS).cost);
        // Health can only be read once the first wave has spawned.
        Game.Until(() => Game.All<Enemy>().Any());
        Assert.Equal(health, Game.All<Enemy>()[0].health);
    }

    [Fact]
    public void WalkingSprintingJumpingAndFalling()
    {
        Game.Level();
        // Thirty frames of W move 6 units; with LeftShift they add 11.8, but sprinting backwards
        // takes only 6 off, 17.8 to 11.8.
        Game.Play("key W 30");
        Assert.Equal(6f, Position("Player").z, 1);
        Game.Play("key W+LeftShift 30");
        Assert.Equal(17.8f, Position("Player").z, 1);
        Game.Play("key S+LeftShift 30");
        Assert.Equal(11.8f, Position("Player").z, 1);
        Game.Play("key Space 10", "key Space");
        float top = 0;
        // top keeps the highest y seen; the wait ends when the player lands or drops below 0.
        Game.Until(() => (top = System.Math.Max(top, Position("Player").y)) < 0 || playerMovementScript.instance.isGrounded, 3f);
        Assert.InRange(top, 2.5f, 4f);
        Assert.Equal(1f, Position("Player").y, 2);
        // Walking off the side reloads the level within 2 seconds.
        Assert.Contains("scene 2", Game.Play("key D 230", "wait 2"));
    }

    [Fact]
    public void LookingTurnsBodyTiltsCameraAndRecoils()
    {
        Game.Level();
        // 18 units turn the body 90 degrees to face +x; -100 would tilt the camera 500 degrees but
        // it stops at 90.
        Game.Play("look 18 -100");
        Assert.Equal(1f, GameObject.Find("Player").transform.forward.x, 3);
        Assert.Equal(90f, GameObject.Find("Main Camera").transform.localRotation.eulerAngles.x, 1);
        // "look 0 10" raises it 50 degrees, 90 to 40; the look sent while paused does nothing.
        Game.Play("look 0 10", "key Escape", "look 9 9");
        Assert.Equal(40f, GameObject.Find("Main Camera").transform.localRotation.eulerAngles.x, 1);
        // One gun shot kicks the camera up 0.1 degree.
        Game.Play("key Escape", "key Alpha4", "wait 0.6", "key Mouse0", "wait 0.1");
        Assert.Equal(39.9f, GameObject.Find("Main Camera").transform.localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void WeaponKeysPickUnlockedWeaponsAndTheHotbarFollows()
    {
        Game.Level();
        // Key 3 is index 2, so only that Weapons child is active and Slot 3 turns yellow.
        Assert.Contains("[Selected] Build Tool", Game.Play("key Alpha3", "wait 0.1"));
        Transform weapons = GameObject.Find("Weapons").transform;
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => weapons.GetChild(i).gameObject.activeSelf));
        Assert.Equal(Color.yellow, GameObject.Find("Slot 3").GetComponent<Image>().color);
        // A locked weapon, or any switch while canSwitch is false, leaves the selection at 2.
        GameManager.instance.gunUnlocked = false;
        Game.Play("key Alpha4");
        Assert.Equal(2, GameManager.instance.selectedWeapon);
        GameManager.instance.canSwitch = false;
        Game.Play("key Alpha1");
        Assert.Equal(2, GameManager.instance.selectedWeapon);
    }

    [Fact]
    public void EveryWaveSpawnsThenGameOverReturnsToMenu()
    {
        string seen = Game.Level() + Game.Until(() => Game.All<Enemy>().Any());
        Assert.Contains("[Wave] First wave in 5...", seen);
        // Enemies appear near x = -24 after a five-second countdown.
        Assert.Equal(-24f, Game.All<Enemy>()[0].transform.position.x, 0);
        seen += Game.Until(() => !GameObject.Find("Wave").GetComponent<Text>().enabled && Game.All<Enemy>().Length == 3);
        Assert.Contains("[Wave] Wave 2 in 1...", seen);
        // With nothing built, the test waits for EconomyManager.instance to become null and
        // expects Game Over, Exiting and scene 0 in the output.
        seen += Game.Until(() => EconomyManager.instance == null, 30f);
        Assert.Contains("[Wave] Game Over!", seen);
        Assert.Contains("[Wave] Exiting...", seen);
        Assert.Contains("scene 0", seen);
    }

    [Fact]
    public void EnemiesWalkThePathAndCostALifeAtItsEnd()
    {
        Game.Level();
        // Path nodes remain but are not drawn.
        Assert.All(Game.All<PathNode>(), node => Assert.False(node.GetComponent<Renderer>().enabled));
        Game.Until(() => Game.All<Enemy>().Any());
        Enemy enemy = Game.All<Enemy>()[0];
        // After 4.5 seconds the enemy has gone from x -24 to about -6 along z = 20.
        Game.Watch(4.5f);
        Assert.Equal(-6f, enemy.transform.position.x, 0);
        Assert.Equal(20f, enemy.transform.position.z, 2);
        // Reaching x 23.5 costs nothing yet; the life, 15 to 14, goes within a second as the enemy
        // is removed.
        Game.Until(() => enemy == null || enemy.transform.position.x > 23.5f, 10f);
        Assert.Equal(15, EconomyManager.instance.lives);
        Game.Until(() => enemy == null, 1f);
        Assert.Equal(14, EconomyManager.instance.lives);
    }

    [Fact]
    public void HudShowsMoneyAndLives()
    {
        Assert.Contains("[Money] Money: $300 | Lives: 15", Game.Level());
        EconomyManager.instance.money = 42;
        Assert.Contains("[Money] Money: $42 | Lives: 15", Game.Play("wait 0.5"));
    }

    [Fact]
    public void BuildToolHighlightsBuildsAndSells()
    {
        Game.Level();
        // Facing a plot with the build tool plays Click In, shows the $150 cost and turns its
        // Model yellow; the other plot's stays white.
        string seen = Game.Play("key Alpha3", "look -9 0");
        Assert.Contains("play Click In", seen);
        Assert.Contains("[Cost] Cost: $150", seen);
        Assert.Equal(Color.yellow, GameObject.Find("Model").GetComponent<Renderer>().material.color);
        Assert.Equal(Color.white, Game.All<Renderer>().Last(r => r.gameObject.name == "Model").material.color);
        Assert.Contains("play Click Out", Game.Play("look 9 0"));
        Assert.Null(GameObject.Find("Hologram(Clone)"));
        Assert.Equal(Color.white, GameObject.Find("Model").GetComponent<Renderer>().material.color);
        // Building spends 150 (300 to 150) and raises the cost by 25 to 175.
        Assert.Contains("play Place Turret", Game.Play("look -9 0", "key Mouse0"));
        Assert.Single(Game.All<TurretScript>());
        Assert.Equal(150, EconomyManager.instance.money);
        Assert.Equal(175, BuildTool.instance.turretCost);
        // Selling refunds half the current cost, 175 / 2 = 87 in integer division, and the plot is
        // counted again.
        Assert.Contains("play Remove Turret", Game.Play("key Mouse1"));
        Assert.Empty(Game.All<TurretScript>());
        Assert.Equal(150 + 87, EconomyManager.instance.money);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("BuildPlot").Length);
    }

    [Fact]
    public void TurretsAimAtTheNearestEnemyAndFire()
    {
        Game.Level();
        Game.Play("key Alpha3", "look -9 0", "key Mouse0");
        string seen = Game.Until(() => Game.All<BulletScript>().Any());
        Assert.Contains("play Blast", seen);
        TurretScript turret = Game.All<TurretScript>()[0];
        Assert.Equal(Game.All<Enemy>()[0].transform, turret.target);
        Vector3 away = (turret.transform.position - turret.target.position).normalized;
        // Scale works axis by axis and magnitude drops signs, so with away (1, 0, 0) either
        // forward (1, 0, 0) or (-1, 0, 0) gives 1: only the line is checked, not the direction
        // along it.
        Assert.True(Vector3.Scale(away, turret.transform.forward).magnitude > 0.5f);
        Assert.Equal(turret.transform.rotation.eulerAngles.y, Game.All<TurretBaseScript>()[0].transform.rotation.eulerAngles.y, 0);
    }

    [Fact]
    public void ProjectilesHitDamageStickAndExplode()
    {
        Game.Level();
        Enemy first = null;
        Game.Until(() => (first = Game.All<Enemy>().FirstOrDefault()) != null);
        // A rocket 3 units along +x, pointed back at the enemy, hits within 0.1 second and leaves
        // 20 to 35 of its 50 health.
        Object.Instantiate(BuildTool.instance.turretPrefab.GetComponentInChildren<TurretScript>().rocketPrefab, first.transform.position + Vector3.right * 3, Quaternion.LookRotation(-Vector3.right));
        Assert.Contains("play Explosion", Game.Play("wait 0.1"));
        Assert.InRange(first.health, 20f, 35f);
        GameObject explosion = GameObject.Find("Explosion(Clone)");
        Game.Watch(5f);
        Assert.True(explosion == null);
        EconomyManager.instance.money = 1000;
        // From 45 degrees left, 180 more reaches the first shop item at 135 degrees right; after
        // buying it, arrows stick by being parented to what they hit.
        Game.Play("key Alpha3", "look -9 0", "key Mouse0", "look 36 0", "key E");
        Game.Until(() => Game.All<StaticArrow>().Any(a => a.transform.parent != null));
        Assert.Contains(Game.All<Enemy>(), e => e != first && e.health < 50);
        // The item 15 degrees further on makes shots explode.
        Game.Play("look 3 0", "key E");
        Assert.Contains("play Explosion", Game.Until(() => GameObject.Find("Explosion(Clone)") != null, 20f));
    }

    [Fact]
    public void TurretToolForcesAndClearsTheTarget()
    {
        Game.Level();
        // Clicking the Cube with the turret tool forces it as mainTarget.
        Game.Play("key Alpha3", "look -9 0", "key Mouse0", "key Alpha1", "look -9 0", "key Mouse0");
        Transform cube = GameObject.Find("Cube").transform;
        Assert.Equal(cube, Game.All<TurretScript>()[0].mainTarget);
        // A turret built afterwards takes the same forced target within 2 seconds.
        Game.Play("key Alpha3", "look 27 0", "key Mouse0", "wait 2");
        Assert.All(Game.All<TurretScript>(), t => Assert.Equal(cube, t.mainTarget));
        Game.Play("key Alpha1", "key Mouse1");
        Assert.All(Game.All<TurretScript>(), t => Assert.Null(t.mainTarget));
    }

    [Fact]
    public void BoomerangFliesHitsReturnsAndIsCaught()
    {
        Game.Level();
        Game.Play("key Alpha2", "look -18 0", "key Mouse0", "wait 1");
        Boomerang boomerang = Game.All<Boomerang>().Single();
        // Switching is ignored while the boomerang is away, so selectedWeapon stays 1.
        Game.Play("key Alpha1");
        Assert.Equal(1, GameManager.instance.selectedWeapon);
        Game.Until(() => boomerang.returning, 3f);
        Assert.True(boomerang.transform.position.x < -6f);
        Game.Until(() => boomerang == null, 6f);
        Assert.True(GameManager.instance.canSwitch);
        Assert.True(GameObject.Find("Boomerang").GetComponent<Animator>().GetBool("HasBoomerang"));
    }

    [Fact]
    public void GunShootsEnemiesAndReloads()
    {
        Game.Level();
        Assert.Contains("[Ammo] Ammo: 15", Game.Play("key Alpha4", "wait 0.3"));
        Game.Until(() => Game.All<Enemy>().Any(e => e.transform.position.x > -0.5f));
        // One hit takes 50 health to 30, pushes the enemy and spends one of 15 rounds.
        string seen = Game.Play("key Mouse0", "wait 0.2");
        Enemy enemy = Game.All<Enemy>()[0];
        Assert.Equal(30f, enemy.health);
        Assert.True(enemy.GetComponent<Rigidbody>().velocity.magnitude > 0);
        Assert.Contains("play Gunshot", seen);
        Assert.Contains("[Ammo] Ammo: 14", seen);
        Assert.True(GameObject.Find("Muzzle").GetComponent<ParticleSystem>().isPlaying);
        seen = Game.Play("wait 0.5", "key R", "wait 3.8");
        Assert.Contains("play Reload", seen);
        Assert.Contains("[Ammo] Ammo: 15", seen);
    }

    [Fact]
    public void ShopItemsBuyUpgradesWhenMoneyCovers()
    {
        Game.Level();
        EconomyManager.instance.money = 1000;
        Game.Play("key Alpha3", "look -9 0", "key Mouse0", "look 9 0");
        for (int item = 0; item < 7; item++)
        {
            // Items stand 15 degrees apart from 135 degrees, so the first step is 27 units and
            // each later one 3.
            Game.Play(item == 0 ? "look 27 0" : "look 3 0", "key E");
        }
        // Seven items cost 700, so 1000 - 150 - 700 = 150 remains.
        Assert.Equal(1000 - 150 - 700, EconomyManager.instance.money);
        Assert.Empty(Game.All<ShopItem>());
        EconomyManager.instance.money = 1000;
        // From 225 degrees, -36 units turn back to 45; the new turret gets the rocket and burst
        // upgrades too.
        Game.Play("key Alpha3", "look -36 0", "key Mouse0", "wait 2");
        Assert.Equal(2, Game.All<TurretScript>().Length);
        Assert.All(Game.All<TurretScript>(), turret => Assert.Equal((ProjectileType.ROCKET, TurretType.BURST), (turret.projectileType, turret.turretType)));
        Assert.Equal(21f, shoot_reload.instance.bulletsPerMag);
        Assert.Equal(23f, shoot_reload.instance.damage);
        Assert.True(shoot_reload.instance.fullAuto);
        Assert.Equal(0.4f, shoot_reload.instance.fireRate, 3);
    }

    [Fact]
    public void PauseMenuStopsTimeAndResumesRestartsLeaves()
    {
        Game.Level();
        // Escape stops time, frees the cursor, pauses the music and hides the hotbar.
        string seen = Game.Play("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Contains("pause Track 1", seen);
        Assert.Contains("[Resume] [Resume]", seen);
        Assert.False(GameObject.Find("Hotbar") != null);
        // Resume continues the paused track instead of starting one.
        Assert.DoesNotContain("play Track", Game.Play("click Resume"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("[Paused] Paused", Game.Play("key Escape"));
        // Music switched off keeps any track from starting for 15 seconds.
        Game.Play("click Music", "key Escape");
        Assert.DoesNotContain("play Track", Game.Watch(15f));
        Assert.Contains("play Track", Game.Play("key Escape", "click Music", "key Escape"));
        Assert.Contains("scene 2", Game.Play("key Escape", "click Restart"));
        Assert.Contains("scene 0", Game.Play("key Escape", "click MainMenu"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MusicPlaysAnotherTrackAfterEachTrackAndGap()
    {
        Assert.Contains("play Track 1", Game.Level());
        Assert.DoesNotContain("play Track", Game.Watch(11.5f));
        string next = Game.Watch(1f).Trim();
        // Trim leaves only the printed line, which must start track 2 or 3, never 1 again.
        Assert.Matches("^play Track [23]$", next);
    }

    [Fact]
    public void AudioManagerPlaysEachCategoryAtAPlace()
    {
        Game.Level();
        string[] expected = { "Blast", "Explosion", "Pop", "Crack", "Click In", "Click Out", "Place Turret", "Remove Turret" };
        for (int category = 0; category < expected.Length; category++)
        {
            // Categories 0 to 7 play in declared order; the .* allows clip name suffixes.
            AudioManager.instance.playCategoryAtPos((AudioCategory)category, new Vector3(1, 2, 3));
            Assert.Matches("^play " + expected[category] + ".* at \\(1.00, 2.00, 3.00\\)", Game.Play("wait 0.01"));
        }
    }

    [Fact]
    public void DeathEffectCranksBloom()
    {
        Game.Level();
        Bloom bloom;
        GameObject.Find("Post Processing").GetComponent<PostProcessVolume>().profile.TryGetSettings(out bloom);
        // After K, bloom is 50 to 200 at 4 seconds and reaches 320 after 10 more.
        Game.Play("key K", "wait 4");
        Assert.InRange(bloom.intensity.value, 50f, 200f);
        Game.Play("wait 10");
        Assert.Equal(320f, bloom.intensity.value, 0);
    }

    [Fact]
    public void TheVoidDestroysWhatEntersIt()
    {
        Game.Level();
        // Walking 201 frames right and looking 90 degrees down forces The Void as target; the
        // shell fired into it is destroyed within 3 seconds.
        Game.Play("key Alpha3", "look -9 0", "key Mouse0", "look 9 0", "key Alpha1", "key D 201", "look 0 -18", "key Mouse0");
        Assert.Equal(GameObject.Find("The Void").transform, Game.All<TurretScript>()[0].mainTarget);
        Game.Until(() => Game.All<BulletScript>().Any());
        BulletScript shell = Game.All<BulletScript>()[0];
        Game.Until(() => shell == null, 3f);
    }

    [Fact]
    public void CubeSwapsMaterials()
    {
        Game.Level();
        Renderer cube = GameObject.Find("Cube").GetComponent<Renderer>();
        Game.Play("key Y");
        Assert.Equal("Border", cube.material.name);
        Game.Play("key U");
        Assert.Equal("No Border", cube.material.name);
    }
}
