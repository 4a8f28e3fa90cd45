using System;

namespace XAct.Reflection
{
    /// <summary>
    /// Wraps a <see cref="System.Type"/> in a node of a type hierarchy tree.
    /// </summary>
    public class NodeTypeWrapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeTypeWrapper"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public NodeTypeWrapper(Type type)
        {
            Type = type;
            Display = true;
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// Gets or sets whether the node is displayed (false where the type is already shown elsewhere in the tree).
        /// </summary>
        public bool Display { get; set; }
    }
}
