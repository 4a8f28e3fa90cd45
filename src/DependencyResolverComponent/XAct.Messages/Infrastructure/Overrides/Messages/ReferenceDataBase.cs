using System.Runtime.Serialization;
using XAct.Data.Distribution.Implementations;
using XAct.Data.Distribution.Implementations.Serialization;

namespace XAct.Messages
{
    [DataContract]
    public abstract class ReferenceDataBase : ReferenceDataBase<int>
    {

    }
}
