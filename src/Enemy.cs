using UnityEngine;

/// <summary>
/// Walks the path's child nodes in order; reaching the end costs the player a life.
/// </summary>
public class Enemy : MonoBehaviour
{
    public int moneyPerKill = 25;
    public float health = 50f;
    public float speed = 10f;
    [HideInInspector]
    public GameObject path;
    Transform currentNode;
    int currentNodeIndex = 0;

    private void Awake()
    {
        if(path == null)
        {
            path = GameObject.FindGameObjectWithTag("Path");
        }
    }

    public void TakeDamage (float amount)
    {
        // Only the hit that brings health to zero or below kills and pays out.
        bool alive = health > 0f;
        health -= amount;
        if (alive && health <= 0f)
        {
            Die();
        }
    }

    public void Die()
    {
        EconomyManager.instance.money += moneyPerKill;
        Destroy(this.gameObject);
    }

    void getNextNode()
    {
        // Past the last node the enemy counts as let through and is removed.
        if(currentNodeIndex >= path.transform.childCount)
        {
            //Reached final node
            EconomyManager.instance.letEnemyThrough();
            Destroy(this.gameObject);
            return;
        }
        else
        {
            currentNode = path.transform.GetChild(currentNodeIndex);
            currentNodeIndex++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (currentNode == null)
        {
            getNextNode();
        }
        // Past the last node getNextNode has destroyed the enemy, which takes effect at frame end,
        // so the rest of Update is skipped.
        if(currentNode == null)
        {
            return;
        }

        //How far <speed> unit can travel this frame
        float travelDistance = speed * Time.deltaTime;

        Vector3 dir = currentNode.position - transform.localPosition; //direction the enemy has to go
        // When the node is within this frame's step, it is cleared without moving and the next
        // node is picked on the next frame.
        if (dir.magnitude <= travelDistance)
        {
            currentNode = null;
            return;
        }
        transform.Translate(dir.normalized * travelDistance, Space.World);

        Quaternion lookRotation = Quaternion.LookRotation(dir);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, 3f * Time.deltaTime);
    }
}
