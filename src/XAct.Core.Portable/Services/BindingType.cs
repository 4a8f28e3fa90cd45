namespace XAct.Services
{
    /// <summary>
    /// Where a service binding comes from.
    /// </summary>
    public enum BindingType
    {
        /// <summary>
        /// A binding registered by the caller.
        /// </summary>
        Custom
    }
}
