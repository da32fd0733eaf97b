/*
 * Tolerance-based float comparisons: each extension takes an Epsilon and treats two values as
 * equal when they are identical or differ by strictly less than its value. The ordered checks
 * combine that test with the plain < or >.
 */
using System;

namespace LANRONIX.Tools
{
    internal static class SingleExtensions
    {
        /// <summary>
        /// Equals
        /// </summary>
        public static bool Eq(this float a, float b, Epsilon e)
        {
            return e.IsEqual(a, b);
        }

        /// <summary>
        /// Lesser Equals
        /// </summary>
        public static bool Le(this float a, float b, Epsilon e)
        {
            // With Epsilon 0.01, 1.005f.Le(1.0f, e) is true because the difference 0.005 is inside
            // the tolerance, while 1.005f.Lt(1.0f, e) and 1.0f.Lt(1.005f, e) are both false.
            return (e.IsEqual(a, b) || a < b);
        }

        /// <summary>
        /// Greater Equals
        /// </summary>
        public static bool Ge(this float a, float b, Epsilon e)
        {
            return (e.IsEqual(a, b) || a > b);
        }

        /// <summary>
        /// Not Equals
        /// </summary>
        public static bool Ne(this float a, float b, Epsilon e)
        {
            return e.IsNotEqual(a, b);
        }

        /// <summary>
        /// Lesser
        /// </summary>
        public static bool Lt(this float a, float b, Epsilon e)
        {
            return (e.IsNotEqual(a, b) && a < b);
        }

        /// <summary>
        /// Greater
        /// </summary>
        public static bool Gt(this float a, float b, Epsilon e)
        {
            return (e.IsNotEqual(a, b) && a > b);
        }

        /// <summary>
        /// default(Epsilon) holds 0, which reduces every comparison to exact equality.
        /// </summary>
        public struct Epsilon
        {
            private readonly float _value;

            public Epsilon(float value)
            {
                _value = value;
            }

            internal bool IsEqual(float a, float b)
            {
                // The a == b check covers equal infinities, whose difference is NaN. A NaN operand
                // is never equal to anything and is always not-equal.
                return (a == b || Math.Abs(a - b) < this._value);
            }

            internal bool IsNotEqual(float a, float b)
            {
                return (a != b && !(Math.Abs(a - b) < this._value));
            }
        }
    }
}
