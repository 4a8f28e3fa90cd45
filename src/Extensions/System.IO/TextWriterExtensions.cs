namespace XAct
{
    using System.IO;

    /// <summary>
    /// Convenience extensions for writing code.
    /// </summary>
    public static class TextWriterExtensions
    {

        /// <summary>
        /// Serializes the specified object to a simple XML object.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="objectToSerialize">The object to serialize.</param>
        public static void Serialize(this TextWriter writer, object objectToSerialize)
        {
            // The serializer is built from the runtime type, not the declared one. A null object
            // throws at GetType.
            var xs = new System.Xml.Serialization.XmlSerializer(objectToSerialize.GetType());
            xs.Serialize(writer, objectToSerialize);
        }
    }
}
