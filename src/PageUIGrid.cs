/*
 * Lays out child transforms in a paged grid of maxPerRow by maxPerCol cells and records the page
 * count and total size. In Horizontal mode pages sit side by side; in Vertical mode rows run
 * downward without paging. Children come from the transform hierarchy or, when useChildList is
 * set, from a list filled by AddChild. Inactive children and any named "bg" are skipped. Layout
 * runs in Start and again on the first Update after repositionNow is set, and an assigned
 * background BoxCollider is resized to cover the laid-out area.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Start and Update also run in the editor, so the layout is applied while editing the scene.
/// </summary>
[ExecuteInEditMode]
public class PageUIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;

    // Maximum children per line or column, depending on the arrangement
    public int maxPerRow = 4;
	public int maxPerCol = 4;

    // Width or height of the child items depending on the arrangement
    public float cellWidth = 200f;
	public float cellHeight = 200f;
    // Whether the children will be repositioned automatically
    public bool repositionNow = false;
    public BoxCollider backGroundBoxCollider;

    public int totalPage {get{return _totalPage;}}
    public int pageWidth {get{return _pageWidth;}}
    public int pageHeight {get{return _pageHeight;}}
    public int totalWidth {get{return _totalWidth;}}
    public int totalHeight {get{return _totalHeight;}}
    public int countPerPage {get{return _countPerPage;}}
    
    /// <summary>
    /// Cached results of the last Reposition, ListTotalPage or PageByIndex call, exposed read-only
    /// above.
    /// </summary>
    private int  _totalPage;
    private int _pageWidth;
    private int _pageHeight;
    private int _totalWidth;
    private int _totalHeight;
    private int _countPerPage;

    private float startX = 0f;
	private float startY = 0f;
    // Whether the initial sorting operation has been performed.
    private bool mStarted = false;

    public bool useChildList;
    private List<Transform> childList = new List<Transform>();
    

    void Start()
    {
        mStarted = true;
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        // If we haven't started yet, don't bother
        if (!mStarted)
        {
            // Calls made before Start are deferred: the flag makes the first Update after Start
            // lay out again.
            repositionNow = true;
            return;
        }

        // maxPerRow and maxPerCol must be positive, because their product is used as a divisor
        // below.
        _countPerPage = maxPerRow * maxPerCol;
        _pageWidth = (int)cellWidth * maxPerRow;
        _pageHeight = (int)cellHeight * maxPerCol;
        
        float x = 0f;
        float y = 0f;
        int index = 0;

        // Loop through the managed children
        int childCount = 0;
        if (useChildList)
        {
            childCount = childList.Count;
        }
        else
        {
            childCount = transform.childCount;
        }
        
        for (int i = 0; i < childCount; ++i)
        {
            // The page and the cell slot both come from index, which counts only placed
            // children.
            int curPage = index / _countPerPage;
            // Each page starts one page width further right. For example, maxPerRow 4, maxPerCol 4
            // and cellWidth 200 give 16 cells per page, so index 17 falls on page 1 with an offset
            // of 800.
            int penulftX = (maxPerRow * (int)cellWidth) * curPage;

            Transform t;
            if (useChildList)
            {
                t = childList[i];
            }
            else
            {
                t = transform.GetChild(i);
            }
            
            if (t.name == "bg" || (t.gameObject.activeInHierarchy == false))
            {
                continue;
            }
            if (arrangement == Arrangement.Horizontal)
            {
                // Continuing the example, index 17 gets x = 800 + (17 % 4) * 200 = 1000 and y =
                // (17 % 16) / 4 * 200 = 0, the top row of page 1. The row index is an integer
                // division done before scaling.
                x = penulftX + (index % maxPerRow) * cellWidth;
                y = (index % (_countPerPage))/ maxPerRow * cellHeight;
            }
            else
            {
                x = (index % (maxPerRow)) * cellWidth;
                // The vertical arrangement ignores pages and keeps adding rows downward, so
                // maxPerCol affects only the page count here.
                y = index / maxPerRow * cellHeight;
            }
            // Y is subtracted so rows grow downward from the start point, and the child's own z is
            // kept.
            t.transform.localPosition = new Vector3(startX+x, startY-y, t.localPosition.z);
            index = index + 1;
        }
        // Rounded-up page count of the placed children: 17 children at 16 per page give 2 pages,
        // and none give 0.
        _totalPage = index / _countPerPage;
        if ((index % _countPerPage) > 0)
        {
            _totalPage += 1;
        }
        
        if (arrangement == Arrangement.Horizontal)
        {
            _totalWidth = _pageWidth * _totalPage;
            _totalHeight = _pageHeight;
        }
        else
        {
            _totalWidth = _pageWidth;
            _totalHeight = _pageHeight * _totalPage;
        }
        if (backGroundBoxCollider)
        {
            Vector3 collSize = backGroundBoxCollider.size;
            Vector3 collCenter = backGroundBoxCollider.center;
            
            collSize.x = (float)_totalWidth;
            collSize.y = (float)_totalHeight;

            // The centre sits at half the size with a negative y, so the collider spans from the
            // grid origin rightward and downward.
            collCenter.x = collSize.x / 2f;
            collCenter.y = -collSize.y / 2f;
            backGroundBoxCollider.size = collSize;
            backGroundBoxCollider.center = collCenter;
        };
    }

    public void AddChild(Transform tran)
    {
        childList.Add(tran);
    }

    public void ChildListClear()
    {
        childList.Clear();
    }

    public int ListTotalPage()
    {
         // Unlike Reposition, this counts every listed transform, active or not, and overwrites
         // the cached page values.
         _countPerPage = maxPerRow * maxPerCol;
         _totalPage = childList.Count / _countPerPage;
         if ((childList.Count % _countPerPage) > 0)
         {
             _totalPage += 1;
         }

        return _totalPage;
    }

    public int PageByIndex(int index)
    {
        _countPerPage = maxPerRow * maxPerCol;
        // Zero-based page of a slot index: index 16 at 16 per page gives page 1, and index 15
        // gives page 0.
        int cur_pageIndex = index / _countPerPage;
        return cur_pageIndex;
    }
}
