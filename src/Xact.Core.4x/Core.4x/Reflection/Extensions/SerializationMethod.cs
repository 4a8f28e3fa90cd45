namespace XAct
{
    /// <summary>
    /// The method used to serialize a value to a string, and back.
    /// </summary>
    public enum SerializationMethod
    {
        Undefined,
        String,
        Xml,
        Json,
        Base64Binary
    }
}
