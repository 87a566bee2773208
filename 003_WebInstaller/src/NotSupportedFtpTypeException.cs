using System;

namespace WebInstaller
{
    /// <summary>
    /// Exception that is thrown when FTP type is not supported.
    /// </summary>
    public class NotSupportedFtpTypeException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NotSupportedFtpTypeException()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message</param>
        public NotSupportedFtpTypeException(string message)
            : base(message)
        {
        }
    }
}
