/*
 * Each test first passes a valid value, which must not throw, then checks the exception type,
 * ParamName and message for failing input. A third argument replaces the default message, and an
 * exception object given in place of a name is thrown itself.
 */
using System;
using Hosting.Internal.Utils;
using Xunit;

namespace Hosting.Tests
{
    public class GuardTests
    {
        [Fact]
        public void NotNull_ThrowsArgumentNullExceptionForNull()
        {
            Guard.NotNull(new object(), "arg");

            var e = Assert.Throws<ArgumentNullException>(() => Guard.NotNull(null, "arg"));
            Assert.Equal("arg", e.ParamName);
            // Without a given message the text matches what ArgumentNullException builds from the
            // name alone.
            Assert.Equal(new ArgumentNullException("arg").Message, e.Message);
            e = Assert.Throws<ArgumentNullException>(() => Guard.NotNull(null, "arg", "given"));
            // Message has the parameter part appended after the given text, so only its start is
            // compared.
            Assert.StartsWith("given", e.Message);
        }

        [Fact]
        public void NotNullOrWhiteSpace_ThrowsArgumentExceptionWithTheArgumentName()
        {
            Guard.NotNullOrWhiteSpace("a", "arg");

            // A single space counts as whitespace and is rejected.
            var e = Assert.Throws<ArgumentException>(() => Guard.NotNullOrWhiteSpace(" ", "arg"));
            Assert.Equal("arg", e.ParamName);
            Assert.StartsWith("Argument must not be null or whitespace", e.Message);
            // Assert.Throws matches the exact type, so null yields a plain ArgumentException here,
            // unlike NotNull.
            e = Assert.Throws<ArgumentException>(() => Guard.NotNullOrWhiteSpace(null, "arg", "given"));
            Assert.Equal("arg", e.ParamName);
            Assert.StartsWith("given", e.Message);
        }

        [Fact]
        public void ChecksWithARequestedException_ThrowThatException()
        {
            var requested = new FormatException();
            Guard.NotNullOrWhiteSpace("a", requested);
            Guard.Requires(true, requested);

            // Assert.Same proves the requested instance is thrown rather than a new one; the empty
            // string fails like whitespace.
            Assert.Same(requested, Assert.Throws<FormatException>(() => Guard.NotNullOrWhiteSpace("", requested)));
            Assert.Same(requested, Assert.Throws<FormatException>(() => Guard.Requires(false, requested)));
        }

        [Fact]
        public void EachNotNullOrWhiteSpace_RejectsANullOrEmptySequenceOrANullOrWhiteSpaceElement()
        {
            // Non-string elements such as an int pass.
            Guard.EachNotNullOrWhiteSpace(new[] { 1 }, "arg");
            Guard.EachNotNullOrWhiteSpace(new[] { "a" }, "arg");

            Assert.Equal("arg", Assert.Throws<ArgumentException>(() => Guard.EachNotNullOrWhiteSpace(new[] { "a", " " }, "arg")).ParamName);
            Assert.Throws<ArgumentException>(() => Guard.EachNotNullOrWhiteSpace(new[] { "a", null }, "arg"));

            // A null sequence gives ArgumentNullException, while an empty one gives a plain
            // ArgumentException.
            Assert.Equal("arg", Assert.Throws<ArgumentNullException>(() => Guard.EachNotNullOrWhiteSpace<int>(null, "arg")).ParamName);
            // A message of only whitespace falls back to the default text, unlike in Positive.
            var e = Assert.Throws<ArgumentException>(() => Guard.EachNotNullOrWhiteSpace(new int[0], "arg", " "));
            Assert.Equal("arg", e.ParamName);
            Assert.StartsWith("Argument must not be empty", e.Message);
            Assert.StartsWith("given", Assert.Throws<ArgumentException>(() => Guard.EachNotNullOrWhiteSpace(new int[0], "arg", "given")).Message);
        }

        [Fact]
        public void Positive_RejectsZeroAndKeepsAGivenMessage()
        {
            Guard.Positive(1, "arg");

            // Zero counts as not positive.
            var e = Assert.Throws<ArgumentException>(() => Guard.Positive(0, "arg"));
            Assert.Equal("arg", e.ParamName);
            Assert.StartsWith("Argument must be a positive number", e.Message);
            // A message of one space is kept as it is: that space plus the appended " (Parameter
            // 'arg')" starts with two spaces.
            Assert.StartsWith("  (Parameter", Assert.Throws<ArgumentException>(() => Guard.Positive(-1, "arg", " ")).Message);
        }

        [Fact]
        public void Requires_ThrowsArgumentExceptionAndValidOperationInvalidOperationException()
        {
            Guard.Requires(true, "arg");
            Guard.ValidOperation(true, "state");

            var e = Assert.Throws<ArgumentException>(() => Guard.Requires(false, "arg", "given"));
            Assert.Equal("arg", e.ParamName);
            Assert.StartsWith("given", e.Message);
            // ValidOperation's second argument is the message itself, and
            // InvalidOperationException appends no parameter part, so the full text is compared.
            Assert.Equal("state", Assert.Throws<InvalidOperationException>(() => Guard.ValidOperation(false, "state")).Message);
        }
    }
}
