/*
 * Drives a thrown boomerang through three motions chosen in Update: a timed lerp out to a target
 * point, an easing chase back to its return object, or, when the weapon is locked, a constant
 * chase of that object. ThrowOut starts a coroutine that advances the outward lerp over about a
 * second, then forces a return after five more seconds. A hit on any non-player collider turns it
 * around early. It blocks weapon switching from the throw until the player catches it, at which
 * point it tells the player's BoomerangController and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boomerang : MonoBehaviour
{
    public float boomerangSpeed = 1f;
    public float damage = 50f;
    /// <summary>
    /// The world point the outward flight ends at, fixed when a setTarget overload is called.
    /// </summary>
    Vector3 target;
    /// <summary>
    /// Set only by returnBoomerang, so the returning branch needs that call first.
    /// </summary>
    Transform returnTarget;
    [Header("Leave blank for boomerang target")]
    public GameObject returnTo;
    [HideInInspector]
    public bool returning = false;
    Vector3 throwPos;
    /// <summary>
    /// Lerp fraction for the outward flight, raised from 0 to 1 by the throw coroutine and reset to
    /// 0 on return.
    /// </summary>
    float throwOutTimer;
    GameManager gm;

    private void Awake()
    {
        gm = FindObjectOfType<GameManager>();
        // Fallback order: the Inspector value, then a scene object named "Boomerang Target", then
        // the main camera.
        if (returnTo == null)
        {
            //attempts to find a target called "Boomerang Target" in the scene
            returnTo = GameObject.Find("Boomerang Target");
        }
        if(returnTo == null)
        {
            //makes the camera the boomerang's target if all other methods fail
            returnTo = Camera.main.gameObject;
        }
        target = returnTo.transform.position;
        throwPos = transform.position;
    }

    void Update()
    {
        if (gm.boomerangUnlocked && !returning)
        {
            // With throwPos at 0 and target at 10, a timer of 0.5 places the boomerang at 5, and 1
            // places it on the target.
            transform.position = Vector3.Lerp(throwPos, target, throwOutTimer);
        }
        else if(gm.boomerangUnlocked && returning)
        {
            // Each frame closes the fraction boomerangSpeed × deltaTime of the remaining gap. At
            // speed 1 and 60 fps that is about 1.7%, so it eases in rather than arriving at a
            // fixed time.
            transform.position = Vector3.Lerp(transform.position, returnTarget.position, boomerangSpeed * Time.deltaTime);
        }
        else if(!gm.boomerangUnlocked)
        {
            transform.position = Vector3.Lerp(transform.position, returnTo.transform.position, boomerangSpeed * Time.deltaTime);
        }
    }

    public void ThrowOut()
    {
        StartCoroutine(throwOut());
    }

    IEnumerator throwOut()
    {
        // Switching stays off until the player catches the boomerang.
        gm.canSwitch = false;
        // The 100 steps of 0.01 bring the timer to 1. Each wait lasts at least one frame, so at
        // low frame rates the flight takes longer than a second.
        for(int x = 0; x < 100; x++)
        {
            throwOutTimer += 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(5f);
        // Skips the forced return if a collision has already started one.
        if(!returning)
        {
            returning = true;
            returnBoomerang();
        }
    }

    public Vector3 getTarget()
    {
        return target;
    }

    public void returnBoomerang()
    {
        returnTarget = returnTo.transform;
        // Resetting the timer makes a later outward flight start from throwPos again.
        throwOutTimer = 0f;
    }

    public void setTarget(Transform newTarget)
    {
        target = newTarget.position;
        // Each overload also records the current position, so the outward lerp starts from where
        // the boomerang is now.
        throwPos = transform.position;
    }
    public void setTarget(GameObject newTarget)
    {
        target = newTarget.transform.position;
        throwPos = transform.position;
    }

    public void setTarget(Vector3 newTarget)
    {
        target = newTarget;
        throwPos = transform.position;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any non-player hit pushes a rigidbody, damages enemies and starts the return. Touching
        // the player only counts once returning is true.
        if(other.tag != "Player")
        {
            //Adds some force when the boomerang hits something that is not the player
            Rigidbody rb = other.GetComponent<Rigidbody>();
            if(rb != null)
            {
                rb.AddForce(transform.forward * 100f);
            }
            
            if(other.tag == "Enemy")
            {
                other.GetComponent<Enemy>().TakeDamage(damage);
            }
            returning = true;
            returnBoomerang();
        }
        else if(other.tag == "Player" && returning == true)
        {
            returning = false;
            gm.boomerangThrown = false;
            // Lets the player's animator show the boomerang in hand again before this object is
            // removed.
            other.GetComponentInChildren<BoomerangController>().ReceiveBoomerang();
            gm.canSwitch = true;
            Destroy(this.gameObject);
        }
    }
}
