/*
 * Exception type the connection wrapper raises when the native core fails.
 */
using System;

namespace Normero.ConnectionHandling
{
    public class ConnectException : ApplicationException
    {
        public ConnectException(string message)
            : base(message)
        {
        }
    }
}
