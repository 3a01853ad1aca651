using System.Collections;

/// <summary>
/// One stage of the loading screen. AsyncLevelLoader runs Execute to its end, polls IsDone each
/// frame, shows Progress and Tips, then moves on to Next; a null Next ends the chain. A stage owns
/// the part of the bar from offset to offset + proportion.
/// </summary>
public class AsyncDataLoader
{
    protected float offset;
    protected float proportion;

    /// <summary>
    /// Steps done out of total_step; the default Progress and IsDone are read from these.
    /// </summary>
    protected int step;
    protected int total_step;

    /// <summary>
    /// Text shown as a prompt over the loading screen; empty shows nothing.
    /// </summary>
    protected string tips = string.Empty;

    public AsyncDataLoader(float offset, float proportion)
    {
        this.offset = offset;
        this.proportion = proportion;
        step = 0;
        total_step = 0;
    }

    public virtual IEnumerator Execute()
    {
        yield break;
    }

    /// <summary>
    /// offset + step / total_step * proportion; with no steps the whole part is done.
    /// </summary>
    public virtual float Progress
    {
        get
        {
            if (total_step <= 0)
            {
                return offset + proportion;
            }
            return offset + (float)step / total_step * proportion;
        }
    }

    public virtual bool IsDone
    {
        get { return step >= total_step; }
    }

    public virtual AsyncDataLoader Next
    {
        get { return null; }
    }

    public string Tips
    {
        get { return tips; }
    }
}
