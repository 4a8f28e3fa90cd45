namespace XAct
{
    using System.Reflection;

    /// <summary>
    /// Extensions to the <see cref="MethodInfo"/> class.
    /// </summary>
    public static class MethodInfoExtensions
    {
        /// <summary>
        /// Determines whether the method is public.
        /// </summary>
        public static bool IsPublic(this MethodInfo methodInfo)
        {
            return methodInfo.IsPublic;
        }

        /// <summary>
        /// Determines whether the method is internal (visible to its assembly).
        /// </summary>
        public static bool IsInternal(this MethodInfo methodInfo)
        {
            return methodInfo.IsAssembly;
        }

        /// <summary>
        /// Determines whether the method is protected (visible to its family).
        /// </summary>
        public static bool IsProtected(this MethodInfo methodInfo)
        {
            return methodInfo.IsFamily;
        }

        /// <summary>
        /// Determines whether the method is private.
        /// </summary>
        public static bool IsPrivate(this MethodInfo methodInfo)
        {
            return methodInfo.IsPrivate;
        }

        /// <summary>
        /// Determines whether the method is abstract.
        /// </summary>
        public static bool IsAbstract(this MethodInfo methodInfo)
        {
            return methodInfo.IsAbstract;
        }
    }
}
