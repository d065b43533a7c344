/*
 * Runs the player's hitscan pistol. Firing casts a ray with random spread that damages Enemy
 * components and pushes rigidbodies, plays effects and sound, and kicks the camera through
 * mouseLook.recoil. fireTimer enforces fireRate, the animator's Shoot states set a shooting flag
 * that blocks firing and reloading, and Reload refills the magazine over reloadTime while
 * GameManager.canSwitch is false. An empty trigger pull starts a reload with an extra half-second
 * delay. Ammo is shown on ammoText, refreshed five times a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class shoot_reload : MonoBehaviour
{
    /// <summary>
    /// Shop adds 6 per capacity upgrade; the new size fills the magazine at the next reload.
    /// </summary>
    public float bulletsPerMag = 15;
    public float reloadTime = 3.5f;
    public float fireRate = 0.5f; // amount of time between each shot
    public float damage = 20f;
    public float range = 100f;

    public float hitForce = 30f;
    public float spreadRange = 0.01f;
    public float recoilAmount = 0.1f;
    private Animator anim;

    public string gunName = "Glock 19";
    public ParticleSystem effects;
    public GameObject ammoText;
    public GameObject shootFrom;
    public GameObject reloadObject;
    public GameObject shootObject;

    /// <summary>
    /// Rounds left; Shoot takes whole units off, so the checks against 0 and bulletsPerMag compare
    /// exact values.
    /// </summary>
    public float bulletsInMag;

    /// <summary>
    /// Seconds into a reload before its sound plays.
    /// </summary>
    public float reloadTimeDelay;
    /// <summary>
    /// The configured delay, restored after each reload so a dry fire's extra half second applies
    /// only once.
    /// </summary>
    float initialReloadTimeDelay;
    /// <summary>
    /// Seconds since the last reset, counted up to fireRate; since it starts at 0, the first shot
    /// waits fireRate seconds.
    /// </summary>
    float fireTimer;

    bool reloading;
    bool shooting;

    public bool fullAuto;
    public static shoot_reload instance;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogError("More than 1 shoot_reload in scene!");
            return;
        }

        instance = this;
    }

    private void Start()
    {
        bulletsInMag = bulletsPerMag;
        anim = GetComponent<Animator>();
        shooting = false;
        reloading = false;

        initialReloadTimeDelay = reloadTimeDelay;

        InvokeRepeating("UpdateAmmoText", 0f, 0.2f);
    }

    private void Update()
    {
        if (!fullAuto)
        {
            // Semi-auto fires once per click, while full-auto calls Shoot every frame the button
            // is held, and Shoot itself limits the rate.
            if (Input.GetMouseButtonDown(0) && bulletsInMag != 0)
            {
                Shoot();
            }
        }
        else if (fullAuto && Input.GetMouseButton(0) && bulletsInMag != 0)
        {
            Shoot();
        }

        //Reload button
        if (Input.GetKeyDown(KeyCode.R) && !shooting && !reloading && bulletsInMag != bulletsPerMag)
        {
            // A manual reload is refused while a Shoot animation plays, during a reload, or when
            // the magazine is already full.
            anim.CrossFadeInFixedTime("Reload", 0.1f);
            StartCoroutine(Reload());
        }

        // Counting stops at fireRate; Shoot resets it to 0.
        if (fireTimer < fireRate)
        {
            fireTimer += Time.deltaTime;
        }

        // shooting mirrors whether animator layer 0 is in Shoot or Shoot Empty.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Shoot") || anim.GetCurrentAnimatorStateInfo(0).IsName("Shoot Empty"))
        {
            shooting = true;
        }
        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Shoot") && !anim.GetCurrentAnimatorStateInfo(0).IsName("Shoot Empty"))
        {
            shooting = false;
        }
    }

    void UpdateAmmoText()
    {
        if (ammoText.activeSelf)
        {
            ammoText.GetComponentInChildren<Text>().text = string.Format("Ammo: {0}", bulletsInMag);
        }

    }

    void OnDisable()
    {
        if(ammoText != null)
        {
            ammoText.SetActive(false);
        }
    }
    void OnEnable()
    {
        ammoText.SetActive(true);
    }

    void Shoot()
    {
        // These early exits skip the reset at the end, so a call blocked here doesn't restart the
        // fire-rate wait.
        if (fireTimer < fireRate || anim.GetCurrentAnimatorStateInfo(0).IsName("Draw")) { return; }

        if (!shooting && !reloading && bulletsInMag > 0)
        {
            anim.CrossFadeInFixedTime("Shoot", 0.1f);

            bulletsInMag = bulletsInMag - 1;
            effects.Play();


            Vector3 shootingDirection = shootFrom.transform.forward;
            // Adds a random offset of up to spreadRange on the shooter's local x and y to a unit
            // forward vector; at 0.01 that is about 0.6 degrees per axis at most.
            shootingDirection += shootFrom.transform.TransformDirection(new Vector3(Random.Range(-spreadRange, spreadRange), Random.Range(-spreadRange, spreadRange)));

            RaycastHit hit;

            if (Physics.Raycast(shootFrom.transform.position, shootingDirection, out hit, range))
            {
                Enemy enemy = hit.transform.GetComponent<Enemy>();
                if (enemy != null)
                {
                    enemy.TakeDamage(damage);
                }

                if(hit.rigidbody != null)
                {
                    // The force points against the surface normal, into the surface that was hit.
                    hit.rigidbody.AddForce(-hit.normal * hitForce);
                }
            }

            shootObject.GetComponent<AudioSource>().Play();

            // The main camera must carry mouseLook.
            Camera.main.GetComponent<mouseLook>().recoil(recoilAmount);
        }
        if (!shooting && !reloading && bulletsInMag == 0)
        {
            anim.CrossFadeInFixedTime("Shoot Empty", 0.2f);
            effects.Play();
            // A dry fire delays the reload sound by half a second. With reloadTime 3.5, the refill
            // still lands at 3.5 s, because the second wait shrinks by the same amount.
            reloadTimeDelay = reloadTimeDelay + 0.5f;
            StartCoroutine(Reload());
        }
        
        // Reset on every call that gets past the first check, including calls that fire nothing.
        fireTimer = 0f;
    }

    IEnumerator Reload()
    {
        reloading = true;

        // Weapon switching stays locked for the whole reload.
        GameManager.instance.canSwitch = false;
        
        yield return new WaitForSeconds(reloadTimeDelay);

        reloadObject.GetComponent<AudioSource>().Play();
            
        // The second wait is the remainder, so the whole reload takes reloadTime as long as the
        // delay stays below it.
        yield return new WaitForSeconds(reloadTime - reloadTimeDelay);
            
        // Refills to the current bulletsPerMag, which picks up any capacity upgrade.
        bulletsInMag = bulletsPerMag;
        
        reloading = false;

        GameManager.instance.canSwitch = true;

        // Removes the dry-fire extra half second.
        reloadTimeDelay = initialReloadTimeDelay;
    }
}
