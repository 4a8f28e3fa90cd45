/*
 * Fixes the generic reference-data base to integer keys for data contracts.
 */
using System.Runtime.Serialization;

namespace XAct.Messages
{
    [DataContract]
    public abstract class ReferenceDataBase : ReferenceDataBase<int>
    {

    }
}
