namespace XAct.Services
{
    /// <summary>
    /// How long an instance that a service binding gives lives.
    /// </summary>
    public enum BindingLifetimeType
    {
        /// <summary>
        /// Not set: <c>XAct.Library.Settings.Bindings.DefaultServiceLifespan</c> is used.
        /// </summary>
        Undefined,

        /// <summary>
        /// A new instance each time.
        /// </summary>
        TransientScope,

        /// <summary>
        /// One instance for the life of the container.
        /// </summary>
        SingletonScope,

        /// <summary>
        /// One instance per web request (per thread).
        /// </summary>
        SingletonPerWebRequestScope
    }
}
