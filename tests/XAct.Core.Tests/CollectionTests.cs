/*
 * Exercises the collection helpers with xUnit: comparers that sort by natural order, by property
 * names, by list positions or by version numbers, comparers built from key or equality functions,
 * and collections that hold no duplicates or show their items as another type. The shared fixtures
 * are a Person with a compact ToString, a small animal hierarchy, and a wrapper that shows a
 * Person as an animal. Each test works on its own lists, so none changes the static People array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using XAct.Collections;
using XAct.Collections.Comparers;
using Xunit;

namespace XAct.Tests
{
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }

        /// <summary>
        /// Name and Age run together so a sorted list can be checked as one string: Cy aged 30
        /// gives "Cy30", and a null Name gives only the age, as in "1".
        /// </summary>
        public override string ToString()
        {
            return Name + Age;
        }
    }

    public interface IAnimal { string Name { get; } }

    public class Dog : IAnimal
    {
        public string Name { get; set; }
    }

    public class Puppy : Dog { }

    public class DogWrapper : IAnimal, IHasInnerItemReadOnly
    {
        private readonly Person _person;

        public DogWrapper(Person person)
        {
            _person = person;
        }

        public string Name
        {
            get { return _person.Name; }
        }

        /// <summary>
        /// The cast goes through object so any T compiles, but asking for a type that Person can't
        /// be cast to fails at run time with InvalidCastException.
        /// </summary>
        public T GetInnerItem<T>()
        {
            return (T) (object) _person;
        }
    }

    public class CollectionTests
    {
        private static readonly Person[] People =
            {
                new Person {Name = "Cy", Age = 30},
                new Person {Name = "Al", Age = 40},
                new Person {Name = "Bo", Age = 30}
            };

        // Job 1
        [Fact]
        public void Job01_NaturalOrderSortsBothWays()
        {
            var list = new ArrayList {"b", "c", "a"};

            list.Sort(new AscendingComparer<string>());
            Assert.Equal(new[] {"a", "b", "c"}, list.Cast<string>());

            list.Sort(new DescendingComparer<string>());
            Assert.Equal(new[] {"c", "b", "a"}, list.Cast<string>());
        }

        // Job 2
        [Fact]
        public void Job02_SortsByPropertyNames()
        {
            var list = People.ToList();

            // Property names match whatever their case ("age"). The two 30-year-olds tie on Age
            // and are ordered by Name, so the result is Bo30, Cy30, Al40.
            list.Sort(new GenericComparer<Person>("age", "Name"));
            Assert.Equal("Bo30 Cy30 Al40", string.Join(" ", list));

            // Descending applies to every key, so Al40 comes first and the tie at 30 puts Cy
            // before Bo.
            list.Sort(new GenericComparer<Person>(SortDirection.Descending, "Age", "Name"));
            Assert.Equal("Al40 Cy30 Bo30", string.Join(" ", list));

            // An unknown property name fails when the comparer is built, not when it first
            // compares.
            Assert.Throws<ArgumentException>(() => new GenericComparer<Person>("Height"));

            var withNoName = new List<Person> {new Person {Age = 1}, People[0], People[1]};
            // The person with a null Name sorts before the named ones.
            withNoName.Sort(new GenericComparer<Person>("Name"));
            Assert.Equal("1 Al40 Cy30", string.Join(" ", withNoName));
        }

        // Job 3
        [Fact]
        public void Job03_SortsListsByInnerPositions()
        {
            var rows = new List<object[]> {new object[] {"b", 2}, new object[] {"a", 2}, new object[] {"c", 1}};

            // Sorts by position 1, then by position 0: c has 1, and the tie at 2 puts a before b.
            rows.Sort(new GenericSubListComparer<object[]>(1, 0));
            Assert.Equal("c a b", string.Join(" ", rows.Select(r => r[0])));

            rows.Sort(new GenericSubListComparer<object[]>(SortDirection.Descending, 0));
            Assert.Equal("c b a", string.Join(" ", rows.Select(r => r[0])));

            // A null at the sorted position comes first in ascending order.
            rows.Add(new object[] {null, 3});
            rows.Sort(new GenericSubListComparer<object[]>(0));
            Assert.Null(rows[0][0]);
        }

        // Job 4
        [Fact]
        public void Job04_ComparesVersionsOnTheFirstThreePositionsBothHave()
        {
            var comparer = new VersionComparer();

            // Positions compare as numbers, not as text: 2 is less than 10 at the second position,
            // so the result is -1.
            Assert.Equal(-1, comparer.Compare(new[] {1, 2, 3}, new[] {1, 10, 0}));
            Assert.Equal(1, comparer.Compare(new[] {2}, new[] {1, 9}));
            // Only the first three positions count, so the differing fourth numbers still give 0.
            Assert.Equal(0, comparer.Compare(new[] {1, 2, 3, 4}, new[] {1, 2, 3, 9}));
            // Only positions that both arrays have are compared, so the extra 7 doesn't make the
            // longer array greater.
            Assert.Equal(0, comparer.Compare(new[] {1, 2}, new[] {1, 2, 7}));
        }

        // Job 5
        [Fact]
        public void Job05_EqualityByKeyOrFunction()
        {
            Assert.Equal(2, People.Distinct(new FuncComparer<Person>(p => p.Age)).Count());
            // An array key compares element by element, so {30, Cy} and {30, Bo} differ and all
            // three people stay.
            Assert.Equal(3, People.Distinct(new FuncComparer<Person>(p => new object[] {p.Age, p.Name})).Count());

            var names = new[] {"a", "A", "b"};
            // With an equality function, "A" counts as a duplicate of "a", and Distinct keeps the
            // first one it met.
            Assert.Equal(new[] {"a", "b"}, names.Distinct(new FuncComparer<string>((x, y) => string.Equals(x, y, StringComparison.OrdinalIgnoreCase))));
            Assert.Equal(2, People.Distinct(new FuncComparer<Person>((x, y) => x.Age == y.Age)).Count());
            // Both new people have null Names, so their keys are equal and they count as one.
            Assert.Equal(2, new[] {new Person(), People[0], new Person()}.Distinct(new FuncComparer<Person>(p => p.Name)).Count());
        }

        // Job 6
        [Fact]
        public void Job06_HashSetCollectionHoldsNoDuplicates()
        {
            // The comparer passed in decides duplicates, so "A" is dropped as equal to "a" when
            // case is ignored.
            var set = new HashSetCollection<string>(StringComparer.OrdinalIgnoreCase) {"a", "A", "b"};

            Assert.Equal(2, set.Count);
            Assert.True(set.Contains("B"));
            Assert.True(set.Remove("b"));
            var array = new string[2];
            // Only "a" remains after the removal, so copying from index 1 leaves slot 0 at its
            // default of null.
            set.CopyTo(array, 1);
            Assert.Equal(new[] {null, "a"}, array);
        }

        // Job 7
        [Fact]
        public void Job07_CovariantCollectionExposesItsItemsAsAnotherType()
        {
            var dogs = new List<Dog>();
            var animals = new CovariantCollection<IAnimal, Dog>(dogs);
            var rex = new Dog {Name = "Rex"};

            animals.Add(rex);
            animals.Add(new Dog {Name = "Fido"});

            Assert.Equal(2, dogs.Count);
            Assert.True(animals.Contains(rex));
            Assert.Equal(new[] {"Rex", "Fido"}, animals.Select(a => a.Name));
            Assert.True(animals.Remove(rex));
            var puppy = new Puppy {Name = "Pip"};
            animals.Add(puppy);
            Assert.True(animals.Contains(puppy));
            Assert.True(animals.Remove(puppy));
            // The wrapped list comes back as the same instance, not as a copy.
            Assert.Same(dogs, ((IHasInnerItemReadOnly) animals).GetInnerItem<ICollection<Dog>>());
            Assert.Throws<ArgumentNullException>(() => animals.Add(null));
        }

        // Job 8
        [Fact]
        public void Job08_ObjectWrapperCollectionShowsEntitiesThroughWrappers()
        {
            var people = new List<Person>();
            var animals = new ObjectWrapperCollection<Person, DogWrapper, IAnimal>(people);

            animals.Add(new DogWrapper(People[0]));

            // Adding a wrapper puts its inner Person, not the wrapper, into the list.
            Assert.Same(People[0], people.Single());
            Assert.Equal("Cy", animals.Single().Name);
            // A fresh wrapper around the same Person is found, so matching goes by the inner item.
            Assert.True(animals.Contains(new DogWrapper(People[0])));

            // An IAnimal that isn't a DogWrapper is refused. The message is the resource format
            // filled with the given item's type first and the wrapper type second.
            var exception = Assert.Throws<ArgumentException>(() => animals.Add(new Dog()));
            Assert.Equal(string.Format(Properties.Resources.ErrMsgItemIsNotOfRightType, typeof(Dog), typeof(DogWrapper)), exception.Message);
            Assert.Throws<ArgumentException>(() => animals.Remove(new Dog()));

            Assert.True(animals.Remove(new DogWrapper(People[0])));
            Assert.Empty(people);
        }
    }
}
