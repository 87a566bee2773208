/// <summary>
/// Application methods (sample package).
/// </summary>
public class CMSAppBase
{
    const string APP_VERSION = "5.5";
}
