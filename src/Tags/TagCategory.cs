/*
 * Category entity for tags that adds a tenant id to its reference-data base type. The constructor
 * runs the distributed id step and sets the inherited Enabled flag to true, so new categories
 * start enabled.
 */
using System;
using System.Runtime.Serialization;
using XAct.Messages;

namespace XAct.Categorization
{
    [DataContract(Namespace = "http://vendor.example/contracts/lib/")]
    public class TagCategory : ReferenceDataGuidIdBase,
                               IHasDistributedGuidIdAndTimestamp,
                               IHasApplicationTennantId
    {

        [DataMember]
        public virtual System.Guid ApplicationTennantId { get; set; }





        /// <summary>
        /// Initializes a new instance of the <see cref="TagCategory"/> class.
        /// </summary>
        public TagCategory()
        {
            this.GenerateDistributedId();
            Enabled = true;
        }

    }
}
