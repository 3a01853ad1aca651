// Replaces NGUI 2.x SpringPanel: eases a draggable panel to a target position over a few frames,
// moving its clip rectangle the opposite way, then disables itself.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    UIPanel mPanel;
    Transform mTrans;

    void Update()
    {
        if (mTrans == null) mTrans = transform;
        if (mPanel == null) mPanel = GetComponent<UIPanel>();

        Vector3 before = mTrans.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
        if ((after - target).magnitude < 0.01f)
        {
            after = target;
            enabled = false;
        }
        mTrans.localPosition = after;

        if (mPanel != null)
        {
            Vector3 offset = after - before;
            Vector4 cr = mPanel.clipRange;
            cr.x -= offset.x;
            cr.y -= offset.y;
            mPanel.clipRange = cr;
        }
    }

    /// <summary>Starts (or retargets) the spring on go.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}
