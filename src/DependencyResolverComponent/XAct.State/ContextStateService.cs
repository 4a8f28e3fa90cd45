using System.Collections;
using System.Threading;
using XAct.Services;

namespace XAct.State
{
    /// <summary>
    /// A service that keeps items per thread.
    /// </summary>
    [DefaultBindingImplementation(typeof(IContextStateService), BindingLifetimeType.SingletonScope)]
    public class ContextStateService : IContextStateService
    {
        private readonly ThreadLocal<IDictionary> _items = new ThreadLocal<IDictionary>(() => new Hashtable());

        /// <summary>
        /// Gets the items of the current thread. A missing key reads <c>null</c>.
        /// </summary>
        public IDictionary Items
        {
            get { return _items.Value; }
        }
    }
}
