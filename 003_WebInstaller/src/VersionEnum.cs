namespace WebInstaller
{
    /// <summary>
    /// Visual Studio version of the installed web project.
    /// </summary>
    public enum VersionEnum
    {
        /// <summary>
        /// Visual Studio 2005 (.NET 2.0).
        /// </summary>
        VS2005,

        /// <summary>
        /// Visual Studio 2008 (.NET 3.5).
        /// </summary>
        VS2008,

        /// <summary>
        /// Visual Studio 2010 (.NET 4.0).
        /// </summary>
        VS2010
    }
}
