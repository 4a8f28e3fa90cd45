using System;
using XAct.Services;

namespace XAct.Library.Settings
{
    /// <summary>
    /// The methods through which the library reaches the IoC container.
    /// <para>
    /// <c>DependencyResolver.Current</c> points them at its container on first use.
    /// </para>
    /// </summary>
    public static class IoC
    {
        /// <summary>
        /// Gets or sets the method that registers a binding in the container.
        /// </summary>
        public static Action<IBindingDescriptor> RegisterBindingMethod { get; set; }

        /// <summary>
        /// Gets or sets the method that tells whether an interface (with an optional tag) is registered.
        /// </summary>
        public static Func<Type, string, bool> IsBindingRegisteredMethod { get; set; }
    }
}
