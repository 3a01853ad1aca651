/*
 * Moves a locally controlled role toward the destination stored on its ClientRole, and Instance
 * returns the controller whose Start ran most recently. OnEventMove sets a flat direction and a
 * speed, LateUpdate turns and moves the transform each frame, and OnEventMoveDone clears the
 * direction.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public ClientRole cr_;
    private static PlayerController instance_;
    private Vector3 moveDirection = Vector3.zero;
    public bool move;
    public Transform tf;
    private float mx;
    private float my;

    private Vector3 forward = Vector3.zero;

    RoleObject ro;

    public static PlayerController Instance
    {
        get { return instance_; }
    }

    void Start()
    {
        forward = transform.forward;
        instance_ = this;
        tf = transform;
        ro = RoleObject.GetRO(this.gameObject.GetInstanceID());
        cr_ = ro.cr;
    }
    
    public void OnEventMove(float currentMoveSpeed)
    {
        moveDirection.x = cr_.dest_x - this.tf.position.x;
        moveDirection.z = cr_.dest_z - this.tf.position.z;
        moveDirection.y = 0;
        // At the destination the difference is zero, so normalizing gives Vector3.zero and
        // LateUpdate leaves the role still with move false.
        moveDirection = moveDirection.normalized;
        forward = moveDirection.normalized;
        cr_.Speed = currentMoveSpeed;
    }

    public void OnEventMoveDone(float x, float z)
    {
        this.moveDirection = Vector3.zero;
    }

    void LateUpdate()
    {
        if (moveDirection != Vector3.zero)
        {
            var oldForward = this.tf.forward;
            if (oldForward != forward)
                this.tf.forward = Vector3.Lerp(this.tf.forward, forward, Time.deltaTime * 20);
            this.tf.position += moveDirection * Time.deltaTime * cr_.Speed;
            move = true;
        }
        else
        {
            move = false;
        }
    }
}
