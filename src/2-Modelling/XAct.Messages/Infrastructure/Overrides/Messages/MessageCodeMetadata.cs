/*
 * Describes where a message code's text comes from and how many arguments it takes, serialized as
 * a data contract through private fields so that the public properties stay read-only. One
 * constructor marks the entry as resolved through a resource filter and key; the other stores
 * literal text instead. Readers check UseResourceFilterAndKey to know which pair of values
 * applies.
 */
using System.Runtime.Serialization;
using XAct.Messages;

namespace XAct.Messages
{
    [DataContract]
    public class MessageCodeMetadata : IHasTextAndResourceFilterAndKeyReadOnly
    {
        /// <summary>
        /// Being a byte, the argument count cannot exceed 255.
        /// </summary>
        [DataMember(Name = "ArgumentCount")] private byte _argumentCount;
        /// <summary>
        /// Left out of the serialized output when false, so literal-text entries carry no flag.
        /// </summary>
        [DataMember(Name = "UseResourceFilterAndKey", IsRequired = false, EmitDefaultValue = false)] private bool _useResourceFilterAndKey;
        [DataMember(Name = "ResourceFilter", IsRequired = false, EmitDefaultValue = false)] private string _resourceFilter;
        [DataMember(Name = "ResourceKey", IsRequired =false, EmitDefaultValue = false)] private string _resourceKey;
        [DataMember(Name = "Text",IsRequired =false, EmitDefaultValue = false)] private string _text;

        public byte ArgumentCount
        {
            get{ return _argumentCount; }
        }

        public bool UseResourceFilterAndKey
        {
            get { return this._useResourceFilterAndKey; }
        }

        public string ResourceFilter
        {
            get { return this._resourceFilter; }
        }

        public string ResourceKey
        {
            get { return this._resourceKey; }
        }

        public string Text
        {
            get { return this._text; }
        }


        public MessageCodeMetadata(string resourceFilter, string resourceKey, byte argumentCount)
        {
            _useResourceFilterAndKey = true;
            _resourceFilter = resourceFilter;
            _resourceKey = resourceKey;
            _argumentCount = argumentCount;
        }

        public MessageCodeMetadata(string text, byte argumentCount)
        {
            _useResourceFilterAndKey= false;
            _text = text;
            _argumentCount = argumentCount;
        }


        public override string ToString()
        {
            // Shows only the resource filter, key and argument count, never Text, so text-based
            // entries are not told apart by their text here.
            return "[Resource:{0}/{1}, ArgCount:{2}]".FormatStringInvariantCulture(_resourceFilter, _resourceKey, _argumentCount);
        }
    }
}
