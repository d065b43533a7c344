using UnityEngine;

/// <summary>
/// E key buys a shop item that is aimed at within interactRange.
/// </summary>
public class Interaction : MonoBehaviour
{
    public GameObject interactFrom;
    public float interactRange = 20f;
    GameManager gm;

    // Start is called before the first frame update
    void Start()
    {
        gm = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E))
        {
            RaycastHit rayHit;
            if(Physics.Raycast(interactFrom.transform.position, interactFrom.transform.forward, out rayHit, interactRange))
            {
                // Anything tagged "Shop Item" must have a ShopItem component.
                if(rayHit.collider.tag == "Shop Item")
                {
                    rayHit.collider.GetComponent<ShopItem>().AttemptPurchase();
                }
            }
        }
    }
}
