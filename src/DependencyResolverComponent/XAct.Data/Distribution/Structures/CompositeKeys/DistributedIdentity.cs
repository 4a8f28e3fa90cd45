namespace XAct.Data
{
    /// <summary>
    /// A POCO entity class that implements the
    /// <see cref="IHasDistributedIdentities"/> abstraction.
    /// </summary>
    public class DistributedIdentity : IHasDistributedIdentities, IHasMachineId, IHasId<int>
    {
        /// <summary>
        /// Both values are set freely; nothing here checks either one.
        /// </summary>
        public string MachineId { get; set; }

        public int Id { get; set; }



    }
}
