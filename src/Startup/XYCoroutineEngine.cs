using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hidden object kept across scene loads that runs coroutines for code that is not a
/// MonoBehaviour, and works through a queue of commands, one per frame, so heavy work such as
/// building role models is spread over frames.
/// </summary>
public class XYCoroutineEngine : MonoBehaviour
{
    public interface IQueueCmd
    {
        void Execute();
    }

    private static XYCoroutineEngine instance_;
    private static readonly LinkedList<IQueueCmd> queue_ = new LinkedList<IQueueCmd>();

    /// <summary>
    /// Creates the engine object once; later calls keep the one there is.
    /// </summary>
    public static void Load()
    {
        if (instance_)
        {
            return;
        }
        GameObject go = new GameObject("XYCoroutineEngine");
        Object.DontDestroyOnLoad(go);
        instance_ = go.AddComponent<XYCoroutineEngine>();
    }

    public static Coroutine Execute(IEnumerator routine)
    {
        Load();
        return instance_.StartCoroutine(routine);
    }

    /// <summary>
    /// Queues a command for a later frame: at the back, or at the front when toBack is false.
    /// </summary>
    public static void AddQueueCmd(IQueueCmd cmd, bool toBack)
    {
        Load();
        if (toBack)
        {
            queue_.AddLast(cmd);
        }
        else
        {
            queue_.AddFirst(cmd);
        }
    }

    void Update()
    {
        if (queue_.Count == 0)
        {
            return;
        }
        IQueueCmd cmd = queue_.First.Value;
        queue_.RemoveFirst();
        cmd.Execute();
    }

    void OnDestroy()
    {
        if (instance_ == this)
        {
            instance_ = null;
        }
    }
}
