namespace XAct.Services
{
    /// <summary>
    /// The priority of a binding: where several classes serve one interface, the highest wins.
    /// </summary>
    public enum Priority
    {
        VeryLow,
        Low,
        Normal,
        High,
        VeryHigh
    }
}
