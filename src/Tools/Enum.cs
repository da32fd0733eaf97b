namespace LANRONIX.Tools
{
    using System;

    /// <summary>
    /// Typed wrapper over Enum.IsDefined. T is unconstrained, so a non-enum T makes the underlying
    /// call throw ArgumentException.
    /// </summary>
    static class Enum<T>
    {
        /// <summary>Returns an indication whether a constant with a specified value exists in a specified enumeration.</summary>
        /// <param name="value">The value or name of a constant in <typeparamref name="T"/>.</param>
        /// <returns>true if a constant in <typeparamref name="T"/> has a value equal to value; otherwise, false.</returns>
        public static bool IsDefined(object value)
        {
            return Enum.IsDefined(typeof(T), value);
        }
    }
}
