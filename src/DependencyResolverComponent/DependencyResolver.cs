using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity;
using Unity.Lifetime;
using XAct.Services;

namespace XAct
{
    /// <summary>
    /// The resolver that gives the library's services, over one Unity container.
    /// <para>
    /// On first use of <see cref="Current"/>, every class of this library that carries a
    /// <see cref="DefaultBindingImplementationAttribute"/> is registered (per interface,
    /// the highest <see cref="Priority"/> wins), and <see cref="Library.Settings.IoC"/>'s
    /// methods are pointed at the same container.
    /// </para>
    /// </summary>
    public class DependencyResolver : IDependencyResolver
    {
        private static readonly Lazy<DependencyResolver> _current = new Lazy<DependencyResolver>(CreateCurrent);

        private readonly IUnityContainer _container = new UnityContainer();

        /// <summary>
        /// Gets the library's resolver.
        /// </summary>
        public static IDependencyResolver Current
        {
            get { return _current.Value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyResolver"/> class,
        /// registering the default bindings that the given types carry.
        /// </summary>
        /// <param name="types">The types to look for <see cref="DefaultBindingImplementationAttribute"/>s on.</param>
        internal DependencyResolver(IEnumerable<Type> types)
        {
            var defaultBindings = types
                .SelectMany(t => t.GetCustomAttributes<DefaultBindingImplementationAttribute>(false)
                                  .Select(a => new {ImplementationType = t, Attribute = a}))
                .GroupBy(x => x.Attribute.InterfaceType)
                .Select(g => g.OrderByDescending(x => x.Attribute.Priority).First());

            foreach (var binding in defaultBindings)
            {
                Register(binding.Attribute.InterfaceType, binding.ImplementationType, binding.Attribute.BindingLifetimeType, null);
            }
        }

        private static DependencyResolver CreateCurrent()
        {
            var resolver = new DependencyResolver(typeof(DependencyResolver).Assembly.GetTypes());

            Library.Settings.IoC.RegisterBindingMethod =
                d => resolver.Register(d.InterfaceType, d.ImplementationType, d.BindingLifetimeType, d.Tag);
            Library.Settings.IoC.IsBindingRegisteredMethod = resolver._container.IsRegistered;

            return resolver;
        }

        /// <summary>
        /// Gets an instance of the given type.
        /// </summary>
        public object GetInstance(Type type, bool throwOnErrorIfNotFound)
        {
            try
            {
                return _container.Resolve(type);
            }
            catch (ResolutionFailedException)
            {
                if (throwOnErrorIfNotFound)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets an instance of <typeparamref name="T"/>.
        /// </summary>
        public T GetInstance<T>(bool throwOnErrorIfNotFound)
        {
            return (T) (GetInstance(typeof (T), throwOnErrorIfNotFound) ?? default(T));
        }

        private void Register(Type interfaceType, Type implementationType, BindingLifetimeType bindingLifetimeType, string tag)
        {
            if (bindingLifetimeType == BindingLifetimeType.Undefined)
            {
                bindingLifetimeType = Library.Settings.Bindings.DefaultServiceLifespan;
            }

            switch (bindingLifetimeType)
            {
                case BindingLifetimeType.SingletonScope:
                    //One instance per class, whatever the number of interfaces it is bound under:
                    if (!_container.IsRegistered(implementationType))
                    {
                        _container.RegisterSingleton(implementationType);
                    }
                    _container.RegisterFactory(interfaceType, tag, c => c.Resolve(implementationType));
                    break;
                case BindingLifetimeType.SingletonPerWebRequestScope:
                    _container.RegisterType(interfaceType, implementationType, tag, new PerThreadLifetimeManager());
                    break;
                default:
                    _container.RegisterType(interfaceType, implementationType, tag, new TransientLifetimeManager());
                    break;
            }
        }
    }
}
