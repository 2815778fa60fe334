/*
 * Argument and state checks that return silently when a condition holds and otherwise throw.
 * Failures raise ArgumentNullException, ArgumentException, InvalidOperationException or an
 * exception the caller supplies. The JetBrains attributes tell static analysis that the checked
 * value holds after the call. Most overloads replace a blank message with a default text, but
 * Positive and Requires use the caller's message differently.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;


namespace Hosting.Internal.Utils
{
    public static class Guard
    {
        /// <summary>
        /// Throws ArgumentNullException for a null sequence and ArgumentException when it has no
        /// elements or holds a null or whitespace element.
        /// </summary>
        [AssertionMethod]
        public static void EachNotNullOrWhiteSpace<T>([NotNull] IEnumerable<T> argumentValues, string argumentName, string message = null)
        {
            // The null check runs first so the Any calls below never see a null sequence.
            Guard.NotNull(argumentValues, argumentName, message);
            // The sequence may be enumerated twice here, and either test failing rejects it. For
            // example, an empty sequence fails, and so does ["a", " "]. Elements that are not
            // strings are checked only for null.
            if (!argumentValues.Any() || argumentValues.Any(value => value == null || value is string text && string.IsNullOrWhiteSpace(text)))
            {
                if (string.IsNullOrWhiteSpace(message))
                {
                    throw new ArgumentException("Argument must not be empty or hold a null or whitespace element", argumentName);
                }
                throw new ArgumentException(message, argumentName);
            }
        }

        [AssertionMethod, ContractAnnotation("halt <= argumentValue: null")]
        public static void NotNull([AssertionCondition(AssertionConditionType.IS_NOT_NULL)] object argumentValue, string argumentName, string message = null)
        {
            // Null is the only failing value, so an empty string passes here, unlike in
            // NotNullOrWhiteSpace.
            if (argumentValue == null)
            {
                // A null, empty or whitespace message falls back to the constructor that has only
                // the parameter name.
                if (string.IsNullOrWhiteSpace(message))
                {
                    throw new ArgumentNullException(argumentName);
                }
                throw new ArgumentNullException(argumentName, message);
            }
        }

        /// <summary>
        /// The caller builds the exception in advance, so this overload can raise any exception
        /// type for a null, empty or whitespace string.
        /// </summary>
        [ContractAnnotation("halt <= value: null")]
        [AssertionMethod]
        public static void NotNullOrWhiteSpace([AssertionCondition(AssertionConditionType.IS_NOT_NULL)] string value, Exception requestedException)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw requestedException;
            }
        }

        [AssertionMethod, ContractAnnotation("halt <= argumentValue: null")]
        public static void NotNullOrWhiteSpace([AssertionCondition(AssertionConditionType.IS_NOT_NULL)] string argumentValue, string argumentName, string message = null)
        {
            if (string.IsNullOrWhiteSpace(argumentValue))
            {
                if (string.IsNullOrWhiteSpace(message))
                {
                    throw new ArgumentException("Argument must not be null or whitespace", argumentName);
                }
                throw new ArgumentException(message, argumentName);
            }
        }

        [AssertionMethod]
        public static void Positive(int argumentValue, string argumentName, string message = null)
        {
            // Zero fails along with negative values: 0 throws and 1 passes.
            if (argumentValue <= 0)
            {
                // The ?? operator replaces only a null message, so an empty or whitespace message
                // is used as given.
                throw new ArgumentException(message ?? "Argument must be a positive number", argumentName);
            }
        }

        [ContractAnnotation("halt <= condition: false")]
        [AssertionMethod]
        public static void Requires([AssertionCondition(AssertionConditionType.IS_TRUE)] bool condition, Exception requestedException)
        {
            if (!condition)
            {
                throw requestedException;
            }
        }

        [ContractAnnotation("halt <= condition: false")]
        [AssertionMethod]
        public static void Requires([AssertionCondition(AssertionConditionType.IS_TRUE)] bool condition, string argumentName, string message = null)
        {
            if (!condition)
            {
                // The message is passed on unchanged, so a null message gives ArgumentException's
                // default text.
                throw new ArgumentException(message, argumentName);
            }
        }

        [ContractAnnotation("halt <= condition: false")]
        [AssertionMethod]
        public static void ValidOperation([AssertionCondition(AssertionConditionType.IS_TRUE)] bool condition, string message)
        {
            // This check raises InvalidOperationException, which suits conditions about object
            // state rather than about one argument.
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }
    }
}
