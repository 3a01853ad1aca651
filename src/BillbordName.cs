/*
 * Holds its object's world rotation at 30 degrees about x, resetting it every frame so parent
 * rotation does not turn the attached name label.
 */
using UnityEngine;
using ProtoBuf;

public class BillbordName:MonoBehaviour
{
	public UILabel Name;

    private Transform tf;
    private Vector3 rotate = new Vector3(30, 0, 0);

    void Start()
    {
        tf = transform;
        tf.eulerAngles = rotate;
    }

    void Update()
    {
        tf.eulerAngles = rotate;
    }
}
