/*
 * Adds extra downward movement to a CharacterController each frame, so falls are faster and jumps
 * cut short when Space is released.
 */
using UnityEngine;

public class BetterJump : MonoBehaviour
{
    CharacterController moveScript;

    public float fallMultiplier = 2.5f;
    public float lowJumpMultiplier = 2f;

    private void Awake()
    {
        moveScript = GetComponent<CharacterController>();
    }

    void Update()
    {
        // With fallMultiplier 2.5 and gravity -9.81, a falling controller is moved down an extra
        // 1.5 × 9.81 ≈ 14.7 units per second, on top of its own movement.
        if (moveScript.velocity.y < 0)
        {
            //Stronger gravity
            moveScript.Move(Vector3.up * Physics.gravity.y * (fallMultiplier - 1) * Time.deltaTime);

        }
        else if (moveScript.velocity.y > 0 && !Input.GetKey(KeyCode.Space))
        {
            //Stronger gravity for short jumps
            moveScript.Move(Vector3.up * Physics.gravity.y * (lowJumpMultiplier - 1) * Time.deltaTime);
        }
    }
}
