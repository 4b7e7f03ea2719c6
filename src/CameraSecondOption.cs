/*
 * Follows a target with smoothing. Each physics step the object moves toward the target's position
 * plus offset and turns toward the target. The temp transform serves as a scratch copy for
 * computing the look-at rotation. setCamAngle rewrites offset for the camera angle selected in
 * Constants.
 */
using UnityEngine;

public class CameraSecondOption : MonoBehaviour
{
    public Vector3 offset;
    public Transform target;
    public float speed;

    public Transform temp;
    
	void Start () 
    {
	}

   public void setCamAngle()
    {
        // Each call transforms the current offset again, so effects compound. For BACKWARD,
        // (2,3,5) becomes (-2,3,5) and then (2,3,5) on a second call. For RIGHT_LEFT, (2,3,5)
        // becomes (5,3,-2).
        if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.DEFAULT || Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.FORWARD)
        {
            offset = offset;
        }
        else if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.BACKWARD)
        {
            offset =  new Vector3(-offset.x, offset.y, offset.z);
        }
        else if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.LEFT_RIGHT)
        {
            offset = new Vector3(offset.z, offset.y, offset.x);
        }
        else if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.RIGHT_LEFT)
        {
            offset = new Vector3(offset.z, offset.y, -offset.x);
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, deltaTime is the fixed step, and Lerp covers that fraction of the
        // remaining distance. Speed 5 with a 0.02 step closes 10% per step; a product of 1 or more
        // snaps straight to the goal.
        transform.position = Vector3.Lerp(transform.position  , target.position + offset, Time.deltaTime * speed);
        // Placing temp at the new position lets LookAt give the rotation this object would need,
        // which it then eases toward instead of snapping.
        temp.transform.position = transform.position;

        temp.LookAt(target);
        transform.rotation = Quaternion.Lerp(transform.rotation, temp.rotation, Time.deltaTime * speed);

    }
}
