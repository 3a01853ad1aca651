/// <summary>
/// Holds one shared, lazily created record of the last drop: the dragged item's type and index and
/// the surface's type and index. Each drop overwrites the same instance.
/// </summary>
public class NDragDropItemInfo
{
    public NDragDropItemType drapItemType;
    public int drapItemIndex;
    public NDragDropItemType dropItemType;
    public int dropItemIndex;

    private static NDragDropItemInfo _dragDropItemInfo;

    public static NDragDropItemInfo GetInstance()
    {
        if (_dragDropItemInfo == null)
        {
            _dragDropItemInfo = new NDragDropItemInfo();
        }
        return _dragDropItemInfo;
    }
}
