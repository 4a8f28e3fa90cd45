using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;
using XAct;
using XAct.Collections;
using XAct.Reflection;
using XAct.Services;

namespace XAct
{
    /// <summary>
    /// 	Extension Methods to allow for short hand Type Reflection.
    /// <para>
    /// Reflection can be so verbose - these extension methods help speed things along.
    /// </para>
    /// </summary>
    /// <internal>
    /// Use sparingly...if at all possible. These clutter up intellisense
    /// and if abused can also be dangerous.
    /// </internal>
    public static class TypeExtensions
    {
        private static IConversionService ConversionService
        {
            get { return DependencyResolver.Current.GetInstance<IConversionService>(true); }
        }

        /// <summary>
        /// Ensures all public methods are marked Virtual.
        /// <para>
        /// Used as part of a check to ensure code not messed up when public methods are doubled when 
        /// inheriting from NotifyChanged (overriden ToString() method of parent had form 'virtual' and 'override'
        /// ...but it is debatable...maybe dumb check)
        /// </para>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool EnsureAllPublicMethodsAreMarkedVirtual(this Type type)
        {
            // The runtime marks sealed overrides, and interface members implemented without
            // "virtual", as both virtual and final. Any such public method makes this return
            // false; if there are none it returns true.
            var list = type.GetMethods().Where(mi => mi.IsPublic==true && mi.IsVirtual== true && mi.IsFinal == true).ToArray();
            return (list.Length <= 0);
        }



        /// <summary>
        /// Determines if a type implements the 'IEnumerable' interface.
        /// </summary>
        /// <internal>
        /// Yeah...there are some edge cases here...(not magnitudes, directions, symbols, and strings).
        /// </internal>
        /// <returns>
        /// True if the type is enumerable
        /// </returns>
        public static bool IsEnumerable([NotNull] this Type entityType)
        {
            // Only the non-generic interface is tested. A string counts as enumerable, as do
            // arrays and every generic collection.
            return typeof(System.Collections.IEnumerable).IsAssignableFrom(entityType);
        }


        /// <summary>
        /// Gets the Underlying Type for a Nullable type.
        /// <para>
        /// If a valuetype is nullable, the nullability is stored as 
        /// an attribute, and not as part of the type.
        /// If you want the nullability stripped, call this method
        /// </para>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Type GetTypeWithoutNullability([NotNull] this Type type)
        {
            // Returns null rather than the type itself when the type is not Nullable<T>. For
            // example, int? gives int and int gives null. Callers that always want a type back use
            // "?? type", as IsNumeric does.
            return type.IsNullable() ? Nullable.GetUnderlyingType(type) : null; 
        }
      

        /// <summary>
        /// Instantiate a new instance of the type.
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <param name="type">The type.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public static TObject Create<TObject>(this Type type, [NotNull] params object[] args)
        {
            // This branch is taken only when a null array is passed explicitly. A call with no
            // extra arguments passes an empty array, which also selects the parameterless
            // constructor below.
            if (args == null)
            {
                return (TObject)Activator.CreateInstance(type);
            }

            return (TObject)Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// Validates that assignee can be assigned to providedType, throwing an exception if not.
        /// </summary>
        /// <param name="providedType"></param>
        /// <param name="assignee"></param>
        /// <exception cref="ArgumentNullException">
        /// Throws when providedType or assignee is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Throws when the types are not assignable.
        /// </exception>
        [DebuggerStepThrough] 
        public static void AssignableFrom(this Type assignee, Type providedType)
        {
            assignee.ValidateIsNotDefault("assignee");
            providedType.ValidateIsNotDefault("providedType");

            // The assignee must be providedType itself, derive from it, or implement it. For
            // example, string passes against object, but object fails against string.
            if (!providedType.IsAssignableFrom(assignee))
            {
                throw new ArgumentException(("Type not assignable: {0} ".FormatStringExceptionCulture(assignee)));
            }
        }


        /// <summary>
        /// Determines whether the specified type is unitialized (i.e. a reference type is null, or a value type is equal to its default value).
        /// </summary>
        /// <param name="argument">The argument to check against an uninitialized state.</param>
        public static bool IsUnitialized(this object argument)
        {
            // a reference type is uninitialized if it is null
            if (argument == null)
            {
                return true;
            }

            // get the type of the argument in question
            var argType = argument.GetType();

            // if the type is not a value type we can skip the remaining work
            if (!argType.IsValueType)
            {
                // Among reference types, only null and the empty string count as uninitialized.
                // Any other instance, even an empty collection, is initialized.
                return  (argument is string) && (((string)argument).Length == 0);
            }

            // create a new instance of the argument type. the new instance will be initialized to its default value
            var defaultValue = Activator.CreateInstance(argType);

            // compare the uninitialized default value with the argument that was passed in
            return defaultValue.Equals(argument);
        }

 

        /// <summary>
        ///     Is the type a number?
        /// </summary>
        /// <param name="type"> The type. </param>
        /// <returns> </returns>
        public static bool IsNumeric(this Type type)
        {
            // Nullable is stripped so that int? is judged the same way as int.
            var wrappedType = type.GetTypeWithoutNullability() ?? type;

            // Byte is absent from the list as well as SByte, so both return false, as do enums.
            return !((wrappedType != typeof (Int16)) &&
                     (wrappedType != typeof (Int32)) &&
                     (wrappedType != typeof (Int64)) &&

                     //SByte is not recognized as Numeric for Xaml.
                     (wrappedType != typeof (UInt16)) &&
                     (wrappedType != typeof (UInt32)) &&
                     (wrappedType != typeof (UInt64)) &&

                     (wrappedType != typeof (Decimal)) &&
                     (wrappedType != typeof (Single)) &&
                     (wrappedType != typeof (Double))
                    );
        }



        #region GetProperties, GetMethods with BindingFlags


        /// <summary>
        ///     Gets the properties.
        /// </summary>
        /// <param name="thisEntityType">Type of the this entity.</param>
        /// <param name="bindingFlags">The binding flags.</param>
        /// <returns></returns>
        public static IEnumerable<PropertyInfo> GetProperties2(this Type thisEntityType,
                                                               BindingFlags bindingFlags =
                                                                   BindingFlags.DeclaredOnly |
                                                                   BindingFlags.Instance | BindingFlags.NonPublic |
                                                                   BindingFlags.Public)
        {
            // With the default flags, only instance properties declared on this type itself are
            // returned, public and non-public alike. Inherited and static members are left out
            // unless other flags are passed.
            return thisEntityType.GetProperties(bindingFlags);
        }


        /// <summary>
        ///     Gets the methods.
        /// </summary>
        /// <param name="thisEntityType">Type of the this entity.</param>
        /// <param name="bindingFlags">The binding flags.</param>
        /// <returns></returns>
        public static IEnumerable<MethodInfo> GetMethods2(this Type thisEntityType,
                                                          BindingFlags bindingFlags =
                                                              BindingFlags.DeclaredOnly |
                                                              BindingFlags.Instance | BindingFlags.NonPublic |
                                                              BindingFlags.Public)
        {
            // The default flags match GetProperties2: only instance methods declared on this type,
            // of any visibility.
            return thisEntityType.GetMethods(bindingFlags);
        }




        #endregion


        /// <summary>
        ///     Gets the properties with attribute.
        /// </summary>
        /// <param name="thisEntityType">Type of the this entity.</param>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <returns></returns>
        public static IEnumerable<PropertyInfo> GetPropertiesWithAttribute(this Type thisEntityType, Type attributeType)
        {
            // GetProperties() without flags returns public properties only, so non-public
            // properties are never tested for the attribute.
            return thisEntityType.GetProperties().Where(propertyInfo => propertyInfo.HasAttribute(attributeType, true));
        }


        /// <summary>
        /// Gets the Static Value of a Property referenced in th 
        /// <see cref="CoreEnvironmentSettings"/>.
        /// <para>
        /// This method is require to pass on to the project .ConfigurationSetting a <see cref="IConfigurationPropertyValue"/>
        /// who needs to get its info from the Platform.CoreSettings, without having to do Service Location.
        /// 
        /// NOTE:
        /// 
        /// Method is VERY specific to a format mentioned in the
        /// comments on <see cref="CoreEnvironmentSettings"/>.
        /// </para>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fullPropertyName">Full name of the full name of the property (preceded by an optional XPath group, to make parsing easier).</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public static bool GetReferencedPropertyValue<T>(string fullPropertyName, out T result)
        {
            if (string.IsNullOrEmpty(fullPropertyName))
            {
                result = default(T);
                return false;
            }

            


            //We need from this:
            //"some { UIModelConstants, [RenderModel.Core]XAct.UI.ViewModels.UIModelConstants }"
            //These
            // - a string property called 'SomeStringProperty'
            // - a Type "XAct.UI.ViewModels.UIModelConstants, [RenderModel.Core]"


            //The type name will be everything but the type name, minus the closing brace.
            Match match = Regex.Match(fullPropertyName, @"\s*([^\s{]+)\s*{\s*([^}]+)\s*}\s*$");

            // Text without a trailing "{...}" group is treated as a miss, not an error.
            if (!match.Success)
            {
                result = default(T);
                return false;
            }



            // The pattern is anchored only at the end, so leading text is skipped and group 1 is
            // the last token directly before the brace. For "prefix Name { Ns.Holder, Asm }",
            // group 1 is "Name" and group 2 is "Ns.Holder, Asm " including the trailing space,
            // because [^}]+ takes everything up to the brace.
            string propertyOrFieldName = match.Groups[1].Value;
            string providerTypeString = match.Groups[2].Value;


            // With throwOnError off, an unknown or unloadable name yields null and the method
            // returns false. A name without an assembly part is looked up only in the calling
            // assembly and mscorlib.
            Type providerType = Type.GetType(providerTypeString, throwOnError: false);
            if (providerType == null)
            {
                result = default(T);
                return false;
            }


            // A property is tried before a field of the same name. Both lookups are static, public
            // and case-insensitive, so "name" finds "Name".
            PropertyInfo prop = providerType.GetProperty(propertyOrFieldName, BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public);
            if (prop != null && prop.CanRead)
            {
                // The cast is unguarded: a value of another type throws instead of returning
                // false.
                result = (T)prop.GetValue(null, null);
                return true;
            }


            FieldInfo field = providerType.GetField(propertyOrFieldName, BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public);
            if (field != null)
            {
                result = (T)field.GetValue(null);
                return true;
            }
            result = default(T);
            return false;

        }


        /// <summary>
        /// Determines whether the specified type is derived from the specified parent class.
        /// </summary>
        /// <param name="childSubClassType">The base type.</param>
        /// <param name="parentBaseClass">The parent class.</param>
        /// <returns>
        /// 	<c>true</c> if [is sub class of] [the specified parent class]; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public static bool IsSubClassOfEx(this Type childSubClassType, [NotNull] Type parentBaseClass)
        {
            // Unlike Type.IsSubclassOf, this also returns true when both types are the same, and
            // when parentBaseClass is an interface the child implements.
            return parentBaseClass.IsAssignableFrom(childSubClassType);
        }




        /// <summary>
        ///     Gets the default value of the <see cref="Type" />
        /// </summary>
        /// <remarks>
        ///     how can we get the default value of a runtime type (i.e. the value that default(T) would yield
        ///     if writing code). For value types like DateTime or Enums a sensible default value is often passed
        ///     in one way or another. However, you can't call default(Xxx) because you don't know the type at
        ///     compile-time
        /// </remarks>
        /// <param name="type">The type.</param>
        /// <returns>the value of the default.</returns>
        public static object GetDefault([NotNull] this Type type)
        {
            // WE implement the default initialization rules that all value types have.
            return type.IsValueType
                       ? Activator.CreateInstance(type)
                       : null;
        }


        /// <summary>
        /// Is the Type a Nullable Type?
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsNullable([NotNull] this Type type)
        {
            // Only forms of Nullable<> match. Plain value types and all reference types return
            // false.
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }


        /// <summary>
        /// Is the <see cref="Type"/> Static?
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static bool IsStatic([NotNull] this Type type)
        {
            // GetConstructors() lists public instance constructors only. A C# static class is
            // emitted as abstract and sealed and has none of those, so a static constructor does
            // not prevent a match.
            ConstructorInfo[] constructors = type.GetConstructors();
            return (type.IsAbstract && type.IsSealed && constructors.Length == 0);
        }



        /// <summary>
        /// Gets the first defined attribute of the type, and return a strongly typed version.
        /// </summary>
        /// <typeparam name="TAttribute">The type of attribute to look for.</typeparam>
        /// <param name="type">The type.</param>
        /// <param name="inherit">if set to <c>true</c> [inherit].</param>
        /// <returns>
        /// An instance of the <see cref="Attribute"/>first found (null if none found).
        /// </returns>
        public static TAttribute GetFirstAttribute<TAttribute>([NotNull] this Type type, bool inherit = true)
            where TAttribute : Attribute
        {

            Type attributeType = typeof(TAttribute);

            // With inherit set to true, attributes on base classes are included. Interfaces are
            // never searched.
            object[] attributes = type.GetCustomAttributes(attributeType, inherit);

            if (attributes.Length == 0)
            {
                return null;
            }

            // The first element is whatever the runtime lists first; nothing here orders multiple
            // matches.
            return attributes[0] as TAttribute;
        }

        /// <summary>
        /// Fullnames have a nasty habit of outputting in a string for a generic Type as "Type[[x,y,z...]]"
        /// when what you really want is <code>Type<x,y,z,...></code>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string FullNameHack([NotNull] this Type type)
        {
            // This stays null for a generic parameter, which has no FullName.
            string s = type.FullName;
            if (type.IsGenericType)
            {
                // A closed type's FullName embeds assembly-qualified arguments in brackets, so the
                // name is taken from the definition and cut at the arity marker.
                // Dictionary<string,int> becomes
                // "System.Collections.Generic.Dictionary<System.String,System.Int32>". An open
                // List<> becomes "System.Collections.Generic.List<>", because its parameter's name
                // comes back null.
                s = type.GetGenericTypeDefinition().FullName.Split('`')[0];
                s += "<" + string.Join(",", type.GetGenericArguments().Select(t => t.FullNameHack())) + ">";
            }
            return s;
        }


        /// <summary>
        /// Determines whether the specified type is anonymous.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        /// 	<c>true</c> if the specified type is anonymous; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsAnonymous([NotNull] this Type type)
        {
            // Both tests are needed. Closures, iterators and other compiler-generated types also
            // carry the attribute, but only anonymous types get a name containing "AnonymousType"
            // from the C# compiler.
            bool isCompilerGenerated = type.GetCustomAttributes(typeof(CompilerGeneratedAttribute), false).Count() > 0;
            bool hasAnonymousTypeName = type.FullName.Contains("AnonymousType");
            return isCompilerGenerated && hasAnonymousTypeName;

        }

        

        /// <summary>
        /// Generic version of TryParse
        /// </summary>
        /// <typeparam name="T">The Type to parse string to.</typeparam>
        /// <param name="stringVal">The string val.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>T</returns>
        public static T TryParse<T>(this string stringVal, T defaultValue)
        {
            // Value types cannot be derived from, so each check matches only that exact T.
            // DateTime?, object and similar types fall through to defaultValue. Parsing uses the
            // current culture.
            if (typeof(DateTime).IsAssignableFrom(typeof(T)))
            {
                DateTime outVal;
                return DateTime.TryParse(stringVal, out outVal) ? (T)(object)outVal : defaultValue;
            }

            if (typeof(double).IsAssignableFrom(typeof(T)))
            {
                double outVal;
                return double.TryParse(stringVal, out outVal) ? (T)(object)outVal : defaultValue;
            }
            if (typeof(int).IsAssignableFrom(typeof(T)))
            {
                int outVal;
                return int.TryParse(stringVal, out outVal) ? (T)(object)outVal : defaultValue;
            }
            if (typeof(string).IsAssignableFrom(typeof(T)))
            {
                // Null or empty input returns the default; any other string is returned unchanged.
                return !String.IsNullOrEmpty(stringVal) ? (T)(object)stringVal : defaultValue;
            }
            // Any other T is not parsed at all.
            return defaultValue;
        }

        /// <summary>
        /// Tries to parse the string as a valid decimal.
        /// </summary>
        /// <param name="decimalString">The string.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static decimal? TryParseAsdecimal([CanBeNull] this string decimalString,
                                                 decimal? defaultValue = default(decimal?))
        {
            decimal result;
            // Null input, or text that fails under the current culture's number format, gives
            // defaultValue, which is null unless one is supplied.
            return decimal.TryParse(decimalString, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Tries to parse the string as a valid int.
        /// </summary>
        /// <param name="intString">The string.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static int? TryParseAsInt([CanBeNull] this string intString, int? defaultValue = default(int?))
        {
            int result;
            // Out-of-range text such as "99999999999" fails like malformed text and yields
            // defaultValue.
            return int.TryParse(intString, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Tries to parse the string as a valid DateTime.
        /// </summary>
        /// <param name="dateTimeString">The string.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static DateTime? TryParseAsDateTime([CanBeNull] this string dateTimeString,
                                                   DateTime? defaultValue = default(DateTime?))
        {
            DateTime result;
            // Parsing uses the current culture, so the same day/month text can give different
            // results on machines with different settings.
            return DateTime.TryParse(dateTimeString, out result) ? result : defaultValue;
        }


        /// <summary>
        /// Determines whether the instance is equal to it's default value. 
        /// <para>
        /// Use this if you don't know what you are testing against.
        /// </para>
        /// </summary>
        /// <param name="type">The type to test if its value is equal to the Type's default value.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is instance of type default] [the specified instance]; otherwise, <c>false</c>.
        /// </returns>
        /// <internal>
        /// <para>
        /// var isDefault = IsDefault(typeof(MyClass), null);
        /// </para>
        /// </internal>
        public static bool IsDefault(this Type type, object value)
        {
            if (type.IsValueType)
            {
                // The boxed default is compared by value: typeof(int) with 0 gives true, and with
                // null gives false.
                object truevalue = Activator.CreateInstance(type);
                return (truevalue.Equals(value));
            }
            // A reference type counts as default only when the value is null. An empty string is
            // not default here, unlike in IsUnitialized.
            return (value == null);
        }

        /// <summary>
        /// Gets the parent types (Histrical base Types and Implemented Interfaces).
        /// <para>
        /// Usefel when going through the subnodes/fields/properties/methods of a TreeNode, 
        /// when looking for Attributes  etc. 
        /// </para>
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="sort">if set to <c>true</c> [sort].</param>
        /// <returns></returns>
        [NotNull]
        [DebuggerStepThrough]
        public static IEnumerable<Type> GetParentTypes([NotNull] this Type type, bool sort = false)
        {
            // Base classes are listed nearest first, up to object, followed by every interface the
            // type implements, including those gained through base classes or other interfaces.
            // Interfaces and object have no BaseType, so they yield an empty list even when an
            // interface extends others.
            var list = new List<Type>();
            // Is there any base type?
            if ((type != null) && (type.BaseType != null))
            {
                // Get base types
                for(Type parentType = type.BaseType; parentType != null; parentType = parentType.BaseType)
                    list.Add(parentType);


                // Add interfaces we directly inherit.
                list.AddRange(type.GetInterfaces());
            }
            return sort ? list.TopologicalSort(x => x.GetParentTypes(), false) : list;
        }




        /// <summary>
        /// Gets the custom attribute on the given type.
        /// </summary>
        /// <typeparam name="TAttribute"></typeparam>
        /// <param name="type"/>
        /// <param name="inherit"></param>
        /// <returns>
        /// </returns>
        public static TAttribute GetCustomAttribute<TAttribute>([NotNull] this Type type, bool inherit=true)
            where TAttribute : class
        {
            return (GetCustomAttribute(type, typeof(TAttribute), inherit) as TAttribute);
        }

        /// <summary>
        /// Gets the custom attribute on the given type.
        /// </summary>
        /// <param name="type"/>
        /// <param name="attributeType"/>
        /// <param name="inherit"></param>
        /// <returns>
        /// </returns>
        public static Attribute GetCustomAttribute([NotNull] this Type type, [NotNull] Type attributeType, bool inherit = true)
        {
            var result = type.GetCustomAttributes(attributeType, inherit) as Attribute[];

            // A null cast result and an empty array both mean not found.
            if ((result == null) || (result.Length == 0))
            { return null; }

            return result.First();

        }


        /// <summary>
        /// Gets the specified attribute with recursive logic.
        /// </summary>
        /// <typeparam name="TAttribute"></typeparam>
        /// <param name="type"/>
        /// <param name="recurse">if set to <c>true</c> [recurse].</param>
        public static TAttribute GetAttributeRecursively<TAttribute>([NotNull] this Type type, bool recurse = true)
            where TAttribute : Attribute
        {
            TAttribute attribute = type.GetCustomAttribute<TAttribute>();
            // The lookup above has already searched base classes, since the generic overload
            // defaults inherit to true.
            if ((!recurse) || (attribute != null))
            {
                return attribute;
            }

            // The walk covers what that search misses: interfaces, and attributes declared with
            // Inherited = false that sit directly on a base class. Base classes are visited before
            // interfaces, nearest first.
            foreach(Type parentType in type.GetParentTypes())
            {
                attribute = parentType.GetCustomAttribute<TAttribute>();
                if (attribute != null)
                {
                    return attribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the attributes that were Attributed onto the Type using the <see cref="TAttribute"/> type.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the T attribute.</typeparam>
        /// <param name="type">The type.</param>
        /// <param name="recurse">if set to <c>true</c> [inherit].</param>
        /// <returns></returns>
        public static TAttribute[] GetAttributesRecursively<TAttribute>([NotNull] this Type type, bool recurse = true)
            where TAttribute : Attribute
        {
            TAttribute[] attributes = type.GetCustomAttributes(typeof(TAttribute), true) as TAttribute[];
            
            // With recurse off, the array may come back empty. With recurse on, a search that
            // finds nothing ends in null instead.
            if ((!recurse) || ((attributes != null) && attributes.Length>0))
            {
                return attributes;
            }

            foreach(Type parentType in type.GetParentTypes())
            {
                // The first parent holding any match wins; matches on later parents are not merged
                // in.
                attributes = parentType.GetCustomAttributes(typeof (TAttribute), true) as TAttribute[];
                if ((attributes != null) && (attributes.Length > 0))
                {
                    return attributes;
                }
            }
            return null;
        }


        /// <summary>
        ///     Finds the sub classes of named type.
        /// </summary>
        /// <param name="baseType">Parent type (e.g. Activity)</param>
        /// <param name="assembly">Assembly to search in.</param>
        /// <returns>
        ///     IEnumerable of all children of that type in that assembly.
        /// </returns>
        public static IEnumerable<Type> FindSubClassesOf([NotNull] this Type baseType, Assembly assembly = null)
        {
            if (assembly == null)
            {
                // When no assembly is given, only the base type's own assembly is searched.
                assembly = baseType.Assembly;
            }

            // IsSubclassOf excludes baseType itself and never matches through interfaces. GetTypes
            // runs at once and throws ReflectionTypeLoadException if some type cannot load, while
            // the filter itself runs lazily.
            return assembly.GetTypes().Where(t => t.IsSubclassOf(baseType));
        }

        /// <summary>
        /// Activates an instance of the type, using the current
        /// Dependency Resolver.
        /// <para>
        /// Note that to use this, the referenced assembly containing this
        /// object must already have been registered with the AssemblyResolver.
        /// </para>
        /// </summary>
        /// <typeparam name="T">The type of object to activate.</typeparam>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        public static T ActivateEx<T>([NotNull] this Type t) where T : class
        {
            try
            {
                // A resolver failure and an instance that is not a T both come back as null, so
                // the two cases cannot be told apart.
                return DependencyResolver.Current.GetInstance(t, true) as T;
            }
            catch
            {
                return null;
            }
        }




        /// <summary>
        /// Extension method to return all interfaces (with or without inheritence).
        /// 
        /// </summary>
        /// <param name="type"></param>
        /// <param name="includeInherited">If true, returns all interfaces. If false only direct.</param>
        /// <returns></returns>
        public static IEnumerable<Type> GetInterfaces([NotNull] this Type type, bool includeInherited)
        {
            // Only interfaces that the base class also implements are removed. For class B : A,
            // IFoo, where A implements IBar and IFoo extends IBaz, the result is IFoo and IBaz.
            return (includeInherited || type.BaseType == null)
                             ? type.GetInterfaces()
                             : type.GetInterfaces().Except(type.BaseType.GetInterfaces());
        }

     

        /// <summary>
        /// Determines whether the specified type's property has the default string.
        /// Used when determining whether to set it or not.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is not default string] [the specified type]; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public static bool IsNotDefaultString([NotNull] this Type type, [NotNull] string propertyName, string value)
        {
            type.ValidateIsNotDefault("type");

            // Validate parameters.
            if (propertyName.IsNullOrEmpty())
            {
                throw new ArgumentNullException("propertyName");
            }

            // No value? Ignore it.
            if (string.IsNullOrEmpty(value))
            {
                // This return comes before the property lookup, so an unknown property name goes
                // unnoticed when value is empty.
                return false;
            }

            // Get the named property.
            PropertyInfo info = type.GetProperty(propertyName);
            info.ValidateIsNotDefault("named property not found:'{0}'".FormatStringCurrentUICulture(propertyName));

            // Get any DefaultValue attribute.
            var values = (DefaultValueAttribute[]) info.GetCustomAttributes(typeof (DefaultValueAttribute), true);

            if ((values == null) || (values.Length == 0))
            {
                // A property without a DefaultValueAttribute is treated as an error, not as having
                // no default.
                throw new ArgumentNullException("No DefaultProperty attributes found for '{0}'".
                                                    FormatStringCurrentUICulture(propertyName));
            }

            // Is it empty?
            var defaultValue = (string) values[0].Value;
            // The attribute's value must be a string for the cast above to succeed. The comparison
            // is ordinal and case-insensitive, so "Red" against a default of "red" gives false.
            return (string.Compare(value, defaultValue, StringComparison.OrdinalIgnoreCase) != 0);
        }

        /// <summary>
        /// Serializes the <paramref name="objectToSerialize"/> into the <paramref name="streamToSerializeInto"/>
        /// according to the <paramref name="type"/>.
        /// <para>
        /// Note it is assumed the <paramref name="objectToSerialize"/> derived from 
        /// a parent containing the attributes.
        /// </para>
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="objectToSerialize">The object to serialize.</param>
        /// <param name="streamToSerializeInto">The stream to serialize into.</param>
        public static void ToDataContractStream([NotNull] this Type type, object objectToSerialize,
                                                [NotNull] Stream streamToSerializeInto)
        {
            // The contract comes from type, not from the object's runtime type.
            // DataContractSerializer rejects a derived instance that is not declared as a known
            // type.
            var serializer = new DataContractSerializer(type);
            serializer.WriteObject(streamToSerializeInto, objectToSerialize);
        }


        /// <summary>
        /// Serializes the <paramref name="objectToSerialize"/> into a DataContract string.
        /// <para>
        /// Note it is assumed the <paramref name="objectToSerialize"/> derived from 
        /// a parent containing the attributes.
        /// </para>
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="objectToSerialize">The object to serialize.</param>
        /// <returns></returns>
        public static string ToDataContractString([NotNull] this Type type, object objectToSerialize)
        {
            using(MemoryStream stream = new MemoryStream())
            {
                type.ToDataContractStream(objectToSerialize, stream);
                // The stream is rewound so reading starts at the beginning of what was just
                // written.
                stream.Position = 0;
                // open the stream and read it's content
                return stream.ReadToEnd();
                
            }
        }

        /// <summary>
        /// Tests the effects of passing a <paramref name="type"/>
        /// to a WCF serializer, through a MemoryStream and back into a copy.
        /// <para>
        /// When the output <c>objectResult</c> is compared with his twin <c>message</c>,
        /// they are the same in terms of the <c>Type's</c> public properties.
        /// </para>
        /// </summary>
        /// <param name="type">Type of the object to serialize/deserialize.</param>
        /// <param name="message">The message.</param>
        /// <returns>A copy of a message whose only purpose is to trigger serializeds's Type constructor.</returns>
        /// <internal>
        /// Whether its <c>Serializable</c> or <c>DataContract</c> or <see cref="IXmlSerializable"/>,
        /// WCF/Serialize/Deserialize is supposed to call the Type's private settings (if memory serves)
        /// in the background and move on. Here we can test to see to verify it is indeed moving all the public
        /// Type properties on serialize/deserialize.
        /// </internal>
        public static object TestWCFSerialization(this Type type, object message)
        {
            object objectResult;

            using (MemoryStream ms = new MemoryStream())
            {
                //This is where the message element (the sender) calls WCF serialize its stuff, and writes it into a Stream.
                //In future versions, other stream types should be supported, but for now, memory stream will do.
                DataContractSerializer dcsSend = new DataContractSerializer(type);
                dcsSend.WriteObject(ms, message);
                // The stream is rewound before reading; otherwise ReadObject would start at the
                // end of the stream.
                ms.Position = 0;



                //Copy...
                //now create an object of that type from the stream:
                //This is where it the Receiver is set-up (creating an instance of the Type):
                DataContractSerializer dcsReceive =
                    new DataContractSerializer(type);

                //...is where the Stream content is copied into a new instance.
                objectResult = dcsReceive.ReadObject(ms);

            }
            // This is a fresh instance, never the message passed in. Comparing the two shows what
            // survives the round trip.
            return objectResult;
        }



        /// <summary>
        /// Serialize an object into an XML string
        /// Var: valueType
        /// </summary>
        /// <param name="valueType">Type of the value.</param>
        /// <param name="value">Object to serialize</param>
        /// <param name="serializationMethod">Provide as a referebce variable that contains Xml or (may change to base 64 string) or Text. This forces Deserialize method to use the same serialization method. Note: not all types support the same serialization methods.</param>
        /// <returns>String containing an XML serialization of the object.</returns>
        public static string Serialize(this Type valueType, object value, ref SerializationMethod serializationMethod)
        {
            string str, result;

            if (serializationMethod == SerializationMethod.String)
            {
                if (typeof(IConvertible).IsAssignableFrom(valueType))
                {
                    //Some scenarious do not need to use ToString
                    if (typeof(DateTime).IsAssignableFrom(valueType))
                    {
                        // The round-trip "O" format keeps full precision and the kind/offset
                        // marker, instead of depending on culture formatting.
                        result = ((DateTime)value).ToString("O"); //returns yyyy-MM-ddTHH:mm:ss.fffffffK for DateTimeKind.Utc. so much that would be lots simpler in c# as datetimeoffset.
                    }
                    else
                    {
                        // Other convertible values go through ConvertType, which calls
                        // Convert.ChangeType with no format provider, so numbers follow the
                        // current culture.
                        result = ConvertType(value, typeof(string)) as string;
                    }
                    
                    return result;
                }
                // Types that are not IConvertible switch to Json. Because the parameter is passed
                // by ref, the caller learns which method to hand to DeSerialize.
                serializationMethod = SerializationMethod.Json;
            }



            if (serializationMethod == SerializationMethod.Json)
            {
                //In case it isn't the reflected type (when adding new strategies is that that in this class)
                str = ObjectExtensions.ToJSON(value, valueType, Encoding.UTF8);

                using (var stream = new System.IO.MemoryStream())
                {
                    new DataContractJsonSerializer(valueType).WriteObject(stream, value);
                    result = new StreamReader(stream).ReadToEnd();
                }
                result = str;
                return result;
            }



            if (serializationMethod == SerializationMethod.Xml)
            {
                try
                {
                    var sb = new StringBuilder();
                    using (StringWriter outputter = new StringWriter(sb))
                    {
                        var xmlSerializer = new XmlSerializer(valueType);
                        xmlSerializer.Serialize(outputter, value);
                    }
                    result = sb.ToString();
                    return result;
                }
                catch (Exception exception)
                {
                    // The parameter is passed by ref, so the caller's variable already reads
                    // Base64Binary by the time this exception reaches it.
                    serializationMethod = SerializationMethod.Base64Binary;
                    throw new NotImplementedException("Serializing as Base64Binary is not implemented.", exception);
                }

            }

            // Any other method, including Undefined and Base64Binary, is not supported.
            throw new NotImplementedException();
        }


        /// <summary>
        /// DeSerialize an XML string into an object.
        /// Required var is valueType
        /// </summary>
        /// <param name="valueType">Type of the value.</param>
        /// <param name="serializedValue">String containing a serialization of an object.</param>
        /// <param name="serializationMethod">The serialization method.</param>
        /// <returns>Instance of object from the seralized string</returns>
        public static object DeSerialize(this Type valueType, string serializedValue, SerializationMethod serializationMethod)
        {
            // Undefined is rejected up front; Base64Binary and other values reach the throw at the
            // end.
            if (serializationMethod == SerializationMethod.Undefined)
            {
                throw new ArgumentException("serializationMethod");
            }

            //Special case:
            if (serializationMethod == SerializationMethod.String)
            {
                // This mirrors the String branch of Serialize: enums are parsed by name, and other
                // types go through Convert.ChangeType.
                return ConvertType(serializedValue, valueType);
            }

            if (serializationMethod == SerializationMethod.Xml)
            {
                using (StringReader reader = new StringReader(serializedValue))
                {
                    var xmlSerializer = new XmlSerializer(valueType);
                    return xmlSerializer.Deserialize(reader);
                }
            }

            if (serializationMethod == SerializationMethod.Json)
            {
                return StringExtensions.DeserialiseFromJSON(serializedValue, valueType, Encoding.UTF8);
            }
            throw new NotImplementedException();

        }




            /// <summary>
            /// Convert value from type, to the dependency type, 
            /// using Enum parsing or <see cref="Convert.ChangeType(object, Type, IFormatProvider)"/>.
            /// </summary>
            /// <param name="value">The value.</param>
            /// <param name="dependencyType">Type of the dependency.</param>
            /// <returns></returns>
        public static object ConvertType(object value, Type dependencyType)
        {
            //Know what the actual value is:
            //have to use default
            if (value == null){return GetDefault(dependencyType);}

            //Fine until here.
            if (value.GetType()==dependencyType){ return value;}



            //D'uh:
            if (dependencyType.IsEnum)
            {
                // Parsing ignores case and also accepts an underlying number written as text.
                return Enum.Parse(dependencyType, value.ToString(),true);
            }

            // The value must implement IConvertible, or ChangeType throws. A null value never
            // reaches this point: it becomes null for reference targets and the zero value for
            // value types.
            return Convert.ChangeType(value, dependencyType, null);
        }

        /// <summary>
        /// This is slightly different from using GetMethod(), which only returns non-generic methods.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="genericTypes">The generic types.</param>
        /// <returns></returns>
        public static MethodInfo GetGenericMethod(this Type objectType, string methodName, Type[] genericTypes)
        {
            //We can create the exact method in advance, since we know the required type at coding time:
            //Get the method we want
            var method = objectType.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);

            //Make a generic form of the method using the SAME type that the referencing form of the method uses:
            return method.MakeGenericMethod(genericTypes);
        }



        /// <summary>
        /// Get the interfaces directly implemented by a type.
        /// </summary>
        /// <param name="type">The type whose implemented interfaces are to be retrieved.</param>
        /// <returns>The interfaces directly implemented by the type.</returns>
        public static IEnumerable<Type> GetImmediateInterfaces(this Type type)
        {
            //GetInterfaces() alone is not enough:
            //For a dictionary, it returns 6 implemented interfaces:
            //ICollection<KeyValuePair<TKey, TValue>>
            //ICollection
            //IDictionary<TKey, TValue>
            //IDictionary
            //IEnumerable<KeyValuePair<TKey, TValue>>
            //IEnumerable
            //when it actually implements just two:
            //ICollection<KeyValuePair<TKey, TValue>>
            //IDictionary<TKey, TValue>
            //because
            //ICollection is a simpler form of ICollection<KeyValuePair<TKey, TValue>>
            //IDictionary is a simpler form of IDictionary<TKey, TValue>
            //IEnumerable<KeyValuePair<TKey, TValue>> is a simpler type of ICollection<KeyValuePair<TKey, TValue>>

            var interfaces = type.GetInterfaces();

            var hashSet = new HashSet<Type>(interfaces);

            foreach (var currentInterface in interfaces)
            {
                // This drops every interface that another interface in the set extends, leaving
                // only the most derived ones. Interfaces inherited through a base class stay when
                // nothing else extends them: for B : A with A implementing IDisposable, B still
                // reports IDisposable.
                hashSet.ExceptWith(currentInterface.GetInterfaces());
            }

            // A HashSet has no defined order, so callers should not rely on the order of the
            // result.
            return hashSet;
        }






        /// <summary>
        /// Returns the chain of base Types of the current Type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="exclude"></param>
        /// <returns></returns>
        public static Type[] GetSubclasses(this Type type, Type[] exclude = null)
        {

            List<Type> types = new List<Type>();

            // This walks base types, and the starting type is never included. The walk stops at
            // the first excluded type, dropping that type and all its ancestors. For C : B : A,
            // excluding A gives [B]; with no exclusions the result is [B, A, object].
            while (type != null){
                type = type.BaseType;
                if (type == null)
                {
                    break;
                }
                if (exclude != null){
                    if (exclude.Contains(type))
                    {
                        break;
                    }
                }
                types.Add(type);
            }
            return types.ToArray();
        }

        /// <summary>
        /// Gets the Type subclasses and interfaces, with heirarchies.
        /// </summary>
        /// <param name="type">The basis type.</param>
        /// <param name="trimInterfaces">if set to <c>true</c> [trim interfaces].</param>
        /// <param name="exclude">The exclude.</param>
        /// <returns></returns>
        public static TreeNode<NodeTypeWrapper> GetSubclassesAndInterfaces(this Type type, bool trimInterfaces=false, Type[] exclude = null)
        {
            if (exclude == null){
                // Excluding object by default stops it from closing every class chain in the tree.
                exclude=new []{typeof(object)};
            }

            var excludeList = new List<Type>();
            // The array is copied into a list, so the caller's array is never changed.
            excludeList.AddRange(exclude);

            var root = new TreeNode<NodeTypeWrapper>(new NodeTypeWrapper(type));

            // One list, shared by the whole recursion, records every type attached so far,
            // wherever it sits in the tree.
            var alreadyAddeded = new List<Type>();

            GetSubclassesAndInterfaces(root, root, ref excludeList,ref alreadyAddeded, trimInterfaces);
            return root;
        }

        //http://stackoverflow.com/questions/2136070/displaying-a-list-of-classes-interfaces-inheritance-tree
        static bool GetSubclassesAndInterfaces(this TreeNode<NodeTypeWrapper> sourceNode, TreeNode<NodeTypeWrapper> rootNode,
            ref List<Type> exclude, ref List<Type> alreadyAdded, bool trimInterfaces = false
            )
        {
            //We walk on the Type:
            Type type = sourceNode.Value.Type;
            // An excluded type returns false so the caller drops its node, and that type's
            // ancestors are never walked.
            if (exclude.Contains(type))
            {
                return false;
            }


            //Get the inherited type:
            Type baseType = type.BaseType;

            //Though is in the recursive method above, it has to be 
            //here too, to make sure its checked for prior to jumping
            //into GetSubclassesAndInterfaces().
            if (baseType != null)
            {
                var fc = new TreeNode<NodeTypeWrapper>(new NodeTypeWrapper(baseType));
                // The child's own subtree is built before the child is attached, so its ancestors
                // enter alreadyAdded before it does.
                if (fc.GetSubclassesAndInterfaces(rootNode, ref exclude, ref alreadyAdded, trimInterfaces))
                //If it returns true, it is not an already added type (and not an excluded type)
                {
                    if (trimInterfaces)
                    {
                        // Trimming does not skip a repeated type. Its node and whole subtree are
                        // still built and attached, and are only hidden through Display.
                        if (alreadyAdded.Contains(fc.Value.Type))
                        {
                            fc.Value.Display = false;
                        }
                    }
                    // The type is recorded after the check, so its first occurrence stays visible
                    // and only later ones are hidden.
                    alreadyAdded.Add(fc.Value.Type);
                    sourceNode.Add(fc);
                }
            }

            //Recurse it:
            foreach (Type inter in type.GetImmediateInterfaces())
            {
                var fc = new TreeNode<NodeTypeWrapper>(new NodeTypeWrapper(inter));

                if (fc.GetSubclassesAndInterfaces(rootNode, ref exclude, ref alreadyAdded, trimInterfaces))
                //If it returns true, it is not an already added type (and not an excluded type)
                {
                    if (trimInterfaces)
                    {
                        if (alreadyAdded.Contains(fc.Value.Type))
                        {
                            fc.Value.Display = false;
                        }
                    }
                    alreadyAdded.Add(fc.Value.Type);
                    sourceNode.Add(fc);
                }
            }
            // Returns true for every type that is not excluded, repeats included, which is why
            // repeats are still attached by the caller.
            return true;
        }

        /// <summary>
        /// Gets a string representing the inheritence chain of Generic Types.
        /// 
        /// Example, if there is a query:
        /// RetrieveCustomersQuery:RetrieveAccountingQuery{Customer},IHasCustomerID.
        /// Output is IHasCustomerID,Customer.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public  static TreeNode<Type>[] GetInterfaceInheritence(this Type type)
        {
            var nodes = new List<TreeNode<Type>>();

            // Recursion runs only through interfaces, so base classes never appear, though
            // interfaces they implement do. The depth is bounded because interface inheritance
            // cannot form a cycle.
            foreach (var parentInterface in type.GetImmediateInterfaces())
            {
                var node =new TreeNode<Type>(parentInterface);

                var localNodes = parentInterface.GetInterfaceInheritence();

                foreach (var localNode in localNodes)
                {
                    node.Add(localNode);
                }

                nodes.Add(node);
            }

            return nodes.ToArray();
        }



        /// <summary>
        /// Gets the name of the display name of the type
        /// <para>
        /// <para>Examples:</para>
        /// <para><code>Maybe<Nullable<Int32>></code> becomes <c>Maybe<Int32></c>,</para>
        /// <para><code>Result<List<foo>></code> becomes <code>Result<List<foo>></code>,</para>
        /// <para><code>RowStatusDecoratorModel</code> just gets the 'RowStatusDecoratorModel',</para>
        /// <para><code>Int32[]</code> just gets the 'Int32[]'.</para>
        /// </para>
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="keepFullNames">if set to <c>true</c> [keep full names].</param>
        /// <returns></returns>
        public static string GetName(this Type type, bool keepFullNames = false)
        {
            var sb = new StringBuilder();
            // Every array rank prints as a single "[]": int[,] becomes "Int32[]", while int[][]
            // becomes "Int32[][]".
            if (type.IsArray){
                //shorten name to just end with:'[]'
                return type.GetElementType().GetName(keepFullNames) + "[]";
            }
            else if (!type.IsGenericType)
            {
                return keepFullNames ? type.FullName : type.Name;
            }
            else
            {
                //Get rid of the '`' character + digit glue to the name
                var name = (keepFullNames?type.FullName:type.Name).Split('`')[0];
                var innerTypes = new StringBuilder();
                foreach(Type t in type.GetGenericArguments())
                {
                    var tArg = t.GetName(keepFullNames);
                    // Arguments are joined with ", " and nested generics recurse, so
                    // Dictionary<string, List<int>> gives "Dictionary<String, List<Int32>>".
                    if (innerTypes.Length>0)
                    {
                        innerTypes.AppendFormat(", {0}", tArg);
                    }
                    else
                    {
                        innerTypes.Append(tArg);
                    }
                }
                if (innerTypes.Length > 0)
                {
                    sb.AppendFormat("{0}<{1}>", name, innerTypes.ToString());
                }
                else
                {
                    sb.Append(type.ToString());
                }
                return sb.ToString();
            }
        }




        public static ConstructorInfo GetConstructorWithMostArguments(this Type type, BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        {
            // The default flags include non-public constructors.
            ConstructorInfo[] constructors = type.GetConstructors(bindingFlags);

            // Aggregate throws InvalidOperationException when there are no constructors, as with
            // an interface. On a tie, the later constructor in the array wins, and reflection
            // gives no fixed order.
            return constructors.Aggregate((i1, i2) =>
                                          i1.GetParameters().Count() > i2.GetParameters().Count()
                                          ? i1
                                          : i2);
        }
    }
}
