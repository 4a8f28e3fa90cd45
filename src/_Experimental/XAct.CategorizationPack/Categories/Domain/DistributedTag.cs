/*
 * Serializable tag record keyed by Guid, with a row timestamp, tenant id, enabled flag, sort
 * order, title and creation details, linked to its category both through a foreign-key Guid and a
 * navigation property.
 */
using System;
using System.Runtime.Serialization;

namespace XAct.Categorization
{
    [DataContract(Namespace = "http://vendor.example/contracts/")]
    public class DistributedTag : IHasDistributedGuidIdAndTimestamp, IHasDistributedGuidId, IHasApplicationTennantId, IHasEnabled, IHasOrder, IHasTitle, IHasDateTimeCreatedBy, IHasDateTimeCreatedOnUtc
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public virtual byte[] Timestamp { get; set; }

        /// <summary>
        /// EmitDefaultValue set to true writes Guid.Empty as well, so an unset tenant or category
        /// id is still serialized explicitly.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public Guid ApplicationTennantId { get; set; }

        [DataMember(EmitDefaultValue = true)]
        public Guid CategoryFK { get; set; }
        [DataMember(EmitDefaultValue = true)]
        public DistributedTagCategory Category { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public int Order { get; set; }

        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Nullable, so an unknown creation time stays distinct from DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
    }
}
