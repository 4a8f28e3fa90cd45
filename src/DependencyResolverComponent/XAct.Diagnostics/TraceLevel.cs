namespace XAct.Diagnostics
{
    /// <summary>
    /// The level of a trace message.
    /// </summary>
    public enum TraceLevel
    {
        Off,
        Error,
        Warning,
        Info,
        Verbose
    }
}
