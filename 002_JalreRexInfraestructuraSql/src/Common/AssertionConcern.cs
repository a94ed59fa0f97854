using System;

namespace JalreRex.Infraestructura.Common
{
    /// <summary>
    /// Guards for arguments and state: each throws with the given message when its condition fails.
    /// </summary>
    public static class AssertionConcern
    {
        public static void AssertArgumentNotNull(object value, string message)
        {
            if (value == null)
                throw new ArgumentNullException(null, message);
        }

        public static void AssertArgumentNotEmpty(string value, string message)
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException(message);
        }

        public static void AssertArgumentTrue(bool value, string message)
        {
            if (!value)
                throw new ArgumentException(message);
        }

        public static void AssertArgumentEquals(object value1, object value2, string message)
        {
            if (!Equals(value1, value2))
                throw new ArgumentException(message);
        }

        public static void AssertArgumentNotEquals(object value1, object value2, string message)
        {
            if (Equals(value1, value2))
                throw new ArgumentException(message);
        }

        public static void AssertStateTrue(bool value, string message)
        {
            if (!value)
                throw new InvalidOperationException(message);
        }
    }
}
