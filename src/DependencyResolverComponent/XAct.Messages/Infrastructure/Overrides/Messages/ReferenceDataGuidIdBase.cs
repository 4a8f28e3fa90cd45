using System;
using System.Runtime.Serialization;

namespace XAct.Messages
{
    /// <summary>
    /// Base class for an item of reference data, identified by a Guid, with a concurrency timestamp.
    /// </summary>
    [DataContract]
    public abstract class ReferenceDataGuidIdBase : ReferenceDataBase<Guid>
    {
        [DataMember]
        public virtual byte[] Timestamp { get; set; }
    }
}
