/*
 * Guard helpers for callers. Argument checks throw ArgumentException, a null argument throws
 * ArgumentNullException, and a state check throws InvalidOperationException. In each case the
 * caller's message becomes the exception text.
 */
using System;

namespace JalreRex.Infraestructura.Common
{
    /// <summary>
    /// Validaciones de argumentos y de estado: cada una lanza una excepción con el mensaje dado cuando no se cumple.
    /// </summary>
    public static class AssertionConcern
    {
        public static void AssertArgumentEquals(object object1, object object2, string message)
        {
            // Uses static object.Equals: two nulls are equal, one null is not, and otherwise the
            // first object's Equals decides. A boxed 1 and 1L differ.
            if (!Equals(object1, object2))
                throw new ArgumentException(message);
        }

        public static void AssertArgumentNotEquals(object object1, object object2, string message)
        {
            if (Equals(object1, object2))
                throw new ArgumentException(message);
        }

        public static void AssertArgumentNotEmpty(string value, string message)
        {
            // Both null and "" fail. Text made only of spaces passes.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException(message);
        }

        public static void AssertArgumentNotNull(object value, string message)
        {
            if (value == null)
                throw new ArgumentNullException(message, (Exception)null);
        }

        public static void AssertArgumentTrue(bool value, string message)
        {
            if (!value)
                throw new ArgumentException(message);
        }

        public static void AssertStateTrue(bool value, string message)
        {
            if (!value)
                throw new InvalidOperationException(message);
        }
    }
}
