/*
 * Serializable exception with the three standard constructors, each passing any message and inner
 * exception straight to Exception.
 */
using System;

namespace LANRONIX.Device
{
    [Serializable]
    public class InvalidArticleNoException : Exception
    {
        public InvalidArticleNoException()
        {
        }

        public InvalidArticleNoException(string message)
            : base(message)
        {
        }

        public InvalidArticleNoException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
