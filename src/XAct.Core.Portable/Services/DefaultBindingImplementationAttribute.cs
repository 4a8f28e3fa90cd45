using System;

namespace XAct.Services
{
    /// <summary>
    /// Declares that the class it is put on serves <see cref="InterfaceType"/>:
    /// <c>DependencyResolver.Current</c> registers it on first use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DefaultBindingImplementationAttribute : Attribute
    {
        public Type InterfaceType { get; private set; }

        public BindingLifetimeType BindingLifetimeType { get; private set; }

        public Priority Priority { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultBindingImplementationAttribute"/> class.
        /// </summary>
        /// <param name="interfaceType">The interface the class serves.</param>
        /// <param name="bindingLifetimeType">How long an instance lives.</param>
        /// <param name="priority">The priority, where several classes serve one interface.</param>
        public DefaultBindingImplementationAttribute(Type interfaceType, BindingLifetimeType bindingLifetimeType = BindingLifetimeType.Undefined, Priority priority = Priority.Normal)
        {
            InterfaceType = interfaceType;
            BindingLifetimeType = bindingLifetimeType;
            Priority = priority;
        }
    }
}
