using UnityEngine;

public class PropGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;

    // Maximum children per line or column, depending on the arrangement
    public int maxPerLine = 0;

    // Width or height of the child items depending on the arrangement
    public float cellWidth = 200f;
	public float cellHeight = 200f;
	
	// Whether the children will be repositioned automatically
	public bool repositionNow = false;
	public BoxCollider backGroundBoxCollider;
	private float startX = 0;
	private float startY = 0;
	void Start()
	{
		Debug.Log("PropGrid startX="+startX+",startY="+startY);
	}
    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>
    /// Only the vertical arrangement positions children. The horizontal branch walks the children
    /// without moving them.
    /// </summary>
    public void Reposition()
    {
		float x = 0f;
		float y = 0f;
		int index = 0;
		if (arrangement == Arrangement.Horizontal)
		{
			for (int i = 0; i < transform.childCount; ++i)
			{
				Transform t = transform.GetChild(i);
				if (t.gameObject.activeInHierarchy == false)
				{
					continue;
				}
			}
		}
		else
		{
			for (int i = 0; i < transform.childCount; ++i)
			{
				Transform t = transform.GetChild(i);
				if (t.name == "bg" || (t.gameObject.activeInHierarchy == false))
				{
					continue;
				}
				// With maxPerLine greater than 0, children fill columns top to bottom. With 3 per
				// line, index 4 goes to column 1, row 1.
				if (maxPerLine > 0)
				{
					x = index / maxPerLine * cellWidth;
					y = index % maxPerLine * cellHeight;
				}
				else
				{
					// Without a line limit, each child steps one cellHeight further along,
					// beginning at one cell rather than zero.
					y = y + cellHeight;
				}
				t.transform.localPosition = new Vector3(startX+x, startY-y, t.localPosition.z);
				index++;
			}
			
			if (backGroundBoxCollider)
			{
				Vector3 collSize = backGroundBoxCollider.size;
				// Without a line limit the children stand in one column, one cell wide.
				collSize.x = (maxPerLine > 0 ? (float)index * cellWidth / maxPerLine : 0f) + cellWidth;
				Vector3 collCenter = backGroundBoxCollider.center;
				collCenter.x = collSize.x / 2f;
				backGroundBoxCollider.size = collSize;
				backGroundBoxCollider.center = collCenter;
			};
		}
    }
}
