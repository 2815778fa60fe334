/*
 * Checks the masking, prefix-joining and ordinal comparison extensions on string.
 */
using System;
using Hosting.Internal.Utils;
using Xunit;

namespace Hosting.Tests
{
    public class StringUtilsTests
    {
        [Fact]
        public void Mask_ShowsPrefixAndPostfixOnlyOfALongerValue()
        {
            // Eight characters keep three at each end with three stars between.
            Assert.Equal("abc***fgh", "abcdefgh".Mask());
            // Six characters give five stars, so the output does not follow the input length.
            Assert.Equal("*****", "abcdef".Mask());
            // A negative prefix argument is rejected by its name.
            Assert.Equal("prefix", Assert.Throws<ArgumentException>(() => "abcdefgh".Mask(-1)).ParamName);
            Assert.Throws<ArgumentNullException>(() => StringUtils.Mask(null));
        }

        [Fact]
        public void AppendPrefix_JoinsWithADotUnlessThePrefixIsEmpty()
        {
            Assert.Equal("a.b", StringUtils.AppendPrefix("a", "b"));
            // An empty prefix adds no leading dot.
            Assert.Equal("b", StringUtils.AppendPrefix("", "b"));
        }

        [Fact]
        public void Equals_ComparesOrdinallyWithOrWithoutCase()
        {
            Assert.True("ABC".EqualsIgnoreCase("abc"));
            Assert.False("ABC".EqualsOrdinal("abc"));
            Assert.True("abc".EqualsOrdinal("abc"));
        }
    }
}
