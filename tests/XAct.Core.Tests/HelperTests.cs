/*
 * Exercises small helpers with xUnit: new categorization entities, combined predicate expressions,
 * random numbers and jittered time spans, and the text forms of stacks, query strings, tasks and
 * byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using XAct.Categorization;
using XAct.Messages;
using Xunit;

namespace XAct.Tests
{
    public class HelperTests
    {
        // Job 31
        [Fact]
        public void Job31_NewEntitiesHaveADistributedIdAndAreEnabled()
        {
            var tag = new Tag();
            var category = new TagCategory();

            Assert.NotEqual(Guid.Empty, tag.Id);
            // Each entity gets its own Id when it is constructed, so two new Tags differ.
            Assert.NotEqual(tag.Id, new Tag().Id);
            Assert.True(tag.Enabled);
            Assert.NotEqual(Guid.Empty, category.Id);
            Assert.True(category.Enabled);

            Assert.Equal("[Resource:filter/key, ArgCount:2]", new MessageCodeMetadata("filter", "key", 2).ToString());
        }

        // Job 32
        [Fact]
        public void Job32_PredicatesAreCombined()
        {
            Expression<Func<int, bool>> aboveOne = x => x > 1;
            Expression<Func<int, bool>> belowFive = x => x < 5;

            Func<int, bool> between = aboveOne.And(belowFive).Compile();
            Func<int, bool> either = aboveOne.Or(belowFive).Compile();

            Assert.Equal(new[] {2, 3, 4}, Enumerable.Range(0, 7).Where(between));
            // Every integer is either above 1 or below 5, so Or keeps all seven numbers from 0 to
            // 6.
            Assert.Equal(7, Enumerable.Range(0, 7).Count(either));
            // PredicateBuilder.True starts an And chain, and False starts an Or chain, without
            // changing the result.
            Assert.Equal(new[] {2, 3, 4}, Enumerable.Range(0, 7).Where(ExpressionExtensions.PredicateBuilder.True<int>().And(aboveOne).And(belowFive).Compile()));
            Assert.Equal(new[] {0, 1}, Enumerable.Range(0, 7).Where(ExpressionExtensions.PredicateBuilder.False<int>().Or(x => x < 2).Compile()));
        }

        // Job 33
        [Fact]
        public void Job33_SmallHelpers()
        {
            var random = new Random(1);
            for (int i = 0; i < 100; i++)
            {
                // The upper bound is exclusive: Random(3) gives 0 to 2, and Random(5, 8) gives 5
                // to 7.
                Assert.InRange(random.Random(3), 0, 2);
                Assert.InRange(random.Random(5, 8), 5, 7);
                // 8 seconds varies by up to a second either way, and 400 ms with argument 4 varies
                // by up to 100 ms, a quarter.
                Assert.InRange(TimeSpan.FromSeconds(8).AddRandonmess().TotalMilliseconds, 7000, 9000);
                Assert.InRange(TimeSpan.FromMilliseconds(400).AddRandonmess(4).TotalMilliseconds, 300, 500);
            }
            Assert.Throws<ArgumentNullException>(() => ((Random) null).Random(3));

            var stack = new Stack<string>(new[] {"a", "b\"c"});
            // Items are read from the top, so the last one pushed comes first. They are joined
            // with a comma and a space, inner quotes are doubled, and the whole string is wrapped
            // in quotes.
            Assert.Equal("\"b\"\"c, a\"", stack.StackToString());
            Assert.Equal("\"\"", new Stack<int>().StackToString());

            Assert.Equal(new Dictionary<string, string> {{"a", "1"}, {"b", "two"}}, new Uri("http://host/path?a=1&b=two").Parameters());
            Assert.Empty(new Uri("http://host/path").Parameters());
            // A key with no value maps to an empty string, and the values of a repeated key are
            // joined with a comma.
            Assert.Equal(new Dictionary<string, string> {{"a", ""}, {"b", "1,2"}}, new Uri("http://host/path?a&b=1&b=2").Parameters());

            Assert.Equal(3, Task.FromResult(3).WaitAndGetResult());
            Assert.Throws<TimeoutException>(() => Task.Delay(1000).ContinueWith(t => 3).WaitAndGetResult(10));

            var bytes = new byte[] {0x0A, 0xFF, 0x41};
            Assert.Equal("0AFF41", bytes.ToHexString());
            // The 24 bits of 0A FF 41 split into the 6-bit values 2, 47, 61 and 1, which encode as
            // C, v, 9, B.
            Assert.Equal("Cv9B", ConversionExtensions.ByteArrayToBase64(bytes));
            Assert.Equal(string.Empty, ConversionExtensions.ByteArrayToBase64(null));
            Assert.Equal(new[] {'\n', '\u00FF', 'A'}, bytes.ByteArrayToCharArray());
            Assert.Null(((byte[]) null).ByteArrayToCharArray());
            Assert.Throws<ArgumentNullException>(() => ((byte[]) null).ToHexString());
        }
    }
}
