// Replaces the PList plug-in: an intrusive, circular, doubly linked list. A PList is itself the
// head node: an empty list's next and prev point back at it, so a walk from list.next stops when
// it comes back to the list. Nodes derive from PListNode and carry their own links.
public class PListNode
{
    public PListNode prev;
    public PListNode next;
}

public class PList : PListNode
{
    public PList()
    {
        prev = this;
        next = this;
    }

    /// <summary>Links node in at the front, right after the head. A null node has no links to set and is skipped.</summary>
    public void Add(PListNode node)
    {
        if (node == null) return;
        node.prev = this;
        node.next = next;
        next.prev = node;
        next = node;
    }

    /// <summary>Links node in at the end, right before the head. A null node is skipped.</summary>
    public void AddTail(PListNode node)
    {
        if (node == null) return;
        node.next = this;
        node.prev = prev;
        prev.next = node;
        prev = node;
    }

    /// <summary>Unlinks node from the list; its own links are cleared.</summary>
    public void Remove(PListNode node)
    {
        if (node.prev != null) node.prev.next = node.next;
        if (node.next != null) node.next.prev = node.prev;
        node.prev = null;
        node.next = null;
    }
}
