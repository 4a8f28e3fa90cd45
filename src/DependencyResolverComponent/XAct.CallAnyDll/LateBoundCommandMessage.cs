using XAct.Commands;

namespace XAct
{
    /// <summary>
    /// A serializable command message that does all
    /// it's magic using reflection and considered
    /// late (ie runtime) bound. Allows for the serialization
    /// and transportation of what otherwise would be
    /// a deeply bound message.
    /// <para>
    /// What this means is that the XAct.Schedules service
    /// can use this command message to schedule any type of
    /// task (assuming the implementing app has defined one).
    /// </para>
    /// </summary>
    public class LateBoundCommandMessage : IHasLateBoundCommandMessage
    {
        /// <summary>
        /// AssemblyName goes to Assembly.Load, TypeFullName to GetType and MethodName to GetMethod,
        /// by name only. Parameters must match that method's signature in order.
        /// </summary>
        public string AssemblyName { get; set; }
        public string   TypeFullName { get; set; }
        public string   MethodName { get; set; }
        public object[] Parameters { get; set; }
    }
}
