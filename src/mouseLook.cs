/*
 * Turns the player body left and right and tilts this camera up and down from mouse motion, with
 * pitch clamped to plus or minus 90 degrees. It does nothing while the game is paused, and it adds
 * random recoil kicks on request.
 */
using UnityEngine;

public class mouseLook : MonoBehaviour
{
    public float mouseSensitivity = 100f;
    public Transform playerBody;

    /// <summary>
    /// Pitch in degrees, accumulated here so it can be clamped.
    /// </summary>
    float xRotation;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.instance.isPaused)
        {
            return;
        }

        // Dividing by 20 turns the default sensitivity of 100 into a factor of 5.
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity/20;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity/20;

        playerBody.Rotate(Vector3.up * mouseX);
        xRotation -= mouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
    }

    public void recoil(float recoilamount)
    {
        
        // Recoil only changes the stored pitch, so it shows at the next unpaused Update, where the
        // clamp also applies.
        xRotation -= recoilamount;

        // Integer Range excludes the upper bound, so direction is -1, 0 or 1, and 0 gives no
        // sideways kick.
        int direction = Random.Range(-1, 2);

        playerBody.Rotate(Vector3.up* recoilamount/2 * direction);
    }
}
