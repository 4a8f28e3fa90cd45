namespace XAct
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Extensions to the <see cref="PropertyInfo"/> class.
    /// </summary>
    public static class PropertyInfoExtensions
    {
        /// <summary>
        /// Gets the attribute on the specified <paramref name="propertyInfo"/> of type
        /// <paramref name="defaultAttribute"/>, or, if it's not found,
        /// the <paramref name="defaultAttribute"/> instance as the default.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the attribute.</typeparam>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="defaultAttribute">The default attribute.</param>
        /// <param name="inherit">if set to <c>true</c> [inherit].</param>
        /// <returns></returns>
        // ReSharper disable once MethodOverloadWithOptionalParameter
        public static TAttribute GetAttributeOrDefault<TAttribute>(this PropertyInfo propertyInfo, TAttribute defaultAttribute, bool inherit = false)
            where TAttribute : Attribute
        {
            var r = propertyInfo.GetCustomAttributes(typeof(TAttribute), inherit).FirstOrDefault() as TAttribute;

            // A null defaultAttribute is allowed, in which case null is returned when the property
            // has no matching attribute.
            if (r == null)
            {
                // ReSharper disable AssignNullToNotNullAttribute
                // ReSharper disable ExpressionIsAlwaysNull
                r = defaultAttribute;
                // ReSharper restore ExpressionIsAlwaysNull
                // ReSharper restore AssignNullToNotNullAttribute
            }

            return r;
        }

        /// <summary>
        /// Gets the attribute instance on the '<paramref name="propertyInfo" />,
        /// recurssing parent classes if not found.
        /// <para>Can be used to find things like the MaxLength of a Property.</para>
        /// </summary>
        /// <typeparam name="TAttribute"></typeparam>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="recurse">if set to <c>true</c> [recurse].</param>
        /// <returns></returns>
        public static TAttribute GetAttributeRecursively<TAttribute>(this PropertyInfo propertyInfo, bool recurse = true)
            where TAttribute : Attribute
        {
            // A null result casts to null, so callers get null rather than an exception when
            // neither the property nor its parent types carry the attribute.
            return (TAttribute) GetAttributeRecursively(propertyInfo, typeof (TAttribute), recurse);
        }

        /// <summary>
        /// Gets the first attribute instance of the given type on the '<paramref name="propertyInfo" />,
        /// or <c>null</c> if none is found.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <param name="inherit">if set to <c>true</c> [inherit].</param>
        /// <returns></returns>
        public static Attribute GetCustomAttribute(this PropertyInfo propertyInfo, Type attributeType, bool inherit = true)
        {
            // The null check covers a result that is not an Attribute[] at run time as well as a
            // null one; either way null is returned instead of throwing.
            var a = propertyInfo.GetCustomAttributes(attributeType, inherit) as Attribute[];

            if (a == null || a.Length == 0)
            {
                return null;
            }
            return a.First();
        }

        /// <summary>
        /// Gets the attribute instance on the '<paramref name="propertyInfo" />,
        /// recurssing parent classes if not found.
        /// <para>Can be used to find things like the MaxLength of a Property.</para>
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <param name="recurse">if set to <c>true</c> [recurse].</param>
        /// <returns></returns>
        public static Attribute GetAttributeRecursively(this PropertyInfo propertyInfo, Type attributeType,
                                                        bool recurse = true)
        {
            // recurse doubles as the inherit flag. PropertyInfo.GetCustomAttributes ignores
            // inherit for properties, so attributes on base-class declarations are reached only by
            // the parent-type walk below.
            Attribute a = propertyInfo.GetCustomAttribute(attributeType, recurse);

            // With recurse false, only attributes declared directly on this property are
            // considered.
            if (!recurse)
            {
                return a;
            }

            if (a != null)
            {
                return a;
            }

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (Type testType in propertyInfo.DeclaringType.GetParentTypes())
            {
                // Parents are matched by both property name and property type; a parent property
                // with the same name but a different type is skipped.
                PropertyInfo pi = testType.GetProperty(propertyInfo.Name, propertyInfo.PropertyType);
                if (pi == null)
                {
                    continue;
                }

                a = pi.GetCustomAttribute(attributeType, true);

                // The first parent type yielding an attribute wins; parents are visited in the
                // order GetParentTypes returns them.
                if (a != null)
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets all the custom attributes from the <paramref name="propertyInfo"/> instance,
        /// filtered by the <paramref name="attributeType"/>, while optionally recursing up the
        /// object hierarchy via the <paramref name="recurse" /> parameter.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <param name="recurse">if set to <c>true</c> [recurse].</param>
        /// <param name="allowDescendents">if set to <c>true</c>, attributes derived from <paramref name="attributeType"/> are included.</param>
        /// <returns></returns>
        public static Attribute[] GetAttributesRecursively(this PropertyInfo propertyInfo, Type attributeType,
                                        bool recurse = true, bool allowDescendents = true)
        {
            // With allowDescendents, all attributes are fetched and filtered with
            // IsAssignableFrom; otherwise filtering is left to the typed GetCustomAttributes
            // overload.
            List<Attribute> list = allowDescendents
                                       ? propertyInfo.GetCustomAttributes(true)
                                                             .Where(x=>attributeType.IsAssignableFrom(x.GetType()))    
                                                             .Cast<Attribute>().ToList()
                                       : propertyInfo.GetCustomAttributes(attributeType, recurse)
                                                             .Cast<Attribute>().ToList();

            // With recurse false the result holds only attributes declared on this property.
            if (!recurse)
            {
                return list.ToArray();
            }

            foreach (Type testType in propertyInfo.DeclaringType.GetParentTypes())
            {
                PropertyInfo pi = testType.GetProperty(propertyInfo.Name, propertyInfo.PropertyType);
                if (pi == null)
                {
                    continue;
                }

                // Parent lookups always filter with IsAssignableFrom, whatever allowDescendents
                // says. r is a deferred query, so Any and AddRange each call GetCustomAttributes
                // again.
                IEnumerable<Attribute> r = pi.GetCustomAttributes(true).Where(x => attributeType.IsAssignableFrom(x.GetType()))
                    .Cast<Attribute>();

                // Collection stops at the first parent type with any match; attributes on more
                // distant ancestors are not added.
                if (r.Any())
                {
                    list.AddRange(r);
                    return list.ToArray();
                }
            }
            // When no parent matches, only the property's own attributes are returned, possibly as
            // an empty array.
            return list.ToArray();
        }




        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has a public get accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsGetterPublic(this PropertyInfo propertyInfo)
        {
            // GetGetMethod() finds only a public getter and GetGetMethod(true) also finds
            // non-public ones, so a getter of any visibility is tested. A write-only property has
            // no getter and yields false here and in the other getter checks.
            MethodInfo methodInfo = propertyInfo.GetGetMethod() ?? propertyInfo.GetGetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsPublic();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an internal get accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsGetterInternal(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetGetMethod() ?? propertyInfo.GetGetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsInternal();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an protected get accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsGetterProtected(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetGetMethod() ?? propertyInfo.GetGetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsProtected();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has a private get accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsGetterPrivate(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetGetMethod() ?? propertyInfo.GetGetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsPrivate();
        }


        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an abstract get accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsGetterAbstract(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetGetMethod() ?? propertyInfo.GetGetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsAbstract();
        }


        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an abstract public get accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsGetterPublicAbstract(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetGetMethod() ?? propertyInfo.GetGetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            // Both conditions must hold on the same getter; an abstract property with a protected
            // getter returns false.
            return methodInfo.IsAbstract() && methodInfo.IsPublic();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has a public set accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsSetterPublic(this PropertyInfo propertyInfo)
        {
            // Same lookup for the setter, public first, then non-public; a read-only property has
            // no setter and yields false for every setter check.
            MethodInfo methodInfo = propertyInfo.GetSetMethod() ?? propertyInfo.GetSetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsPublic();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an internal set accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsSetterInternal(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetSetMethod() ?? propertyInfo.GetSetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsInternal();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an protected set accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsSetterProtected(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetSetMethod() ?? propertyInfo.GetSetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsProtected();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has a private set accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsSetterPrivate(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetSetMethod() ?? propertyInfo.GetSetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsPrivate();
        }


        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an abstract set accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsSetterAbstract(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetSetMethod() ?? propertyInfo.GetSetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsAbstract();
        }


        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has an abstract public set accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsSetterPublicAbstract(this PropertyInfo propertyInfo)
        {
            MethodInfo methodInfo = propertyInfo.GetSetMethod() ?? propertyInfo.GetSetMethod(true);
            if (methodInfo == null)
            {
                return false;
            }

            return methodInfo.IsAbstract() && methodInfo.IsPublic();
        }


        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo" /> instance
        /// has am abstract public accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsPublicAbstract(this PropertyInfo propertyInfo)
        {
            // True when either accessor is both public and abstract, so a public abstract getter
            // alone is enough.
            return propertyInfo.IsGetterPublicAbstract() || propertyInfo.IsSetterPublicAbstract();
        }


        /// <summary>
        /// Determines whether the specified <see cref="PropertyInfo"/> instance
        /// has a public accessor.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <returns></returns>
        public static bool IsPublic(this PropertyInfo propertyInfo)
        {
            // Either accessor suffices: a property with a public getter and private setter counts
            // as public, as does one with only a public setter.
            return propertyInfo.IsGetterPublic() || propertyInfo.IsSetterPublic();
        }


    }
}
