/*
 * Defines an exception type whose constructor is assembly-internal, so callers can catch it.
 */
using System;

namespace BarRelocator
{
    public class BarRelocatorException : Exception
    {
        /// <summary>
        /// Omitted arguments reach the base Exception as null.
        /// </summary>
        internal BarRelocatorException(string message = null, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
