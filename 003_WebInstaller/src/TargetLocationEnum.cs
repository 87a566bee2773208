namespace WebInstaller
{
    /// <summary>
    /// Where the installer puts the web files.
    /// </summary>
    public enum TargetLocationEnum
    {
        /// <summary>
        /// Virtual directory on the local IIS server.
        /// </summary>
        LocalIIS,

        /// <summary>
        /// Folder opened as a Visual Studio web project.
        /// </summary>
        VS2005,

        /// <summary>
        /// Folder to be copied to a remote server.
        /// </summary>
        Remote,

        /// <summary>
        /// Folder on an FTP server.
        /// </summary>
        FTP
    }
}
