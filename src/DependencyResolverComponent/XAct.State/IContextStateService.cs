using System.Collections;

namespace XAct.State
{
    /// <summary>
    /// Contract for a service that keeps items for the current context
    /// (the current thread, or web request).
    /// </summary>
    public interface IContextStateService
    {
        /// <summary>
        /// Gets the items of the current context. A missing key reads <c>null</c>.
        /// </summary>
        IDictionary Items { get; }
    }
}
