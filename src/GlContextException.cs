/*
 * Exception subclass with a message constructor and one that also wraps an inner exception.
 */
using System;

namespace checkCIF_DFT
{
    internal class GlContextException : Exception
    {
        public GlContextException(string message) : base(message) { }
        public GlContextException(string message, Exception inner) : base(message, inner) { }
    }
}
