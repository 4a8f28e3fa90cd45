using System.Runtime.Serialization;

namespace XAct.Messages
{
    /// <summary>
    /// Base class for an item of reference data, identified by a <typeparamref name="TId"/>.
    /// </summary>
    [DataContract]
    public abstract class ReferenceDataBase<TId>
    {
        [DataMember]
        public virtual TId Id { get; set; }

        [DataMember]
        public virtual bool Enabled { get; set; }
    }
}
