/*
 * Tests reflection helpers against a small fixture hierarchy: type inspection and naming, parent
 * and interface walks, attribute lookup through inheritance, property accessor visibility,
 * serialization round trips, and parsing and conversion. The fixtures form a chain MoreDerived,
 * Derived, Base with interfaces IBranch and IRoot, and a Secured chain whose Secret override drops
 * the attribute and then adds it again, so recursive lookups can be told apart from direct ones.
 * Accessors supplies one property per accessor visibility. Holder supplies a static property, a
 * static field, a DefaultValue and a generic method for the lookup and conversion tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using XAct.Categorization;
using XAct.Collections;
using XAct.Collections.Comparers;
using XAct.Data.Sources;
using XAct.Messages;
using XAct.Reflection;
using XAct.Security;
using Xunit;

namespace XAct.Tests
{
    public interface IRoot { }

    public interface IBranch : IRoot { }

    public class Base : IRoot { }

    /// <summary>
    /// Derived names IBranch directly and gets IRoot only through it, so its immediate and full
    /// interface lists differ.
    /// </summary>
    public class Derived : Base, IBranch { }

    public class MoreDerived : Derived { }

    /// <summary>
    /// Class-level attribute with roles, found on SecuredChild only by lookups that walk base
    /// types.
    /// </summary>
    [AuthorizationByAOP(Name = "class", Roles = "admin")]
    public class Secured
    {
        [AuthorizationByAOP(Name = "property")]
        public virtual string Secret { get; set; }

        public string Open { get; set; }
    }

    /// <summary>
    /// Override without the attribute, reached only when a lookup follows the override back to the
    /// base property.
    /// </summary>
    public class SecuredChild : Secured
    {
        public override string Secret { get; set; }
    }

    /// <summary>
    /// Adds the attribute again, so a recursive lookup returns this one first and then the base
    /// property's.
    /// </summary>
    public class SecuredGrandChild : SecuredChild
    {
        [AuthorizationByAOP(Name = "grandchild")]
        public override string Secret { get; set; }
    }

    /// <summary>
    /// Attribute only on the interface, so ImplementsSecured finds it only through a search that
    /// includes interfaces.
    /// </summary>
    [AuthorizationByAOP(Name = "interface")]
    public interface ISecured { }

    public class ImplementsSecured : ISecured { }

    /// <summary>
    /// Abstract so PublicAbstract needs no body; each property fixes one accessor visibility for
    /// the Job28 checks.
    /// </summary>
    public abstract class Accessors
    {
        public abstract int PublicAbstract { get; set; }
        public int PrivateSet { get; private set; }
        internal int Internal { get; set; }
        protected int Protected { get; set; }
        public int GetOnly { get { return 0; } }
    }

    public class Holder
    {
        /// <summary>
        /// Read by name through GetReferencedPropertyValue, as is the static field below.
        /// </summary>
        public static string Property { get { return "from property"; } }
        public static int Field = 7;

        /// <summary>
        /// Compared ignoring case by IsNotDefaultString.
        /// </summary>
        [DefaultValue("abc")]
        public string WithDefault { get; set; }

        public T Echo<T>(T value) { return value; }
    }

    public class TypeTests
    {
        // Job 25
        [Fact]
        public void Job25_TypeInspection()
        {
            // A nullable numeric type counts as numeric.
            Assert.True(typeof(int?).IsNumeric());
            Assert.True(typeof(decimal).IsNumeric());
            Assert.False(typeof(string).IsNumeric());
            Assert.True(typeof(int?).IsNullable());
            Assert.False(typeof(int).IsNullable());
            // Unwrapping gives null for a type that is not nullable rather than the type itself.
            Assert.Equal(typeof(int), typeof(int?).GetTypeWithoutNullability());
            Assert.Null(typeof(int).GetTypeWithoutNullability());
            Assert.Equal(0, typeof(int).GetDefault());
            Assert.Null(typeof(string).GetDefault());
            // IsDefault compares with the type's default, so an empty string is not the default
            // for string.
            Assert.True(typeof(int).IsDefault(0));
            Assert.False(typeof(string).IsDefault(""));
            // IsUnitialized treats null, an empty string and zero as unset, but any other object
            // as set.
            Assert.True("".IsUnitialized());
            Assert.True(((object) null).IsUnitialized());
            Assert.True(0.IsUnitialized());
            Assert.False(1.IsUnitialized());
            Assert.False(new object().IsUnitialized());
            Assert.True(typeof(Math).IsStatic());
            Assert.False(typeof(Holder).IsStatic());
            Assert.True(new {A = 1}.GetType().IsAnonymous());
            Assert.False(typeof(Holder).IsAnonymous());
            Assert.True(typeof(List<int>).IsEnumerable());
            Assert.False(typeof(int).IsEnumerable());
            // Generic arguments go in angle brackets with short names, and true switches to
            // namespace-qualified names throughout.
            Assert.Equal("Dictionary<String, List<Int32>>", typeof(Dictionary<string, List<int>>).GetName());
            Assert.Equal("Int32[]", typeof(int[]).GetName());
            Assert.Equal("XAct.Tests.Holder", typeof(Holder).GetName(true));
            Assert.Equal("System.String[]", typeof(string[]).GetName(true));
            Assert.Equal("System.Collections.Generic.List<System.Int32>", typeof(List<int>).GetName(true));
            Assert.Equal("System.Collections.Generic.List<System.Int32>", typeof(List<int>).FullNameHack());
            Assert.True(typeof(Person).EnsureAllPublicMethodsAreMarkedVirtual());
            // Greeter fails because Greet is not virtual.
            Assert.False(typeof(Greeter).EnsureAllPublicMethodsAreMarkedVirtual());
        }

        // Job 26
        [Fact]
        public void Job26_TypeHierarchy()
        {
            var parents = typeof(MoreDerived).GetParentTypes().ToList();
            // Base classes come first, nearest first and ending at object, then the interfaces in
            // no fixed order, hence the set comparison.
            Assert.Equal(new[] {typeof(Derived), typeof(Base), typeof(object)}, parents.Take(3));
            Assert.Equal(new HashSet<Type> {typeof(IBranch), typeof(IRoot)}, new HashSet<Type>(parents.Skip(3)));

            // The sorted form puts each type after its parents: five entries, with object and
            // IRoot ahead of Base, and Base and IBranch ahead of Derived.
            var sorted = typeof(MoreDerived).GetParentTypes(true).ToList();
            Assert.Equal(5, sorted.Count);
            Assert.True(sorted.IndexOf(typeof(Derived)) > sorted.IndexOf(typeof(Base)));
            Assert.True(sorted.IndexOf(typeof(Derived)) > sorted.IndexOf(typeof(IBranch)));
            Assert.True(sorted.IndexOf(typeof(Base)) > sorted.IndexOf(typeof(object)));
            Assert.True(sorted.IndexOf(typeof(Base)) > sorted.IndexOf(typeof(IRoot)));

            // Only directly declared interfaces unless true is passed, which adds IRoot for a
            // count of two.
            Assert.Equal(new[] {typeof(IBranch)}, typeof(Derived).GetImmediateInterfaces());
            Assert.Equal(new[] {typeof(IBranch)}, typeof(Derived).GetInterfaces(false));
            Assert.Equal(2, typeof(Derived).GetInterfaces(true).Count());
            // For MoreDerived this gives the base-class chain, and a stop list cuts it before
            // Base.
            Assert.Equal(new[] {typeof(Derived), typeof(Base), typeof(object)}, typeof(MoreDerived).GetSubclasses());
            Assert.Equal(new[] {typeof(Derived)}, typeof(MoreDerived).GetSubclasses(new[] {typeof(Base)}));

            // Tree of the base chain with interfaces as children, object left out. IRoot occurs
            // three times, but only one of those nodes has Display set.
            TreeNode<NodeTypeWrapper> tree = typeof(MoreDerived).GetSubclassesAndInterfaces(true);
            var nodes = new List<NodeTypeWrapper>();
            Action<TreeNode<NodeTypeWrapper>> walk = null;
            walk = n => { nodes.Add(n.Value); foreach (var child in n.Children) { walk(child); } };
            walk(tree);
            Assert.Equal(typeof(Derived), tree.Children[0].Value.Type);
            Assert.DoesNotContain(nodes, n => n.Type == typeof(object));
            Assert.Equal(1, nodes.Count(n => n.Type == typeof(IRoot) && n.Display));
            Assert.Equal(3, nodes.Count(n => n.Type == typeof(IRoot)));
            // With false and Derived as the stop type, IBranch is the only child left.
            Assert.Equal(typeof(IBranch), typeof(MoreDerived).GetSubclassesAndInterfaces(false, new[] {typeof(Derived)}).Children.Single().Value.Type);

            // Each directly implemented interface becomes a root node with its inherited
            // interfaces as children.
            TreeNode<Type>[] inheritence = typeof(Derived).GetInterfaceInheritence();
            Assert.Equal(typeof(IBranch), inheritence.Single().Value);
            Assert.Equal(typeof(IRoot), inheritence.Single().Children.Single().Value);

            // Sorted by name before comparing, so the order in which subclasses are found does not
            // matter.
            Assert.Equal(new[] {typeof(Derived), typeof(MoreDerived)}, typeof(Base).FindSubClassesOf().OrderBy(t => t.Name));
            // IsSubClassOfEx counts interfaces as well as base classes.
            Assert.True(typeof(Derived).IsSubClassOfEx(typeof(IRoot)));
            Assert.False(typeof(Base).IsSubClassOfEx(typeof(Derived)));
            // Returns nothing: it passes when the receiver can be assigned to the argument and
            // throws ArgumentException otherwise, ArgumentNullException for null.
            typeof(Derived).AssignableFrom(typeof(IRoot));
            Assert.Throws<ArgumentException>(() => typeof(Base).AssignableFrom(typeof(Derived)));
            Assert.Throws<ArgumentNullException>(() => typeof(Base).AssignableFrom(null));
        }

        // Job 27
        [Fact]
        public void Job27_Attributes()
        {
            // Base types are searched by default; with false only SecuredChild itself is checked,
            // and it has none.
            Assert.Equal("admin", typeof(SecuredChild).GetFirstAttribute<AuthorizationByAOPAttribute>().Roles);
            Assert.Null(typeof(SecuredChild).GetFirstAttribute<AuthorizationByAOPAttribute>(false));
            Assert.Equal("class", typeof(Secured).GetCustomAttribute<AuthorizationByAOPAttribute>().Name);
            // Enabled reads true though the attribute usage never sets it.
            Assert.True(typeof(Secured).GetCustomAttribute<AuthorizationByAOPAttribute>().Enabled);

            // The recursive search reaches the interface's attribute, but not with false; the
            // plural form gives null rather than an empty result when nothing is found.
            Assert.Equal("interface", typeof(ImplementsSecured).GetAttributeRecursively<AuthorizationByAOPAttribute>().Name);
            Assert.Null(typeof(ImplementsSecured).GetAttributeRecursively<AuthorizationByAOPAttribute>(false));
            Assert.Null(typeof(Holder).GetAttributeRecursively<AuthorizationByAOPAttribute>());
            Assert.Equal("interface", typeof(ImplementsSecured).GetAttributesRecursively<AuthorizationByAOPAttribute>().Single().Name);
            Assert.Null(typeof(Holder).GetAttributesRecursively<AuthorizationByAOPAttribute>());

            // Secret is listed though SecuredChild's override lacks the attribute, so inherited
            // attributes count.
            Assert.Equal(new[] {"Secret"}, typeof(SecuredChild).GetPropertiesWithAttribute(typeof(AuthorizationByAOPAttribute)).Select(p => p.Name));

            PropertyInfo secret = typeof(SecuredChild).GetProperty("Secret");
            var fallback = new AuthorizationByAOPAttribute {Name = "fallback"};
            // The given fallback instance itself comes back when the property has no attribute.
            Assert.Same(fallback, typeof(Secured).GetProperty("Open").GetAttributeOrDefault(fallback));
            Assert.Equal("property", typeof(Secured).GetProperty("Secret").GetAttributeOrDefault(fallback).Name);
            // On the override only the recursive search reaches the base property's attribute;
            // with false the single form gives null and the plural form an empty result.
            Assert.Equal("property", secret.GetAttributeRecursively<AuthorizationByAOPAttribute>().Name);
            Assert.Null(secret.GetAttributeRecursively<AuthorizationByAOPAttribute>(false));
            Assert.Equal("property", ((AuthorizationByAOPAttribute) secret.GetAttributesRecursively(typeof(AuthorizationByAOPAttribute)).Single()).Name);
            Assert.Empty(secret.GetAttributesRecursively(typeof(AuthorizationByAOPAttribute), false));
            // Nearest declaration first: the grandchild's own attribute, then the base property's.
            Assert.Equal(new[] {"grandchild", "property"}, typeof(SecuredGrandChild).GetProperty("Secret")
                .GetAttributesRecursively(typeof(AuthorizationByAOPAttribute)).Cast<AuthorizationByAOPAttribute>().Select(a => a.Name));
        }

        // Job 28
        [Fact]
        public void Job28_PropertyAccessors()
        {
            // Non-public flags are included, otherwise the internal and protected properties would
            // not be found.
            Func<string, PropertyInfo> property = name => typeof(Accessors).GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            Assert.True(property("PrivateSet").IsGetterPublic());
            Assert.True(property("PrivateSet").IsSetterPrivate());
            Assert.False(property("PrivateSet").IsSetterPublic());
            Assert.False(property("PrivateSet").IsGetterPrivate());
            Assert.True(property("Internal").IsGetterInternal());
            Assert.True(property("Internal").IsSetterInternal());
            Assert.True(property("Protected").IsGetterProtected());
            Assert.True(property("Protected").IsSetterProtected());
            // IsPublic is false when both accessors are protected, while a public get-only
            // property is public with no public setter.
            Assert.False(property("Protected").IsPublic());
            Assert.True(property("PublicAbstract").IsGetterAbstract());
            Assert.True(property("PublicAbstract").IsSetterAbstract());
            Assert.True(property("PublicAbstract").IsGetterPublicAbstract());
            Assert.True(property("PublicAbstract").IsSetterPublicAbstract());
            Assert.True(property("PublicAbstract").IsPublicAbstract());
            Assert.False(property("PrivateSet").IsPublicAbstract());
            Assert.True(property("GetOnly").IsPublic());
            Assert.False(property("GetOnly").IsSetterPublic());
        }

        // Job 29
        [Fact]
        public void Job29_Serialization()
        {
            var method = SerializationMethod.String;
            // Simple types serialize to plain strings, and DateTime uses the round-trip format
            // ending in Z for UTC.
            Assert.Equal("42", typeof(int).Serialize(42, ref method));
            Assert.Equal(42, typeof(int).DeSerialize("42", method));
            var date = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            Assert.Equal("2024-01-02T03:04:05.0000000Z", typeof(DateTime).Serialize(date, ref method));

            var note = new Note {Text = "hi"};
            // method is passed by ref: String is switched to Json for a complex type, and
            // DeSerialize then needs that method.
            string json = typeof(Note).Serialize(note, ref method);
            Assert.Equal(SerializationMethod.Json, method);
            Assert.Equal("{\"Text\":\"hi\"}", json);
            Assert.Equal("hi", ((Note) typeof(Note).DeSerialize(json, method)).Text);

            method = SerializationMethod.Xml;
            string xml = typeof(Note).Serialize(note, ref method);
            Assert.Contains("<Text>hi</Text>", xml);
            Assert.Equal("hi", ((Note) typeof(Note).DeSerialize(xml, method)).Text);
            // The Undefined method is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => typeof(Note).DeSerialize(xml, SerializationMethod.Undefined));

            var tag = new Tag {Title = "urgent", Category = new TagCategory()};
            // The data-contract XML carries the namespace declared for Tag.
            Assert.Contains("http://vendor.example/contracts/lib/", typeof(Tag).ToDataContractString(tag));
            // Round-trips the tag and returns the copy, which keeps Id, Title and the category's
            // Id, with Enabled reading true.
            var tagCopy = (Tag) typeof(Tag).TestWCFSerialization(tag);
            Assert.Equal(tag.Id, tagCopy.Id);
            Assert.Equal("urgent", tagCopy.Title);
            Assert.Equal(tag.Category.Id, tagCopy.Category.Id);
            Assert.True(tagCopy.Category.Enabled);

            var dataSource = new DataSource {Id = Guid.NewGuid(), Name = "db", ConnectionString = "cs"};
            var dataSourceCopy = (DataSource) typeof(DataSource).TestWCFSerialization(dataSource);
            Assert.Equal(dataSource.Id, dataSourceCopy.Id);
            Assert.Equal("cs", dataSourceCopy.ConnectionString);

            // After the round trip the metadata keeps its key and count, and
            // UseResourceFilterAndKey reads true.
            var metadata = (MessageCodeMetadata) typeof(MessageCodeMetadata).TestWCFSerialization(new MessageCodeMetadata("filter", "key", 2));
            Assert.Equal("key", metadata.ResourceKey);
            Assert.True(metadata.UseResourceFilterAndKey);
            Assert.Equal(2, metadata.ArgumentCount);
        }

        // Job 30
        [Fact]
        public void Job30_ParsingAndConversion()
        {
            // The fallback's type picks the parser, and the fallback comes back when parsing
            // fails; "1" gives Zero for TimeSpan.
            Assert.Equal(12, "12".TryParse(0));
            Assert.Equal(5, "x".TryParse(5));
            Assert.Equal(15d, "15".TryParse(0d));
            Assert.Equal("d", "".TryParse("d"));
            Assert.Equal(new DateTime(2024, 1, 2), "2024-01-02".TryParse(DateTime.MinValue));
            Assert.Equal(TimeSpan.Zero, "1".TryParse(TimeSpan.Zero));
            // These forms give null on failure, except the decimal one, which returns the given
            // fallback.
            Assert.Equal(7, "7".TryParseAsInt());
            Assert.Null("x".TryParseAsInt());
            Assert.Equal(3m, "3".TryParseAsdecimal());
            Assert.Equal(-1m, "x".TryParseAsdecimal(-1m));
            Assert.Equal(new DateTime(2024, 1, 2), "2024-01-02".TryParseAsDateTime());
            Assert.Null("x".TryParseAsDateTime());

            // ConvertType matches enum names ignoring case and turns null into the target type's
            // default.
            Assert.Equal(5, TypeExtensions.ConvertType("5", typeof(int)));
            Assert.Equal(DayOfWeek.Friday, TypeExtensions.ConvertType("friday", typeof(DayOfWeek)));
            Assert.Equal(0, TypeExtensions.ConvertType(null, typeof(int)));

            var term = new QuerySearchTerm {Text = "12"};
            // TryParse stores the parsed Text in Value, or the fallback when Text does not parse;
            // ConvertTo stores a long.
            term.TryParse(0);
            Assert.Equal(12, term.Value);
            term.Text = "x";
            term.TryParse(-1);
            Assert.Equal(-1, term.Value);
            term.Text = "34";
            term.ConvertTo<long>();
            Assert.Equal(34L, term.Value);

            string text;
            // The reference is a member name then an assembly-qualified type in braces; fields
            // work as well as properties, and the lowercase "field" still matches Field.
            Assert.True(TypeExtensions.GetReferencedPropertyValue("Property {XAct.Tests.Holder, XAct.Core.Tests}", out text));
            Assert.Equal("from property", text);
            int number;
            Assert.True(TypeExtensions.GetReferencedPropertyValue("field {XAct.Tests.Holder, XAct.Core.Tests}", out number));
            Assert.Equal(7, number);
            // An unknown type or text without braces gives false.
            Assert.False(TypeExtensions.GetReferencedPropertyValue("Property {XAct.Tests.Missing, XAct.Core.Tests}", out text));
            Assert.False(TypeExtensions.GetReferencedPropertyValue("no braces", out text));

            Assert.IsType<Holder>(typeof(Holder).Create<Holder>());
            // Create passes its arguments to a constructor, and the resulting IAnimal reports the
            // person's Name.
            Assert.Equal("Cy", typeof(DogWrapper).Create<IAnimal>(new Person {Name = "Cy"}).Name);
            // GetGenericMethod closes Echo over int before it is invoked.
            Assert.Equal(3, typeof(Holder).GetGenericMethod("Echo", new[] {typeof(int)}).Invoke(new Holder(), new object[] {3}));
            // The longest FuncComparer constructor takes two parameters.
            Assert.Equal(2, typeof(FuncComparer<string>).GetConstructorWithMostArguments().GetParameters().Length);

            // The DefaultValue matches ignoring case, and an empty value counts as default.
            Assert.False(typeof(Holder).IsNotDefaultString("WithDefault", "ABC"));
            Assert.True(typeof(Holder).IsNotDefaultString("WithDefault", "xyz"));
            Assert.False(typeof(Holder).IsNotDefaultString("WithDefault", ""));
            // An empty property name, or a property without DefaultValue such as Note.Text, throws
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => typeof(Holder).IsNotDefaultString("", "x"));
            Assert.Throws<ArgumentNullException>(() => typeof(Note).IsNotDefaultString("Text", "x"));
        }
    }
}
