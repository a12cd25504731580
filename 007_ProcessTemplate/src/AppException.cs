/*
 * Application error raised with a message only; it adds no data of its own.
 */
using System;
using Kouteizu.DataType;

namespace ProcessTemplate
{
    class AppException : ApplicationException
    {
        internal AppException(string message)
            : base(message)
        {
        }
    }
}
