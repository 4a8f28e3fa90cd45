namespace XAct
{
    using System;
    using XAct.Services;

    /// <summary>
    /// Extensions to <see cref="IDependencyResolver"/> exposing 
    /// nicer methods to register service bindings.
    /// </summary>
    public static class ServiceLocatorServiceExtensions
    {
        /// <summary>
        /// Registers a service binding (with lifetimetype <paramref name="serviceLifetimeType" /> )
        /// in the registered IoC Container.
        /// </summary>
        /// <typeparam name="TInterface">The type of the interface.</typeparam>
        /// <typeparam name="TInstance">The type of the instance.</typeparam>
        /// <param name="dependencyResolver">The dependency resolver.</param>
        /// <param name="serviceLifetimeType">Type of the service lifetime.</param>
        public static void RegisterServiceBindingInIoC<TInterface, TInstance>(
            this IDependencyResolver dependencyResolver,
            BindingLifetimeType serviceLifetimeType = BindingLifetimeType.Undefined)
            where TInstance : TInterface
        {
            // Undefined is the parameter default, so callers that omit the lifetime get the
            // library-wide default lifespan, never Undefined itself.
            if (serviceLifetimeType == BindingLifetimeType.Undefined)
            {
                serviceLifetimeType = Library.Settings.Bindings.DefaultServiceLifespan;
            }
            // The binding is described as Custom, mapping TInterface to TInstance; the where
            // constraint guarantees at compile time that TInstance is assignable to TInterface.
            dependencyResolver
                .RegisterServiceBindingInIoC(new BindingDescriptor(BindingType.Custom, typeof (TInterface), typeof (TInstance),
                                                                   serviceLifetimeType, null));
        }

        /// <summary>
        /// Registers a service binding using the passed in Service.
        /// </summary>
        /// <param name="dependencyResolver">The dependency resolver.</param>
        /// <param name="serviceRegistrationDescriptor">The service registration descriptor.</param>
        public static void RegisterServiceBindingInIoC(this IDependencyResolver dependencyResolver, IBindingDescriptor serviceRegistrationDescriptor)
        {
            // Registration goes through the delegate held in Library.Settings.IoC, so the
            // container receiving the binding is whichever one has been configured there.
            Library.Settings.IoC.RegisterBindingMethod(serviceRegistrationDescriptor);
        }

        /// <summary>
        /// Determines whether a service is registered with the specified parameters.
        /// </summary>
        /// <param name="dependencyResolver">The dependency resolver.</param>
        /// <param name="serviceInterfaceType">Type of the service interface.</param>
        /// <returns>
        ///   <c>true</c> if a service is registered with the specified parameters; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsServiceRegistered(this IDependencyResolver dependencyResolver, Type serviceInterfaceType)
        {
            // Only the interface type is supplied; null is passed for the second argument.
            return Library.Settings.IoC.IsBindingRegisteredMethod(serviceInterfaceType, null);
        }
    }
}
