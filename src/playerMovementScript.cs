/*
 * Moves the player's CharacterController from axis input each frame and applies its own gravity
 * and jumping through velocity. A box check under groundCheckObject decides grounding and ignores
 * the Player layer. The same Update also toggles running, passes Escape to PauseMenu and reloads
 * the scene when the player falls below -25.
 */
using UnityEngine;

public class playerMovementScript : MonoBehaviour
{
    public static playerMovementScript instance;
    public CharacterController controller;
    public float speed = 12f;
    float walkSpeed;
    /// <summary>
    /// Both speeds are captured from speed in Start, with running at double walking; speed then
    /// switches between them.
    /// </summary>
    float runSpeed;

    public float gravity = -9.81f;
    public float jumpHeight = 3f;

    public bool isGrounded = true;
    public float groundCheckSize = 0.3f;
    [HideInInspector]
    public Vector3 velocity;
    
    [HideInInspector]
    public float xValue;
    [HideInInspector]
    public float zValue;

    GameManager gm;

    public GameObject groundCheckObject;
    int layerMask;

    private void Awake()
    {
        if(instance != null)
        {
            Debug.LogError("More than 1 playerMovementScript in scene!");
            return;
        }

        instance = this;
    }

    void Start()
    {
        gm = FindObjectOfType<GameManager>();
        walkSpeed = speed;
        runSpeed = speed * 2f;
        // A mask of every layer except Player, so the ground check doesn't hit the player's own
        // collider.
        layerMask = ~LayerMask.GetMask("Player");
    }

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckBox(groundCheckObject.transform.position, new Vector3(groundCheckSize, 0.1f, groundCheckSize), Quaternion.identity, layerMask);

        if (isGrounded && velocity.y < 0)
        {
            // A small negative value rather than 0 keeps the controller pressed onto the ground
            // while grounded.
            velocity.y = -2f;
        }

        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        xValue = x;
        zValue = z;

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.deltaTime);

        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            // This is v = sqrt(2gh) with gravity scaled by 5 as below; the defaults give sqrt(3 ×
            // 2 × 9.81 × 5), about 17.2.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity * 5);
        }

        // Gravity acts five times stronger than the field value, matching the jump formula, so a
        // jump still peaks at jumpHeight: 294.3 / (2 × 49.05) = 3.
        velocity.y += gravity * Time.deltaTime * 5;

        controller.Move(velocity * Time.deltaTime);

        // Running starts only on the frame Shift goes down while S isn't held; pressing S later
        // doesn't cancel it, and releasing Shift restores walking.
        if (Input.GetKeyDown(KeyCode.LeftShift) && !Input.GetKey(KeyCode.S))
        {
            speed = runSpeed;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            speed = walkSpeed;
        }

        //Pause stuff
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            PauseMenu.instance.OnPressEscape();
        }

        if(transform.position.y < -25f)
        {
            // Falling below -25 restarts the scene.
            gm.ReloadScene();
        }
    }
}
