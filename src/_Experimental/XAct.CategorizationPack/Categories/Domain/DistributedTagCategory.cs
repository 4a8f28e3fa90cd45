/*
 * Serializable tag category record keyed by Guid, with a row timestamp, tenant id, enabled flag,
 * sort order and title; DistributedTag refers to it by id and navigation property.
 */
using System;
using System.Runtime.Serialization;

namespace XAct.Categorization
{
    [DataContract(Namespace = "http://vendor.example/contracts/")]
    public class DistributedTagCategory : IHasDistributedGuidIdAndTimestamp, IHasDistributedGuidId, IHasApplicationTennantId, IHasTitle, IHasEnabled, IHasOrder
    {
        /// <summary>
        /// A plain DataMember already emits default values, so Guid.Empty is serialized here just
        /// as the explicit setting does on tags.
        /// </summary>
        [DataMember]
        public Guid ApplicationTennantId { get; set; }

        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public virtual byte[] Timestamp { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public int Order { get; set; }

        [DataMember]
        public string Title { get; set; }
    }
}
