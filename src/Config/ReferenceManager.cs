using System;
using System.Collections.Generic;

/// <summary>
/// Holds the rows of one config table, by ID. Load reads the table {TableName}.txt from the data
/// folder through ResourceUtilReader; each row fills itself with its own LoadReference, then
/// LoadConfig. A row whose LoadReference throws stops the load with the row's error.
/// </summary>
public abstract class ReferenceManager<T> where T : PropDefine, new()
{
    protected readonly Dictionary<int, T> refs_ = new Dictionary<int, T>();
    protected readonly List<T> list_ = new List<T>();

    public abstract string TableName { get; }

    protected abstract int GetID(T reference);

    public int Count
    {
        get { return list_.Count; }
    }

    public virtual void Load(string path)
    {
        refs_.Clear();
        list_.Clear();
        ResourceUtilReader reader = new ResourceUtilReader(path, TableName);
        while (reader.Read())
        {
            T reference = new T();
            reference.LoadReference(reader);
            if (!reference.LoadConfig())
                continue;
            refs_[GetID(reference)] = reference;
            list_.Add(reference);
            OnLoaded(reference);
        }
    }

    /// <summary>
    /// Called for each row after it is stored.
    /// </summary>
    protected virtual void OnLoaded(T reference)
    {
    }

    /// <summary>
    /// Null when no row has this ID.
    /// </summary>
    public T GetReference(int id)
    {
        T reference;
        refs_.TryGetValue(id, out reference);
        return reference;
    }

    /// <summary>
    /// Every row in table order.
    /// </summary>
    public void ForEach(Action<T> action)
    {
        foreach (T reference in list_)
            action(reference);
    }

    /// <summary>
    /// Visits the rows in table order until the predicate answers true.
    /// </summary>
    public void Find(Predicate<T> predicate)
    {
        foreach (T reference in list_)
        {
            if (predicate(reference))
                return;
        }
    }
}
