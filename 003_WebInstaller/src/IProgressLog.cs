namespace WebInstaller
{
    /// <summary>
    /// Receives the installer's messages and progress.
    /// </summary>
    public interface IProgressLog
    {
        /// <summary>
        /// Logs one message on its own line.
        /// </summary>
        /// <param name="message">Message</param>
        void LogEvent(string message);

        /// <summary>
        /// Appends a short text (a dot, "Done") to the current line.
        /// </summary>
        /// <param name="message">Text to append</param>
        void LogActivityIndicator(string message);

        /// <summary>
        /// Sets the progress in percent.
        /// </summary>
        /// <param name="progress">Progress 0-100</param>
        void SetProgress(int progress);
    }
}
