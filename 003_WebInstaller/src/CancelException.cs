using System;

namespace WebInstaller
{
    /// <summary>
    /// Exception used when the operation is being cancelled
    /// </summary>
    public class CancelException : Exception
    {
        /// <summary>
        /// Carries no message; callers distinguish cancellation by the exception type.
        /// </summary>
        public CancelException()
        {
        }
    }
}
