/*
 * A shop entry that scales its cost once at start, shows the cost on its child Text, and on
 * purchase pays and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    public Purchases type;

    public int cost;

    private void Start()
    {
        cost = GameManager.instance.ScaleIntToDifficulty(cost);

        GetComponentInChildren<Text>().text = $"${cost}";
    }

    public void AttemptPurchase()
    {
        if(EconomyManager.instance.money >= cost)
        {
            Shop.instance.Purchase(type);
            // Money is deducted only after the purchase applies. The item is then destroyed so it
            // can't be bought again.
            EconomyManager.instance.money -= cost;
            Destroy(this.gameObject);
        }
    }
}
