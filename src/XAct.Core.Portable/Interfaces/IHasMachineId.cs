namespace XAct
{
    /// <summary>
    /// Contract for an entity that records the machine it was created on.
    /// </summary>
    public interface IHasMachineId
    {
        string MachineId { get; set; }
    }
}
