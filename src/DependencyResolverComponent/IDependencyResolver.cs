using System;

namespace XAct
{
    /// <summary>
    /// Contract for the resolver that gives the library's services.
    /// </summary>
    public interface IDependencyResolver
    {
        /// <summary>
        /// Gets an instance of the given type.
        /// </summary>
        /// <param name="type">The type (generally an interface) to resolve.</param>
        /// <param name="throwOnErrorIfNotFound">if set to <c>true</c>, throws when the type can't be resolved; else gives <c>null</c>.</param>
        object GetInstance(Type type, bool throwOnErrorIfNotFound);

        /// <summary>
        /// Gets an instance of <typeparamref name="T"/>.
        /// </summary>
        /// <param name="throwOnErrorIfNotFound">if set to <c>true</c>, throws when the type can't be resolved; else gives the default.</param>
        T GetInstance<T>(bool throwOnErrorIfNotFound);
    }
}
