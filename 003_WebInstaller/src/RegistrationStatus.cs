namespace WebInstaller
{
    /// <summary>
    /// State of the ASP.NET ISAPI extension in IIS 6.
    /// </summary>
    public enum RegistrationStatus
    {
        /// <summary>
        /// Registered and allowed.
        /// </summary>
        Enabled,

        /// <summary>
        /// Registered but prohibited.
        /// </summary>
        Disabled,

        /// <summary>
        /// Not registered at all.
        /// </summary>
        NotRegistered
    }
}
