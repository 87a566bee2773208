/*
 * Drives a console installation into a local IIS web site from command-line arguments. Run creates
 * the Installer first, because Parse needs its helper to resolve a build version. Parse then fills
 * the fields, checks that both -d and -s were given, and maps the site name to an IIS path by
 * scanning the sites reported for localhost. Only when Parse returns true are the fields copied
 * onto the Installer, the full or minimal component list chosen, and Install started.
 * ConsoleProgressLog prints events as whole lines and activity indicators without a newline, and
 * ignores progress values.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
namespace WebInstaller
{
    public class ConsoleProgressLog : IProgressLog
    {
        public void LogEvent(string message)
        {
            Console.WriteLine(message);
        }

        public void LogActivityIndicator(string message)
        {
            // Write adds no newline, so successive indicators stay on the same console line.
            Console.Write(message);
        }

        public void SetProgress(int progress)
        {
        }
    }
    public class CmdLine
    {
        /// <summary>
        /// These defaults of VS2008 and a full install apply when no version or mode argument is
        /// given.
        /// </summary>
        private VersionEnum version = VersionEnum.VS2008;
        private bool fullInstall = true;
        private Installer install;
        private string targetPath;
        private string userFriendlyIISPath;
        private string targetIISPath;
        private bool rootInstallation;
        public void Run(string[] args)
        {
            // Must come before Parse, since the -d branch calls install.InstallerHelper.
            install = new Installer();

            if (Parse(args))
            {
                install.Version = version;
                // The target is always the local IIS; no argument selects another.
                install.Target = TargetLocationEnum.LocalIIS;
                install.TargetDirectory = targetPath;
                install.IISpath = targetIISPath;
                install.SiteName = userFriendlyIISPath;
                install.RootDirInstalation = rootInstallation;
                install.ProgressLog = new ConsoleProgressLog();
                if (fullInstall)
                {
                    install.Components = install.InstallerHelper.GetComponentsToInstall();
                }
                else
                {
                    install.Components = install.InstallerHelper.GetComponentsForMinimalInstallation();
                }
                

                install.Install(null);
            }
        }
        private bool Parse(string[] args)
        {
            // Arguments are handled in order, so a later one overrides an earlier one of the same
            // kind, e.g. "minimal full" ends with a full install.
            foreach (string arg in args)
            {
                // Keywords match regardless of case; an argument that matches no keyword and
                // starts with neither -d nor -s is silently ignored.
                switch (arg.ToLower())
                {
                    case "vs2005":
                        version = VersionEnum.VS2005;
                        break;
                    case "vs2008":
                        version = VersionEnum.VS2008;
                        break;
                    case "vs2010":
                        version = VersionEnum.VS2010;
                        break;
                    case "full":
                        fullInstall = true;
                        break;
                    case "minimal":
                        fullInstall = false;
                        break;
                    case "root":
                        rootInstallation = true;
                        break;
                    case "help":
                    case "h":
                    case "-?":
                    case "-help":
                    case "-h":
                    case "/?":
                    case "/h":
                        // Returning here stops parsing, so Run installs nothing even if the other
                        // arguments were valid.
                        PrintHelp();
                        return false;
                    default:
                        if (arg.StartsWith("-d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The value follows the prefix with no separator: "-dC:\site" gives
                            // "C:\site", while a bare "-d" gives an empty string that still passes
                            // the null check below.
                            targetPath = arg.Substring(2);
                            // The "$build$" token is found and replaced in any case; a null build
                            // version leaves the token in the path.
                            if (targetPath.ToLower().Contains("$build$"))
                            {
                                var buildVersion = install.InstallerHelper.GetBuildVersion();
                                if (buildVersion != null)
                                {
                                    // Regex.Escape makes the dollar signs literal and IgnoreCase
                                    // matches any casing, so with build "7.0.1" the path
                                    // "C:\$Build$\" becomes "C:\7_0_1\".
                                    targetPath = Regex.Replace(targetPath, Regex.Escape("$build$"), buildVersion.Replace('.', '_'), RegexOptions.IgnoreCase);
                                }
                            }
                        }
                        else if (arg.StartsWith("-s", StringComparison.InvariantCultureIgnoreCase))
                        {
                            userFriendlyIISPath = arg.Substring(2);
                        }
                        break;
                }
            }

            // Option -s refers to web site name on IIS, option -d refers to sites physical path. To avoid problems with non-existing web sites or sites using executables as their physical path,
            // web sites on the local machine must be loaded and their names compared to option -s to retrieve the correct IIS path that will be used for the installation. If no valid value is 
            // passed to either of these options, the method will display an error message and return false.

            if ((userFriendlyIISPath == null) || (targetPath == null))
            {
                Console.WriteLine("Target path or IIS path is missing.");
                return false;
            }

            var ds = IISHelper.GetWebSites("localhost");
            if ((ds != null) && (ds.Rows != null) && (ds.Rows.Count > 0))
            {
                // Lowercasing once here, together with lowercasing each row's name, makes the
                // match case-insensitive.
                userFriendlyIISPath = userFriendlyIISPath.ToLower();
                foreach (System.Data.DataRow row in ds.Rows)
                {
                    // The loop does not stop at a match, so if several rows carry the same name
                    // the last one wins.
                    if ((Convert.ToString(row["SiteName"])).ToLower() == userFriendlyIISPath)
                    {
                        targetIISPath = Convert.ToString(row["IISPath"]);
                    }
                }
            }
            else
            {
                Console.WriteLine("No web sites found on current machine.");
                return false;
            }

            // Reached when sites exist but none has the name given with -s.
            if (targetIISPath == null)
            {
                Console.WriteLine("Unknown IIS path.");
                return false;
            }

            return true;
        }
        private void PrintHelp()
        {
            string[] help = 
            {
                "",
                "Parameters: ",
                " -d<dir>   target dir ( \"-dc:\\inetpub\\wwwroot\\KenticoCMS\\\" )", 
                " -s<site>  web site name ( \"-sDefault Web Site\" )",
                " vs2005 ",
                " vs2008 ",
                " vs2010 ",
                " full      full installation",
                " minimal   minimal installation",
                " root      installation to the root"
            };

            foreach (var line in help)
            {
                Console.WriteLine(line);
            }
        }
    }
}
