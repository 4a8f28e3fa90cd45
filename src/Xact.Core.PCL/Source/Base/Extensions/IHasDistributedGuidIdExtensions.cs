namespace XAct
{
    using System;

    /// <summary>
    /// Extensions to entities with a distributed Guid identifier.
    /// </summary>
    public static class IHasDistributedGuidIdExtensions
    {
        /// <summary>
        /// Gives the entity a new Guid identifier.
        /// </summary>
        public static void GenerateDistributedId(this IHasDistributedGuidId entity)
        {
            entity.Id = Guid.NewGuid();
        }
    }
}
