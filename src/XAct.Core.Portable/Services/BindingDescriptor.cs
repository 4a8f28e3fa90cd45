using System;

namespace XAct.Services
{
    /// <summary>
    /// The description of a service binding to register in the IoC container.
    /// </summary>
    public class BindingDescriptor : IBindingDescriptor
    {
        public BindingType BindingType { get; private set; }

        public Type InterfaceType { get; private set; }

        public Type ImplementationType { get; private set; }

        public BindingLifetimeType BindingLifetimeType { get; private set; }

        public string Tag { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingDescriptor"/> class.
        /// </summary>
        /// <param name="bindingType">Where the binding comes from.</param>
        /// <param name="interfaceType">The interface the binding serves.</param>
        /// <param name="implementationType">The class that serves it.</param>
        /// <param name="bindingLifetimeType">How long an instance lives.</param>
        /// <param name="tag">The optional name of the binding.</param>
        public BindingDescriptor(BindingType bindingType, Type interfaceType, Type implementationType, BindingLifetimeType bindingLifetimeType, string tag)
        {
            BindingType = bindingType;
            InterfaceType = interfaceType;
            ImplementationType = implementationType;
            BindingLifetimeType = bindingLifetimeType;
            Tag = tag;
        }
    }
}
