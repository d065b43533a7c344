/*
 * Each public method builds one scene by creating GameObjects and setting component fields
 * directly; Host registers them as the builders for indexes 0, 1 and 2. Level first makes prefabs,
 * which no Find or message reaches, then the scene objects that point at them, so each prefab
 * exists before its users. Buttons are Text labels carrying a Clickable whose onClick is a method
 * of a scene script, which is how Host's click command presses them. The helpers at the end make
 * objects, box colliders, trigger bodies, build plots, labels, buttons and clips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// The scenes by build index (0 main menu, 1 instructions, 2 the level), built from the game's
/// classes in their plainest working form: boxes, blank placeholder clips and materials, no art.
/// </summary>
public static class Scenes
{
    public static void MainMenu()
    {
        // The title is the only guide to the dropdown's values, which Host's pick command sets by
        // index.
        Label("Title", null, "Main Menu: pick Difficulty 0-2 (easy, normal, hard)");
        MainMenuScript menu = Make("Main Menu").AddComponent<MainMenuScript>();
        menu.difficultyDropdown = Make("Difficulty").AddComponent<Dropdown>();
        Button("Play", null, menu.PlayGame);
        Button("Instructions", null, menu.LoadInstructions);
        Button("Quit", null, menu.QuitGame);
    }

    public static void Instructions()
    {
        Label("Instructions", null, "WASD walk, Shift sprint, Space jump, mouse look, 1-4 weapons, E buy, R reload, Escape pause");
        // This scene gets its own MainMenuScript only to serve the Back button's LoadMainMenu.
        Button("Back", null, Make("Main Menu").AddComponent<MainMenuScript>().LoadMainMenu);
    }

    public static void Level()
    {
        // Prefabs
        GameObject explosion = Engine.Prefab("Explosion");
        explosion.AddComponent<ParticleSystem>();
        GameObject hologram = Engine.Prefab("Hologram");
        hologram.AddComponent<FaceCamera>();
        // The cost label starts blank, and Host's Changes skips empty texts.
        Label("Cost", hologram.transform, "");
        GameObject bullet = Engine.Prefab("Bullet");
        // The bullet's script and trigger body sit on a child, Shell, not on the prefab root.
        GameObject shell = Make("Shell", bullet.transform);
        shell.AddComponent<BulletScript>();
        Body(shell, 0.5f, true);
        GameObject staticArrow = Engine.Prefab("Static Arrow");
        staticArrow.AddComponent<StaticArrow>();
        GameObject arrow = Engine.Prefab("Arrow");
        ArrowScript arrowScript = arrow.AddComponent<ArrowScript>();
        arrowScript.velocity = 60f;
        // The Static Arrow prefab lies outside the arrow's hierarchy, so a copy of the arrow keeps
        // pointing at the same prefab.
        arrowScript.staticArrow = staticArrow;
        // The arrow's body is not kinematic, so gravity pulls it, unlike the bullet, rocket and
        // boomerang.
        Body(arrow, 0.5f, false);
        GameObject rocket = Engine.Prefab("Rocket");
        rocket.AddComponent<RocketScript>().defaultVelocity = 0.5f;
        Body(rocket, 0.5f, true);
        GameObject boomerang = Engine.Prefab("Boomerang");
        boomerang.AddComponent<Boomerang>().boomerangSpeed = 2f;
        Body(boomerang, 0.5f, true);
        // A plot with no successor, used as the prefab for new plots and given to both placed
        // plots and the build tool.
        GameObject plot = Plot(Engine.Prefab("Build Plot"), null);
        GameObject turret = Engine.Prefab("Turret");
        turret.tag = "Turret";
        // The box is centred 1 up, so its 2-unit height spans y 0 to 2 above the turret's origin.
        Box(turret, new Vector3(2, 2, 2), new Vector3(0, 1, 0));
        GameObject barrel = Make("Barrel", turret.transform, new Vector3(0, 3, 0));
        // The base sits at y 1.5 and gets the barrel's transform, which sits at y 3.
        Make("Base", turret.transform, new Vector3(0, 1.5f, 0)).AddComponent<TurretBaseScript>().turretBarrel = barrel.transform;
        TurretScript turretScript = barrel.AddComponent<TurretScript>();
        turretScript.bulletPrefab = bullet;
        turretScript.arrowPrefab = arrow;
        turretScript.rocketPrefab = rocket;
        turretScript.turretIsOn = true;
        turretScript.projectileSpeed = 1f;
        // The spawn point is 1.5 behind the barrel in local z and turned 180 degrees, so its
        // forward axis points along the barrel's -z.
        turretScript.projectileSummonTransform = Make("Spawn Point", barrel.transform, new Vector3(0, 0, -1.5f)).transform;
        turretScript.projectileSummonTransform.localRotation = Quaternion.Euler(0, 180, 0);
        GameObject enemy = Engine.Prefab("Enemy");
        enemy.tag = "Enemy";
        enemy.AddComponent<Enemy>().speed = 4f;
        Box(enemy, new Vector3(2, 2, 2), Vector3.zero);
        // The enemy's body ignores gravity and has mass 20; the Enemy script moves it at speed 4.
        Rigidbody enemyBody = enemy.AddComponent<Rigidbody>();
        enemyBody.useGravity = false;
        enemyBody.mass = 20f;

        // The level
        GameManager gm = Make("Game Manager").AddComponent<GameManager>();
        gm.turrets = new List<TurretScript>();
        gm.explosionParticleOB = explosion;
        gm.turretHologramPrefab = hologram;
        GameObject hud = Make("HUD");
        EconomyManager economy = Make("Economy Manager").AddComponent<EconomyManager>();
        economy.moneyText = Label("Money", hud.transform, "");
        AudioManager audio = Make("Audio Manager").AddComponent<AudioManager>();
        // Two clips per kind, e.g. Blast 1 and Blast 2, each 1 s long.
        audio.blasts = Clips("Blast", 2, 1f);
        audio.explosions = Clips("Explosion", 2, 2f);
        audio.pops = Clips("Pop", 2, 0.5f);
        audio.cracks = Clips("Crack", 2, 0.5f);
        audio.clickIntro = new AudioClip("Click In", 0.2f);
        audio.clickExit = new AudioClip("Click Out", 0.2f);
        audio.click1 = new AudioClip("Place Turret", 0.3f);
        audio.pop1 = new AudioClip("Remove Turret", 0.3f);
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        MusicController musicController = music.AddComponent<MusicController>();
        musicController.tracks = Clips("Track", 3, 10f);
        musicController.TimeBetweenSongs = 2;

        GameObject panel = Make("Pause Panel");
        PauseMenu pause = Make("Pause Menu").AddComponent<PauseMenu>();
        pause.pauseMenuPanel = panel;
        pause.UIHolder = hud;
        Label("Paused", panel.transform, "Paused");
        Button("Resume", panel.transform, pause.ResumeGame);
        Button("Restart", panel.transform, pause.RestartLevel);
        Button("MainMenu", panel.transform, pause.GoToMainMenu);
        Button("Quit", panel.transform, pause.QuitGame);
        // The Music button also carries a Toggle, so Host's click flips isOn before ToggleMusic
        // runs.
        pause.musicToggle = Button("Music", panel.transform, pause.ToggleMusic).AddComponent<Toggle>();
        // The panel is hidden once its buttons exist: Scene and Find skip inactive objects, so
        // they can't be clicked until it is shown.
        panel.SetActive(false);

        Make("Shop").AddComponent<Shop>();
        // Holds one price per Purchases value, in that order, since the loop indexes it by the
        // cast value.
        int[] prices = { 100, 150, 100, 150, 50, 50, 100 };
        foreach (Purchases purchase in Enum.GetValues(typeof(Purchases)))
        {
            // Around the player's start, behind it: turning by 27 + 3 * index (mouse X) faces one.
            float angle = (135 + 15 * (int)purchase) * MathF.PI / 180f;
            // For value 0 the angle is 135 degrees, giving x = 5 sin 135 ≈ 3.54 and z = 5 cos 135
            // ≈ -3.54; each later item is 15 degrees further round.
            GameObject item = Make("Shop Item " + purchase, null, new Vector3(5 * MathF.Sin(angle), 1.6f, 5 * MathF.Cos(angle)));
            item.tag = "Shop Item";
            Box(item, Vector3.one, Vector3.zero);
            ShopItem shopItem = item.AddComponent<ShopItem>();
            shopItem.type = purchase;
            shopItem.cost = prices[(int)purchase];
            Label(purchase.ToString(), item.transform, "");
        }

        GameObject ground = Make("Ground", null, new Vector3(0, -0.5f, 0));
        ground.layer = 10;
        // An 80 by 80 slab whose top face is at y 0, since its centre is at -0.5.
        Box(ground, new Vector3(80, 1, 80), Vector3.zero);

        GameObject path = Make("Path");
        path.tag = "Path";
        // Nodes at x -12, 0, 12 and 24, all at z 20, made as children of Path in that order.
        for (int x = -12; x <= 24; x += 12)
        {
            GameObject node = Make("Path Node", path.transform, new Vector3(x, 1, 20));
            node.AddComponent<Renderer>();
            node.AddComponent<PathNode>();
        }
        EnemySpawner spawner = Make("Enemy Spawner", null, new Vector3(-24, 1, 20)).AddComponent<EnemySpawner>();
        spawner.enemyPathRootGO = path;
        spawner.waveText = Label("Wave", hud.transform, "");
        spawner.timeBeforeFirstWave = 5;
        spawner.timeBetweenWaves = 5;
        // Two waves of 2 then 3 enemies, one per second, after a 5 s first delay and 5 s between
        // waves.
        spawner.waves = new[] { 2, 3 }.Select(n => new EnemySpawner.EnemyWave { enemyAmount = n, enemyPrefab = enemy, timeBetweenEnemies = 1f }).ToArray();

        // Two plots, left and right in front of the start, each with the plot prefab as successor.
        Plot(Make("Build Plot", null, new Vector3(-6, 0, 6)), plot);
        Plot(Make("Build Plot", null, new Vector3(6, 0, 6)), plot);

        GameObject volume = Make("Post Processing");
        PostProcessProfile profile = new PostProcessProfile();
        profile.settings.Add(new Bloom());
        volume.AddComponent<PostProcessVolume>().profile = profile;

        GameObject player = Make("Player", null, new Vector3(0, 1, 0));
        player.tag = "Player";
        player.layer = 8;
        CharacterController controller = player.AddComponent<CharacterController>();
        controller.size = new Vector3(1, 2, 1);
        playerMovementScript movement = player.AddComponent<playerMovementScript>();
        movement.controller = controller;
        // The ground check is one unit below the player's centre, at the feet of the 2-high
        // controller.
        movement.groundCheckObject = Make("Ground Check", player.transform, new Vector3(0, -1, 0));
        player.AddComponent<BetterJump>();
        GameObject view = Make("Main Camera", player.transform, new Vector3(0, 0.6f, 0));
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        view.AddComponent<mouseLook>().playerBody = player.transform;
        player.AddComponent<Interaction>().interactFrom = view;
        player.AddComponent<PlayerDeath>().postProcessingVolumeObject = volume;

        // The weapons are made in selectedWeaponEnum order (turret tool, boomerang, build tool,
        // gun), since WeaponSwitching activates child n for weapon n.
        GameObject weapons = Make("Weapons", view.transform);
        weapons.AddComponent<WeaponSwitching>();
        GameObject turretTool = Make("Turret Tool", weapons.transform);
        turretTool.AddComponent<TargetingGun>().interactFrom = view;
        turretTool.AddComponent<TurretTool>();
        GameObject boomerangHand = Make("Boomerang", weapons.transform);
        boomerangHand.AddComponent<Animator>();
        BoomerangController thrower = boomerangHand.AddComponent<BoomerangController>();
        thrower.interactFrom = view;
        thrower.boomerangPrefab = boomerang;
        BuildTool buildTool = Make("Build Tool", weapons.transform).AddComponent<BuildTool>();
        buildTool.turretPrefab = turret;
        buildTool.plotPrefab = plot;
        buildTool.interactFrom = view;
        GameObject gun = Make("Gun", weapons.transform);
        Animator gunAnimator = gun.AddComponent<Animator>();
        // Lengths in seconds; the stub Animator goes back to its default state after them, so
        // Reload lasts 3.5 s.
        gunAnimator.lengths = new Dictionary<string, float> { ["Shoot"] = 0.25f, ["Shoot Empty"] = 0.25f, ["Reload"] = 3.5f };
        shoot_reload pistol = gun.AddComponent<shoot_reload>();
        pistol.reloadTimeDelay = 1f;
        pistol.shootFrom = view;
        pistol.effects = Make("Muzzle", gun.transform).AddComponent<ParticleSystem>();
        pistol.ammoText = Label("Ammo", hud.transform, "").gameObject;
        pistol.shootObject = Make("Shot Sound", gun.transform);
        pistol.shootObject.AddComponent<AudioSource>().clip = new AudioClip("Gunshot", 0.5f);
        pistol.reloadObject = Make("Reload Sound", gun.transform);
        pistol.reloadObject.AddComponent<AudioSource>().clip = new AudioClip("Reload", 1f);

        GameObject slots = Make("Hotbar", hud.transform);
        for (int x = 0; x < 4; x++)
        {
            Make("Slot " + (x + 1), slots.transform).AddComponent<Image>();
        }
        Hotbar hotbar = slots.AddComponent<Hotbar>();
        hotbar.selectedColour = Color.yellow;
        hotbar.selectedObjectName = Label("Selected", hud.transform, "");

        GameObject theVoid = Make("The Void", null, new Vector3(0, -60, 0));
        theVoid.AddComponent<TheVoid>();
        // The trigger spans 400 by 400 and y -70 to -50, far under the ground.
        Box(theVoid, new Vector3(400, 20, 400), Vector3.zero).isTrigger = true;

        GameObject cube = Make("Cube", null, new Vector3(-8, 1, 0));
        Box(cube, new Vector3(2, 2, 2), Vector3.zero);
        cube.AddComponent<Renderer>().material = new Material("No Border");
        CubeTest cubeTest = cube.AddComponent<CubeTest>();
        cubeTest.borderMat = new Material("Border");
        // noBorderMat is the same Material the renderer was given, so CubeTest can put it back.
        cubeTest.noBorderMat = cube.GetComponent<Renderer>().material;
    }

    /// <summary>
    /// The parent is set before the local position, so the position is relative to the parent, or
    /// world space when the parent is null.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, Vector3 localPosition = default)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = localPosition;
        return g;
    }

    static Collider Box(GameObject g, Vector3 size, Vector3 center)
    {
        Collider box = g.AddComponent<Collider>();
        box.size = size;
        box.center = center;
        return box;
    }

    /// <summary>A projectile's box, a trigger, with a body that gravity moves or, if kinematic, nothing moves.</summary>
    static void Body(GameObject g, float size, bool kinematic)
    {
        Box(g, Vector3.one * size, Vector3.zero).isTrigger = true;
        g.AddComponent<Rigidbody>().isKinematic = kinematic;
    }

    static GameObject Plot(GameObject g, GameObject prefab)
    {
        g.tag = "BuildPlot";
        Box(g, new Vector3(2, 2, 2), new Vector3(0, 1, 0));
        Make("Model", g.transform, new Vector3(0, 1, 0)).AddComponent<Renderer>().material = new Material("Plot");
        // The plot's successor; it is null for the prefab itself.
        g.AddComponent<BuildPlot>().newBuildPlotPrefab = prefab;
        return g;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, Transform parent, Action onClick)
    {
        // The text shows the name in brackets, e.g. [Play], as Host prints it.
        Text label = Label(name, parent, "[" + name + "]");
        label.gameObject.AddComponent<Clickable>().onClick = onClick;
        return label.gameObject;
    }

    static AudioClip[] Clips(string name, int count, float length)
    {
        // Names are numbered from 1, e.g. Clips("Pop", 2, 0.5f) gives Pop 1 and Pop 2.
        return Enumerable.Range(1, count).Select(i => new AudioClip(name + " " + i, length)).ToArray();
    }
}
