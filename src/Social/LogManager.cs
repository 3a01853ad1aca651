using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One message of the engine's log, as the log window lists it.
/// </summary>
public class LogRecord
{
    public LogType type;
    public string logTime;
    public string log;
    public string stack;
}

/// <summary>
/// Keeps the engine's last log messages for the log window (oldest first; the oldest is dropped
/// past MAX_RECORDS). Start hooks it to the engine's log.
/// </summary>
public static class LogManager
{
    public const int MAX_RECORDS = 500;

    static readonly List<LogRecord> records_ = new List<LogRecord>();
    static readonly object lock_ = new object();

    /// <summary>From now on, each message of the engine's log is kept.</summary>
    public static void Start()
    {
        Application.RegisterLogCallback(Add);
    }

    /// <summary>Keeps one message (the engine's log callback).</summary>
    public static void Add(string condition, string stackTrace, LogType type)
    {
        LogRecord r = new LogRecord();
        r.type = type;
        r.logTime = DateTime.Now.ToString("HH:mm:ss");
        r.log = condition;
        r.stack = stackTrace;
        lock (lock_)
        {
            records_.Add(r);
            if (records_.Count > MAX_RECORDS)
                records_.RemoveAt(0);
        }
    }

    /// <summary>The kept messages, oldest first (a copy: new messages may arrive meanwhile).</summary>
    public static IEnumerable<LogRecord> GetEnumerator()
    {
        lock (lock_)
        {
            return records_.ToArray();
        }
    }

    public static int Count
    {
        get { lock (lock_) { return records_.Count; } }
    }

    public static void Clear()
    {
        lock (lock_)
        {
            records_.Clear();
        }
    }
}
