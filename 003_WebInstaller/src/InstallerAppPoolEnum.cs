namespace WebInstaller
{
    /// <summary>
    /// Managed pipeline mode of the application pool created on IIS 7.
    /// </summary>
    public enum InstallerAppPoolEnum
    {
        /// <summary>
        /// Classic pipeline mode.
        /// </summary>
        Classic,

        /// <summary>
        /// Integrated pipeline mode.
        /// </summary>
        Integrated
    }
}
