namespace XAct
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Extensions to the <see cref="MemberInfo"/> class.
    /// </summary>
    public static class MemberInfoExtensions
    {
        /// <summary>
        /// Determines whether the member carries an attribute of the given type.
        /// </summary>
        /// <param name="memberInfo">The member.</param>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <param name="inherit">if set to <c>true</c>, attributes inherited from the member's ancestors count.</param>
        public static bool HasAttribute(this MemberInfo memberInfo, Type attributeType, bool inherit)
        {
            return Attribute.IsDefined(memberInfo, attributeType, inherit);
        }
    }
}
