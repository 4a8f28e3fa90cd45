/*
 * Attribute that tags classes, methods, interfaces, properties or fields with authorization
 * settings: an enabled flag, a name, an exclusion flag and a roles string. Each property is a
 * plain field-backed get/set with no validation, and none of these values are interpreted here.
 */
using System;
namespace XAct.Security
{
    /// <summary>
    /// AllowMultiple lets several instances sit on one target, and Inherited lets derived types and
    /// overriding members see them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public class AuthorizationByAOPAttribute : Attribute, IHasEnabled, IHasEnabledReadOnly, IHasName, IHasNameReadOnly, IHasExcluded
    {
        private bool _enabled;
        private string _name;
        private bool _excluded;
        private string _roles;
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public bool Excluded
        {
            get
            {
                return _excluded;
            }
            set
            {
                _excluded = value;
            }
        }
        public string Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                _roles = value;
            }
        }
        /// <summary>
        /// Enabled starts true, so an applied attribute is on unless Enabled = false is given;
        /// Excluded starts false and Name and Roles start null.
        /// </summary>
        public AuthorizationByAOPAttribute()
        {
            this.Enabled = true;
        }
    }
}
