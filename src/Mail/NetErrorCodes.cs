namespace Net
{
    /// <summary>
    /// The server's quest error texts by the names the network part uses; each is the text id of
    /// the same name in ErrorCodes.
    /// </summary>
    internal static class ErrorCodes
    {
        public static int TASK_NOW_NOT_ACCEPT_TASK { get { return global::ErrorCodes.TASK_NOW_NOT_ACCEPT_TASK; } }
        public static int TASK_NOTEXISTS { get { return global::ErrorCodes.TASK_NOTEXISTS; } }
        public static int TASK_ACCEPT_LEVEL { get { return global::ErrorCodes.TASK_ACCEPT_LEVEL; } }
        public static int TASK_OUT_TIME_FAILED { get { return global::ErrorCodes.TASK_OUT_TIME_FAILED; } }
        public static int TASK_ALL_TASK_CLEAR { get { return global::ErrorCodes.TASK_ALL_TASK_CLEAR; } }
        public static int TASK_THE_TASK_CLEARED { get { return global::ErrorCodes.TASK_THE_TASK_CLEARED; } }
        public static int TASK_SET_COMPLETED_BY_BEFORE { get { return global::ErrorCodes.TASK_SET_COMPLETED_BY_BEFORE; } }
    }
}
