using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Start of the program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// With arguments the installation runs from the command line, without them the wizard opens.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                new CmdLine().Run(args);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.Run(new MainForm());
            }
        }
    }
}
