/*
 * Tag entity exposed as a data contract. It carries an id, a timestamp, a tenant id, an optional
 * category link, an enabled flag, an order, a title and creation details. The constructor runs the
 * distributed id step, and new instances start enabled.
 */
using System;
using System.Runtime.Serialization;
using XAct.Messages;

namespace XAct.Categorization
{
    [DataContract(Namespace = "http://vendor.example/contracts/lib/")]
    public class Tag : IHasXActLibEntity,
                                  IHasDistributedGuidIdAndTimestamp,
                                  IHasApplicationTennantId,
                                  IHasEnabled,
                                  IHasOrder,
                                  IHasTitle,
                                  IHasDateTimeCreatedBy
    {

        [DataMember]
        public virtual System.Guid Id { get; set; }

        [DataMember]
        public virtual byte[] Timestamp { get; set; }

        [DataMember]
        public virtual System.Guid ApplicationTennantId { get; set; }

        /// <summary>
        /// Nullable, so a tag can exist with no category. It sits alongside the Category navigation
        /// property.
        /// </summary>
        [DataMember]
        public virtual System.Guid? CategoryFK { get; set; }

        [DataMember]
        public virtual Categorization.TagCategory Category { get; set; }


        [DataMember]
        public virtual bool Enabled { get; set; }

        [DataMember]
        public virtual int Order { get; set; }

        [DataMember]
        public virtual string Title { get; set; }

        [DataMember]
        public virtual DateTime? CreatedOnUtc { get; set; }

        [DataMember]
        public virtual string CreatedBy { get; set; }



        /// <summary>
        /// Initializes a new instance of the <see cref="Tag"/> class.
        /// </summary>
        public Tag()
        {
            this.GenerateDistributedId();
            // A bool property otherwise defaults to false, so without this line every new tag
            // would start disabled.
            Enabled = true;
        }
    }
}
