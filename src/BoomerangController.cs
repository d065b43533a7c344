/*
 * Reads a left click to throw the boomerang when it is unlocked, not already thrown and the
 * selected weapon. It raycasts from interactFrom, plays a throw animation, then spawns a Boomerang
 * aimed at the hit point and starts its flight. It spins the live boomerang each frame, and
 * ReceiveBoomerang restores the animator once the boomerang returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoomerangController : MonoBehaviour
{
    public GameObject interactFrom;
    public float boomerangThrowRange = 200f;
    public GameObject boomerangPrefab;
    Animator boomerangAnimator;
    GameObject instantiatedBoomerang;
    GameManager gm;

    private void Start()
    {
        gm = FindObjectOfType<GameManager>();
        boomerangAnimator = GetComponent<Animator>();
    }

    void Update()
    {
        // A throw needs a left click, an unlocked boomerang, none already in flight and the
        // boomerang selected. A click that hits nothing within range does nothing.
        if(Input.GetMouseButtonDown(0) 
            && gm.boomerangUnlocked 
            && !gm.boomerangThrown 
            && gm.selectedWeapon == (int)selectedWeaponEnum.BOOMERANG)
        {
            RaycastHit hit;
            if(Physics.Raycast(interactFrom.transform.position, interactFrom.transform.forward, out hit, boomerangThrowRange))
            {
                StartCoroutine(ThrowBoomerang(hit));
            }
        }

        if(instantiatedBoomerang != null)
        {
            // Rotates 15 degrees per frame, so the spin speed follows the frame rate.
            instantiatedBoomerang.transform.Rotate(Vector3.up, 15f);
        }
    }

    IEnumerator ThrowBoomerang(RaycastHit hit)
    {
        // Marked thrown before the delay, so extra clicks during the wind-up cannot start a second
        // throw.
        gm.boomerangThrown = true;
        boomerangAnimator.SetBool("Throw", true);
        yield return new WaitForSeconds(0.6f); //Automatically throws after a given time
        boomerangAnimator.SetBool("HasBoomerang", false);
        boomerangAnimator.SetBool("Throw", false);

        //throw boomerang
        GameObject boomerang = Instantiate(boomerangPrefab, interactFrom.transform.position, Quaternion.identity);
        // The click-time hit is the target unless the fresh ray after the 0.6 s wind-up hits
        // something. In that case the aim is moved to where the player now points.
        boomerang.GetComponent<Boomerang>().setTarget(hit.point);
        RaycastHit aimHit;
        if(Physics.Raycast(interactFrom.transform.position, interactFrom.transform.forward, out aimHit, boomerangThrowRange))
        {
            boomerang.GetComponent<Boomerang>().setTarget(aimHit.point);
        }
        boomerang.GetComponent<Boomerang>().ThrowOut();
        instantiatedBoomerang = boomerang;
    }

    public void ReceiveBoomerang()
    {
        boomerangAnimator.SetBool("Throw", false);
        boomerangAnimator.SetBool("HasBoomerang", true);
    }
}
