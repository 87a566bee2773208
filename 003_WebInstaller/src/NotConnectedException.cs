using System;

namespace WebInstaller
{
    /// <summary>
    /// Exception that is thrown when is not connected.
    /// </summary>
    public class NotConnectedException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NotConnectedException()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message</param>
        public NotConnectedException(string message)
            : base(message)
        {
        }
    }
}
