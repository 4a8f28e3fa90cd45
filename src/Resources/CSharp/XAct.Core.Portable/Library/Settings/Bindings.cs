using XAct.Services;

namespace XAct.Library.Settings
{
    /// <summary>
    /// Settings for service bindings.
    /// </summary>
    public static class Bindings
    {
        /// <summary>
        /// Gets or sets the lifetime of a binding whose lifetime is <see cref="BindingLifetimeType.Undefined"/>.
        /// </summary>
        public static BindingLifetimeType DefaultServiceLifespan { get; set; } = BindingLifetimeType.TransientScope;
    }
}
