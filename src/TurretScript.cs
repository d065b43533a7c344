/*
 * Drives one automatic turret. Every half second it picks the nearest object tagged enemyTag
 * inside its range band, or the player's mainTarget instead. Each frame it turns toward that
 * target and starts a firing coroutine when none is pending. Firing follows turretType: single
 * shots, three single shots then a three-round burst, or bursts only, each spawning the current
 * projectile prefab with random spread and a sound. Turrets join GameManager's turret list on
 * Awake and leave it on destroy, rescaling turret costs each time. The waitingForShot flag keeps
 * only one firing coroutine running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TurretScript : MonoBehaviour
{
    [Header("Sets the type/fire type of turrets")]
    public TurretType turretType;

    [Header("Sets the type of projectile fired")]
    public ProjectileType projectileType;

    [Header("How fast the turret rotates")]
    //rotation
    public float rotationSpeed = 5f;
    /// <summary>
    /// Set in Start to a fifth of rotationSpeed, so the default 5 gives a lerp factor of 1 per
    /// second.
    /// </summary>
    float actualRotSpeed;

    [Header("What the turret will shoot at")]
    public Transform target;
    /// <summary>
    /// Set by TargetingGun; when it isn't null it replaces the nearest enemy at each UpdateTarget.
    /// </summary>
    [HideInInspector]
    public Transform mainTarget;
    [HideInInspector]
    public Vector3 vec3target;
    /// <summary>
    /// The prefab that is actually spawned, chosen from the three below by UpdateAmmoType.
    /// </summary>
    [HideInInspector]
    public GameObject projectile;
    public GameObject bulletPrefab;
    public GameObject arrowPrefab;
    public GameObject rocketPrefab;

    [Header("How many seconds per shot/burst")]
    public float shootSpeed = 2f;
    /// <summary>
    /// True while a firing coroutine is waiting or firing; Update starts a new one only when this
    /// is false.
    /// </summary>
    bool waitingForShot = false;

    [Header("Sets speed of projectile. Leave 0 for projectile's default speed")]
    public float projectileSpeed = 10f;

    [Header("Where to shoot projectiles from")]
    public Transform projectileSummonTransform;

    //Range
    public float maxRange = 50f;
    public float minRange = 2f;

    public string enemyTag = "Enemy";

    public bool turretIsOn;
    /// <summary>
    /// Set only by UpdateTarget: true when the nearest enemy lies between minRange and maxRange.
    /// </summary>
    bool canShoot;

    /// <summary>
    /// Counts single shots in ShotAndBurst; after three, the next cycle fires a burst and resets
    /// it.
    /// </summary>
    int shot = 0;

    void Awake()
    {
        // GameManager.instance must already be assigned when any turret wakes, or this throws.
        GameManager.instance.turrets.Add(this);
        GameManager.instance.ScaleTurretCosts();
    }
    void OnDestroy()
    {
        GameManager.instance.turrets.Remove(this);
        GameManager.instance.ScaleTurretCosts();
    }

    void Start()
    {
        actualRotSpeed = rotationSpeed / 5;

        // Defaulting to the main camera gives vec3target a valid position below; UpdateTarget
        // replaces the target on its first run.
        if(target == null)
        {
            target = Camera.main.transform;
        }

        UpdateAmmoType();

        // Set once here; this class doesn't update it afterwards.
        vec3target = target.position;

        InvokeRepeating("UpdateTarget", 0f, 0.5f);

    }

    void UpdateTarget()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
        // Starting at infinity makes the first enemy checked the nearest so far.
        float shortestDistance = Mathf.Infinity;
        GameObject nearestEnemy = null;

        foreach (GameObject enemy in enemies)
        {
            float distanceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);

            if (distanceToEnemy < shortestDistance)
            {
                shortestDistance = distanceToEnemy;
                nearestEnemy = enemy;
            }
        }

        // The range test looks only at the single nearest enemy. With the default 2 and 50,
        // enemies at 1 and 10 units give no target, because the nearest is inside minRange.
        if (nearestEnemy != null && shortestDistance < maxRange && shortestDistance > minRange)
        {
            target = nearestEnemy.transform;
            canShoot = true;
        }
        else
        {
            target = null;
            canShoot = false;
        }

        // A mainTarget replaces the target, but canShoot still comes from the enemy range test
        // above, so the turret fires at mainTarget only while some enemy is in range.
        if(mainTarget != null)
        {
            target = mainTarget;
        }
    }

    void Update()
    {
        if (turretIsOn && canShoot)
        {
            if(target == null)
            {
                // With no target, the turret eases back toward world forward.
                transform.forward = Vector3.Lerp(transform.forward, Vector3.forward, actualRotSpeed * Time.deltaTime);
                return;
            }

            // The vector runs from the target to the turret, so transform.forward is turned to
            // point away from the target.
            Vector3 direction = transform.position - target.position;

            // Each frame turns a fraction of the remaining angle: at 60 fps with the default
            // speed, about 1/60 of the gap.
            transform.forward = Vector3.Lerp(transform.forward, direction, actualRotSpeed * Time.deltaTime);


            if (!waitingForShot)
            {
                Shoot();
                return;
            }
        }
        else
        {
            transform.forward = Vector3.Lerp(transform.forward, Vector3.forward, actualRotSpeed * Time.deltaTime);
            // When the turret is off or out of range, a pending shot is cancelled and the flag
            // cleared, so a fresh wait starts when shooting resumes.
            StopAllCoroutines();
            waitingForShot = false;
        }
    }

    /// <summary>
    /// Runs in the editor when inspector values change, keeping projectile in step with
    /// projectileType.
    /// </summary>
    private void OnValidate()
    {
        UpdateAmmoType();
    }

    /// <summary>
    /// Copies only the three listed values; any other value leaves projectileType unchanged before
    /// projectile is refreshed.
    /// </summary>
    public void ChangeAmmoType(ProjectileType type)
    {
        if(type == ProjectileType.BULLET)
        {
            projectileType = ProjectileType.BULLET;
        }
        else if (type == ProjectileType.ARROW)
        {
            projectileType = ProjectileType.ARROW;
        }
        else if(type == ProjectileType.ROCKET)
        {
            projectileType = ProjectileType.ROCKET;
        }

        UpdateAmmoType();
    }

    public void UpdateAmmoType()
    {
        // An unmatched type leaves projectile as it was.
        if(projectileType == ProjectileType.BULLET)
        {
            projectile = bulletPrefab;
        }
        else if(projectileType == ProjectileType.ARROW)
        {
            projectile = arrowPrefab;
        }
        else if(projectileType == ProjectileType.ROCKET)
        {
            projectile = rocketPrefab;
        }
    }

    public void Shoot()
    {
        // A turretType outside these three starts nothing, so waitingForShot stays false and Shoot
        // is called again every frame.
        if(turretType == TurretType.SHOT)
        {
            StartCoroutine(SingleShot());
        }
        else if(turretType == TurretType.SHOT_AND_BURST)
        {
            StartCoroutine(ShotAndBurst());
        }
        else if(turretType == TurretType.BURST)
        {
            StartCoroutine(Burst());
        }
    }

    IEnumerator SingleShot()
    {
        waitingForShot = true;

        // The wait comes before the shot, so a turret fires shootSpeed seconds after it starts
        // shooting, not at once.
        yield return new WaitForSeconds(shootSpeed);

        Quaternion bulletSpawnRot = projectileSummonTransform.rotation;
        Vector3 newRot = bulletSpawnRot.eulerAngles;
        // Each axis gets up to 2 degrees of random spread added to the spawn rotation.
        newRot.x = newRot.x + Random.Range(-2f, 2f);
        newRot.y = newRot.y + Random.Range(-2f, 2f);
        newRot.z = newRot.z + Random.Range(-2f, 2f);

        bulletSpawnRot = Quaternion.Euler(newRot);

        GameObject bullet = Instantiate(projectile, projectileSummonTransform.position, bulletSpawnRot);
        // Speed is overridden only for prefabs with a BulletScript and only when projectileSpeed
        // is positive; 0 keeps the prefab's own speed.
        if (projectileSpeed > 0 && bullet.GetComponentInChildren<BulletScript>() != null)
        {
            bullet.GetComponentInChildren<BulletScript>().defaultVelocity = projectileSpeed;
        }

        AudioManager.instance.playCategoryAtPos(AudioCategory.BLASTS, transform.position);

        // Clearing the flag lets the next Update start another cycle.
        waitingForShot = false;
    }

    IEnumerator ShotAndBurst()
    {
        waitingForShot = true;

        // Three calls each fire one shot after shootSpeed, and the fourth waits half that and
        // fires a three-round burst. With shootSpeed 2, that gives shots at 2, 4 and 6 s, then a
        // burst from 7 s.
        if (shot < 3)
        {

            yield return new WaitForSeconds(shootSpeed);

            Quaternion bulletSpawnRot = projectileSummonTransform.rotation;
            Vector3 newRot = bulletSpawnRot.eulerAngles;
            newRot.x = newRot.x + Random.Range(-2f, 2f);
            newRot.y = newRot.y + Random.Range(-2f, 2f);
            newRot.z = newRot.z + Random.Range(-2f, 2f);

            bulletSpawnRot = Quaternion.Euler(newRot);

            GameObject bullet = Instantiate(projectile, projectileSummonTransform.position, bulletSpawnRot);
            if (projectileSpeed > 0 && bullet.GetComponentInChildren<BulletScript>() != null)
            {
                bullet.GetComponentInChildren<BulletScript>().defaultVelocity = projectileSpeed;
            }

            AudioManager.instance.playCategoryAtPos(AudioCategory.BLASTS, transform.position);

            shot = shot + 1;
        }
        else
        {


            yield return new WaitForSeconds(shootSpeed / 2);

            for (int i = 0; i < 3; i++)
            {
                Quaternion bulletSpawnRot = projectileSummonTransform.rotation;
                Vector3 newRot = bulletSpawnRot.eulerAngles;
                // Burst rounds spread up to 6 degrees per axis, three times the single-shot
                // spread.
                newRot.x = newRot.x + Random.Range(-6f, 6f);
                newRot.y = newRot.y + Random.Range(-6f, 6f);
                newRot.z = newRot.z + Random.Range(-6f, 6f);

                bulletSpawnRot = Quaternion.Euler(newRot);

                GameObject bullet = Instantiate(projectile, projectileSummonTransform.position, bulletSpawnRot);
                if (projectileSpeed > 0 && bullet.GetComponentInChildren<BulletScript>() != null)
                {
                    bullet.GetComponentInChildren<BulletScript>().defaultVelocity = projectileSpeed;
                }

                AudioManager.instance.playCategoryAtPos(AudioCategory.BLASTS, transform.position);

                // Waits after every round, including the last. With shootSpeed 2, a burst takes 1
                // s of wind-up plus 1 s of rounds.
                yield return new WaitForSeconds(shootSpeed / 6);
            }

            // Reset only after the burst completes. If StopAllCoroutines cuts a burst short, shot
            // stays at 3, so the next cycle starts with a burst.
            shot = 0;
        }
        waitingForShot = false;
    }

    IEnumerator Burst()
    {
        waitingForShot = true;

        // Every cycle is the same burst as ShotAndBurst's fourth: with shootSpeed 2, one
        // three-round burst about every 2 s.
        yield return new WaitForSeconds(shootSpeed / 2);

        for (int i = 0; i < 3; i++)
        {
            Quaternion bulletSpawnRot = projectileSummonTransform.rotation;
            Vector3 newRot = bulletSpawnRot.eulerAngles;
            newRot.x = newRot.x + Random.Range(-6f, 6f);
            newRot.y = newRot.y + Random.Range(-6f, 6f);
            newRot.z = newRot.z + Random.Range(-6f, 6f);

            bulletSpawnRot = Quaternion.Euler(newRot);

            GameObject bullet = Instantiate(projectile, projectileSummonTransform.position, bulletSpawnRot);
            if (projectileSpeed > 0 && bullet.GetComponentInChildren<BulletScript>() != null)
            {
                bullet.GetComponentInChildren<BulletScript>().defaultVelocity = projectileSpeed;
            }

            AudioManager.instance.playCategoryAtPos(AudioCategory.BLASTS, transform.position);

            yield return new WaitForSeconds(shootSpeed / 6);
        }

        waitingForShot = false;
    }
}
