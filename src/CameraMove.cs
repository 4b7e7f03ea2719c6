/*
 * Pans the object with the arrow keys at camera_velocity units per second. Left and right move it
 * diagonally across the x/z plane in opposite senses, and up and down move it vertically. The
 * position is kept in cached floats that are read once in Start and written back on each move.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Because the cached copy is written back on every key press, any change made to
    /// transform.position by something else after Start is overwritten on the next press.
    /// </summary>
    float posX;
    float posZ;
    float posY;

    int camera_velocity = 10;

    // Use this for initialization
    void Start()
    {
        posX = transform.position.x;
        posY = transform.position.y;
        posZ = transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        //Left
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Left lowers x and raises z by the same amount. At 60 fps each frame moves 10/60 ≈
            // 0.167 along each axis, about 0.236 diagonally.
            posX = posX - camera_velocity * Time.deltaTime;
            posZ = posZ + camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

        //Right
        if (Input.GetKey(KeyCode.RightArrow))
        {
            posX = posX + camera_velocity * Time.deltaTime;
            posZ = posZ - camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

        //Up
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Vertical moves change only y, so holding Up with Left or Right combines both moves
            // in one frame.
            posY = posY + camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

        //Down
        if (Input.GetKey(KeyCode.DownArrow))
        {
            posY = posY - camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

        
    }
}
