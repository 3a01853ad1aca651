/*
 * Holds a comment label and reports the height of its laid-out text.
 */
using UnityEngine;

public class VipCommentItem : MonoBehaviour {
    public UILabel commentLabel;

    void Start ()
     {
        
    }

    public void setComment(string s) 
    {
        if (s == null)
        {
            s = string.Empty;
        }
        if (null != commentLabel)
        { 
            commentLabel.text = s;
        }
    }

    public float height
    {
        get 
        {
            // Measured in the parent's space from widgets under commentLabel, so commentLabel must
            // be set.
            Vector3 extents = (NGUIMath.CalculateRelativeWidgetBounds(commentLabel.transform.parent, commentLabel.transform)).size;
            return extents.y;
        }
    }

}
