using System;

namespace XAct.Services
{
    /// <summary>
    /// Contract for the description of a service binding to register in the IoC container.
    /// </summary>
    public interface IBindingDescriptor
    {
        Type InterfaceType { get; }

        Type ImplementationType { get; }

        BindingLifetimeType BindingLifetimeType { get; }

        string Tag { get; }
    }
}
