namespace XAct.Properties
{
    /// <summary>
    /// The library's texts.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The message for an item that is not of the expected type: {0} is the item's type, {1} the expected type.
        /// </summary>
        public const string ErrMsgItemIsNotOfRightType = "The item is of type {0}, not of the expected type {1}.";
    }
}
