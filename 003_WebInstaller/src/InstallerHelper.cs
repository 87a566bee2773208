using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;


namespace WebInstaller
{
    public class InstallerHelper
    {
        /// <summary>
        /// Class containing source directory, destination directory, remove paths and component name.
        /// </summary>
        #region "Private class"

        public class DstSrcItem
        {
            public string CodeName;
            public string Destination;
            public string[] Source;
            public string ModuleFile;
            public string[] ToRemove;

            public DstSrcItem(string codeName, string dst, string[] src, string moduleFile, string[] toRemove)
            {
                CodeName = codeName;
                Destination = dst;
                Source = src;
                ModuleFile = moduleFile;
                ToRemove = toRemove;
            }


            public DstSrcItem(string itemData)
            {
                if (itemData != null)
                {
                    // Expects exactly five ';'-separated fields:
                    // code;destination;source;moduleFile;toRemove. Any other count leaves every
                    // field null. Such an item is then never listed as installed-checkable and
                    // contributes no paths.
                    string[] split = itemData.Trim(';').Split(';');
                    if (split.Length == 5)
                    {
                        CodeName = split[0];
                        Destination = split[1];
                        // The string form carries only one source and one remove path, unlike the
                        // array constructor.
                        Source = new string[] { split[2] };
                        ModuleFile = split[3];
                        ToRemove = new string[] { split[4] };
                    }
                }
            }
        }

        #endregion


        #region "Constants"

        /// <summary>
        /// Unique string determining the installation version.
        /// </summary>
        public const string VERSION_UNIQUE_STRING = "const string APP_VERSION = \"5.5\";";


        /// <summary>
        /// Web code name constant
        /// </summary>
        public const string WEB_CORE = "core";
        /// <summary>
        /// Web context help code name constant
        /// </summary>
        public const string WEB_CONTEXT_HELP = "cnth";
        /// <summary>
        /// Database scripts code name constant
        /// </summary>
        public const string WEB_DBSCRIPTS = "db";

        /// <summary>
        /// Template code name constant prefix.
        /// </summary>
        public const string TEMPLATES_PREFIX = "templ_";
        /// <summary>
        /// This template is mapped explicitly in the static table and is skipped when the Templates
        /// folder is scanned.
        /// </summary>
        public const string TEMPLATES_BS = "templ_bs";

        /// <summary>
        /// Culture code name constant prefix.
        /// </summary>
        public const string CULTURE_PREFIX = "ui_";
        /// <summary>
        /// Maps the "default" resources folder, which the culture scan skips.
        /// </summary>
        public const string CULTURE_ENEN = "ui_enen";

        /// <summary>
        /// Modules code name constant prefix.
        /// </summary>
        public const string MODULES_PREFIX = "mod_";
        public const string MODULES_BIZ = "mod_biz";
        public const string MODULES_BLOG = "mod_blog";
        public const string MODULES_COMM = "mod_comm";
        public const string MODULES_ECOM = "mod_ecom";
        public const string MODULES_BOOK = "mod_book";
        public const string MODULES_FORM = "mod_form";
        public const string MODULES_MEDIA = "mod_med";
        public const string MODULES_BRD = "mod_brd";
        public const string MODULES_MESG = "mod_mesg";
        public const string MODULES_NEWS = "mod_news";
        public const string MODULES_NOTF = "mod_notf";
        public const string MODULES_POLL = "mod_poll";
        public const string MODULES_REP = "mod_rep";
        public const string MODULES_STAG = "mod_stag";
        public const string MODULES_SHARE = "mod_share";

        /// <summary>
        /// Spell checker code name constant prefix.
        /// </summary>
        public const string SPELL_PREFIX = "spell_";

        /// <summary>
        /// Covers both the en-GB and en-US dictionary files, which the dictionary scan skips.
        /// </summary>
        public const string SPELL_ENGB = "spell_engb";

        /// <summary>
        /// Macro for current version "##VER##".
        /// The macro will be replaced by current version directory e.g. "VS2008".
        /// </summary>
        public const string VERSION_MACRO = "##VER##";

        /// <summary>
        /// Api minimal code
        /// </summary>
        public const string MINIMAL_INSTALLATION_LIST = WEB_CORE + ";" + WEB_DBSCRIPTS + ";" + TEMPLATES_BS + ";" + CULTURE_ENEN + ";" + SPELL_ENGB;

        #endregion


        #region "Variables"

        /// <summary>
        /// Table with all the components data
        /// </summary>
        private static object[,] mDstSrcTable = 
        {
                                            {WEB_CORE, @"\", 
                                                       new string[]{@"\Web",@"\Versions\"+VERSION_MACRO}, 
                                                       null, 
                                                       null}, 
                                            {WEB_CONTEXT_HELP, @"\CMSHelp", 
                                                               new string[]{@"\ContextHelp"}, 
                                                               @"\CMSHelp", 
                                                               new string[]{@"\CMSHelp"}}, 
                                            {WEB_DBSCRIPTS, @"\App_Data\Install\SQL", 
                                                            new string[]{@"\SQL"}, 
                                                            @"\App_Data\Install\SQL", 
                                                            null},
                                            {TEMPLATES_BS, @"\App_Data\Templates\BlankSite",
                                                           new string[]{@"\Templates\BlankSite"}, 
                                                           @"\App_Data\Templates\BlankSite", 
                                                           null},  
                                            {CULTURE_ENEN, @"\CMSResources\",
                                                           new string[]{@"\Resources\default"}, 
                                                           @"\CMSResources\", 
                                                           null},  
                                            {MODULES_BIZ, @"\",
                                                          new string[]{@"\Modules\BizForms"}, 
                                                          @"\CMSModules\BizForms", 
                                                          new string[]{@"\CMSModules\BizForms", @"\CMSWebParts\BizForms"}}, 
                                            {MODULES_BLOG, @"\",
                                                           new string[]{@"\Modules\Blogs", @"\Modules\DLLs\Blogs\" + VERSION_MACRO}, 
                                                           @"\Bin\CMS.Blogs.dll", 
                                                           new string[]{@"\CMSModules\Blogs", @"\CMSWebParts\Blogs", @"\Bin\CMS.Blogs.*", @"\Bin\CMS.MetaWeblogProvider.*", @"\App_Code\CMSModules\Blogs", @"\Bin\CookComputing.XmlRpcV2.dll"}},
                                            {MODULES_COMM, @"\",
                                                           new string[]{@"\Modules\Community", @"\Modules\DLLs\Community\" + VERSION_MACRO}, 
                                                           @"\Bin\CMS.Community.dll", 
                                                           new string[]{@"\CMSModules\Friends", @"\CMSModules\Groups", @"\Bin\CMS.Community.*", @"\CMSWebParts\Community"}}, 
                                            {MODULES_ECOM, @"\",
                                                           new string[]{@"\Modules\Ecommerce", @"\Modules\DLLs\Ecommerce\" + VERSION_MACRO},                                                            
                                                           @"\Bin\CMS.Ecommerce.dll", 
                                                           new string[]{@"\CMSModules\Ecommerce", @"\CMSWebParts\Ecommerce", @"\Bin\CMS.Ecommerce.*", @"\Bin\CMS.EcommerceProvider.*", @"\Bin\CMS.IECommerce.*", @"\ClientBin\ProductList.xap", @"\App_Code\CMSModules\Ecommerce"}}, 
                                            {MODULES_BOOK, @"\",
                                                           new string[]{@"\Modules\EventManager", @"\Modules\DLLs\EventManager\" + VERSION_MACRO}, 
                                                           @"\Bin\CMS.EventManager.dll", 
                                                           new string[]{@"\CMSModules\EventManager", @"\CMSWebParts\Events", @"\Bin\CMS.EventManager.*"}}, 
                                            {MODULES_FORM, @"\",
                                                           new string[]{@"\Modules\Forums", @"\Modules\DLLs\Forums\" + VERSION_MACRO}, 
                                                           @"\Bin\CMS.Forums.dll", 
                                                           new string[]{@"\CMSModules\Forums", @"\CMSWebParts\Forums", @"\Bin\CMS.Forums.*", @"\App_Code\CMSModules\Forums"}}, 
                                            {MODULES_MEDIA, @"\",
                                                            new string[]{@"\Modules\MediaLibrary", @"\Modules\DLLs\MediaLibrary\" + VERSION_MACRO},  
                                                            @"\Bin\CMS.MediaLibrary.dll", 
                                                            new string[]{@"\CMSModules\MediaLibrary", @"\CMSWebParts\MediaLibrary", @"\Bin\CMS.MediaLibrary.*", @"\App_Code\CMSModules\MediaLibrary\", @"\CMSPages\GetMediaFile.aspx"}}, 
                                            {MODULES_BRD, @"\",
                                                          new string[]{@"\Modules\MessageBoards", @"\Modules\DLLs\MessageBoards\" + VERSION_MACRO}, 
                                                          @"\Bin\CMS.MessageBoard.dll", 
                                                          new string[]{@"\CMSModules\MessageBoards", @"\CMSWebParts\MessageBoards", @"\Bin\CMS.MessageBoard.*"}}, 
                                            {MODULES_MESG, @"\",
                                                           new string[]{@"\Modules\Messaging", @"\Modules\DLLs\Messaging\" + VERSION_MACRO},
                                                           @"\Bin\CMS.Messaging.dll", 
                                                           new string[]{@"\CMSModules\Messaging", @"\CMSWebParts\Messaging", @"\Bin\CMS.Messaging.*"}}, 
                                            {MODULES_NEWS, @"\",
                                                           new string[]{@"\Modules\Newsletters", @"\Modules\DLLs\Newsletters\"+ VERSION_MACRO}, 
                                                           @"\Bin\CMS.Newsletter.dll", 
                                                           new string[]{@"\CMSModules\Newsletters", @"\CMSWebParts\Newsletters", @"\Bin\CMS.Newsletter.*"}}, 
                                            {MODULES_NOTF, @"\",
                                                           new string[]{@"\Modules\Notifications", @"\Modules\DLLs\Notifications\"+VERSION_MACRO}, 
                                                           @"\Bin\CMS.Notifications.dll", 
                                                           new string[]{@"\CMSModules\Notifications", @"\CMSWebParts\Notifications", @"\Bin\CMS.Notifications.*"}},                                              
                                            {MODULES_POLL, @"\",
                                                           new string[]{@"\Modules\Polls", @"\Modules\DLLs\Polls\" + VERSION_MACRO}, 
                                                           @"\Bin\CMS.Polls.dll", 
                                                           new string[]{@"\CMSModules\Polls", @"\CMSWebParts\Polls", @"\Bin\CMS.Polls.*"}}, 
                                            {MODULES_REP, @"\",
                                                          new string[]{@"\Modules\Reporting", @"\Modules\DLLs\Reporting\" + VERSION_MACRO}, 
                                                          @"\Bin\CMS.Reporting.dll", 
                                                          new string[]{@"\CMSModules\Reporting", @"\CMSWebParts\Reporting", @"\Bin\CMS.Reporting.*", @"\Bin\ZedGraph.dll", @"\Bin\ZedGraph.Web.dll"}}, 
                                            {MODULES_SHARE, @"\",
                                                            new string[]{@"\Modules\Sharepoint"},                                                             
                                                            @"\CMSModules\Sharepoint", 
                                                            new string[]{@"\CMSModules\Sharepoint", @"\CMSWebParts\Sharepoint", @"\App_Code\CMSModules\Sharepoint"}}, 
                                            {MODULES_STAG, @"\",
                                                           new string[]{@"\Modules\Staging", @"\Modules\DLLs\Staging\" + VERSION_MACRO},   
                                                           @"\Bin\CMS.SyncService.dll", 
                                                           new string[]{@"\CMSModules\Staging", @"\CMSPages\SyncServer.asmx", @"\Bin\CMS.SyncService.*", @"\Bin\Microsoft.Web.Services3.dll.rename"}},                                              
                                            {SPELL_ENGB, @"\App_Data\Dictionaries",
                                                         new string[]{@"\Dictionaries\en-GB.dic", @"\Dictionaries\en-US.dic"}, 
                                                         @"\App_Data\Dictionaries\en-US.dic", 
                                                         new string[]{""}}                                              
        };

        /// <summary>
        /// Set after scanning and used only for locating the version library.
        /// </summary>
        private string mSourcePath;

        /// <summary>
        /// List of all directories to copy and delete.
        /// </summary>
        private ArrayList mDstSrcItems = new ArrayList();

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// Sets source path and initializes data.
        /// </summary>
        public InstallerHelper(string sourcePath)
        {
            // The source path is stored only after components are scanned, so the scanning methods
            // must use their parameter rather than mSourcePath.
            AddDynamicComponentsFromSource(sourcePath);
            mSourcePath = sourcePath;
        }

        #endregion


        #region "Functions"

        /// <summary>
        /// Returns files or directories in given path.
        /// If directory doesn't exists returns null.
        /// </summary>
        private string[] GetDir(string path, bool files)
        {
            // Result list
            string[] dirList = null;

            if (Directory.Exists(path))
            {
                if (files)
                {
                    dirList = Directory.GetFiles(path);
                }
                else
                {
                    dirList = Directory.GetDirectories(path);
                }
            }

            return dirList;
        }


        /// <summary>
        /// Adds directories in App_Temlates directory.
        /// </summary>
        private void AddTemplateDir(string codePrefix, string srcPath, string ignore)
        {
            //List all items App_Templates directory
            string[] dirList = GetDir(srcPath + @"\Templates", false);
            if (dirList != null)
            {
                if (ignore == null)
                {
                    ignore = "";
                }
                // Wrapped in ';' so each ignored name matches whole. Input "BlankSite" becomes
                // ";blanksite;", compared against the lower-cased folder name.
                ignore = ";" + ignore.Trim(';').ToLower() + ";";

                // Create list of dest src items
                ArrayList list = new ArrayList();

                //Walk through the templates
                foreach (string dirPath in dirList)
                {
                    // Get current directory name
                    string templateName = Path.GetFileName(dirPath);

                    // Add only supported templates
                    if (!ignore.Contains(";" + templateName.ToLower() + ";"))
                    {
                        // Directory codename
                        string code = codePrefix + templateName;
                        // Actual path
                        string templateSrcPath = dirPath;
                        // Directory.GetDirectories returns paths under srcPath, so the prefix is
                        // stripped to get a relative source such as "\Templates\Corporate". A path
                        // differing from srcPath by a trailing '\' or casing outside culture rules
                        // would be dropped silently.
                        if (templateSrcPath.StartsWith(srcPath, StringComparison.CurrentCultureIgnoreCase))
                        {
                            templateSrcPath = templateSrcPath.Substring(srcPath.Length);

                            // Fix path for cs project path
                            string dstCsPath = "\\App_Data\\Templates\\" + templateName;
                            // Fix path for web project path
                            string dstWebPath = "\\App_Data\\Templates\\" + templateName;

                            //Check if exists /Aspx dir in web root
                            if (Directory.Exists(dirPath + @"\Aspx"))
                            {
                                // Get all 'ApsxComponents' directories
                                string[] aspxDirList = Directory.GetDirectories(dirPath + @"\Aspx");
                                if (aspxDirList != null)
                                {
                                    string aspxDirName = null;

                                    //Walk through 'ApsxComponents' components
                                    foreach (string aspxDir in aspxDirList)
                                    {
                                        // Get implicit directory name                
                                        aspxDirName = Path.GetFileName(aspxDir);

                                        // Each subfolder of Aspx becomes its own item copied to
                                        // \CMSTemplates\{name}. The fourth field (ModuleFile) is
                                        // the template's App_Data folder, used to detect an
                                        // installed template.
                                        list.Add(code + @";\CMSTemplates\" + aspxDirName + @";" + templateSrcPath + @"\Aspx\" + aspxDirName + @";" + dstCsPath + @";" + dstWebPath);
                                    }
                                }
                            }
                            //Check 'Media' directory
                            if (Directory.Exists(dirPath + @"\media"))
                            {
                                list.Add(code + @";\" + templateName + @"\media;" + templateSrcPath + @"\media;" + dstCsPath + @";" + dstWebPath);
                            }

                            //Check 'Data' directory
                            if (Directory.Exists(dirPath + @"\Data"))
                            {
                                list.Add(code + @";\App_Data\Templates\" + templateName + @"\Data;" + templateSrcPath + @"\Data;" + dstCsPath + @";" + dstWebPath);
                            }

                            //Check 'themes' content
                            if (Directory.Exists(dirPath + @"\themes"))
                            {
                                //{codePrefix}{TemplateName}\themes\{themeName}

                                // Get list of theme directories
                                string[] themes = Directory.GetDirectories(dirPath + @"\themes");
                                if (themes != null)
                                {
                                    string themeName = null;
                                    foreach (string theme in themes)
                                    {
                                        // Get directory name
                                        themeName = Path.GetFileName(theme);

                                        // Each theme folder maps to \App_Themes\{theme}. Two
                                        // templates with a same-named theme share one destination.
                                        list.Add(code + @";\App_Themes\" + themeName + @";" + templateSrcPath + @"\themes\" + themeName + @";" + dstCsPath + @";" + dstWebPath);
                                    }
                                }
                            }
                        }
                    }
                }
                // Items are buffered and appended only after the scan, so a failing directory read
                // leaves mDstSrcItems without any of this template set.
                foreach (string item in list)
                {
                    mDstSrcItems.Add(new DstSrcItem(item));
                }
            }
        }


        /// <summary>
        /// Adds directories in App_Data\Dictionaries directory.
        /// </summary>
        private void AddSpellDir(string codePrefix, string srcPath, string ignore)
        {
            //List all files in App_Data/Dictionaries directory
            string[] dirList = GetDir(srcPath + @"\Dictionaries", true);
            if (dirList != null)
            {
                if (ignore == null)
                {
                    ignore = "";
                }
                // Dictionary file names are compared whole and lower-cased. The en-us and en-gb
                // files are excluded here because SPELL_ENGB in the static table already copies
                // them.
                ignore = ";" + ignore.Trim(';').ToLower() + ";";

                // Create list of dest src items
                ArrayList list = new ArrayList();

                // Walk through the dictionaries
                foreach (string dirPath in dirList)
                {
                    // Get current file name
                    string dicName = Path.GetFileName(dirPath);

                    // Code name
                    string code = codePrefix + dicName;

                    // Dictionary path
                    string dicSrcPath = dirPath;
                    if (dicSrcPath.StartsWith(srcPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        dicSrcPath = dicSrcPath.Substring(srcPath.Length);

                        // Fix path for cs project path
                        string dstCsPath = @"\App_Data\Dictionaries\" + dicName;

                        // Add only supported paths
                        if (!ignore.Contains(";" + dicName.ToLower() + ";"))
                        {
                            // The destination is the folder while the source is a single file.
                            // ModuleFile is that dictionary's target file, so installation is
                            // detected per file.
                            list.Add(code + @";\App_Data\Dictionaries\;\Dictionaries\" + dicName + @";" + dstCsPath + @";\App_Data\Dictionaries\" + dicName);
                        }
                    }
                }
                foreach (string item in list)
                {
                    mDstSrcItems.Add(new DstSrcItem(item));
                }
            }
        }


        /// <summary>
        /// Adds directories in App_GlobalResources directory.
        /// </summary>
        private void AddCultureDir(string codePrefix, string srcPath, string ignore)
        {
            //List all dirs in App_GlobalResources directory
            string[] dirList = GetDir(srcPath + @"\Resources", false);
            if (dirList != null)
            {
                if (ignore == null)
                {
                    ignore = "";
                }
                // "default" is skipped because CULTURE_ENEN already maps \Resources\default.
                ignore = ";" + ignore.Trim(';').ToLower() + ";";

                // Create list of dest src items
                ArrayList list = new ArrayList();

                //Walk through the cultures
                foreach (string dirPath in dirList)
                {
                    // Get current file name
                    string cultureName = Path.GetFileName(dirPath);

                    // Add only supported paths
                    if (!ignore.Contains(";" + cultureName.ToLower() + ";"))
                    {
                        string code = codePrefix + cultureName;
                        // Resource path path
                        string resPath = dirPath;
                        if (resPath.StartsWith(srcPath, StringComparison.CurrentCultureIgnoreCase))
                        {
                            resPath = resPath.Substring(srcPath.Length);

                            // Fix path for cs project path
                            string dstCsPath = @"\CMSResources\CMS." + cultureName + ".resx";

                            // Only CMS.{culture}.resx is copied from each culture folder. For
                            // "de-de" the source is \Resources\de-de\CMS.de-de.resx and the target
                            // is \CMSResources\CMS.de-de.resx.
                            list.Add(code + @";\CMSResources\;\Resources\" + cultureName + @"\CMS." + cultureName + ".resx;" + dstCsPath + @";\CMSResources\CMS." + cultureName + ".resx");
                        }
                    }
                }
                foreach (string item in list)
                {
                    mDstSrcItems.Add(new DstSrcItem(item));
                }
            }
        }


        /// <summary>
        /// Adds dynamic components from given source.
        /// </summary>
        /// <param name="path"></param>
        private void AddDynamicComponentsFromSource(string path)
        {
            // With a null or empty path, even the static table is not loaded, and every list
            // method returns an empty string.
            if (!String.IsNullOrEmpty(path))
            {
                // Add standard code items
                for (int i = 0; i < mDstSrcTable.GetLength(0); i++)
                {
                    // The static table is added before the scanned items, so listings always start
                    // with the fixed components in table order.
                    mDstSrcItems.Add(new DstSrcItem((string)mDstSrcTable[i, 0], (string)mDstSrcTable[i, 1], (string[])mDstSrcTable[i, 2], (string)mDstSrcTable[i, 3], (string[])mDstSrcTable[i, 4]));
                }

                // Add dynamic code items
                AddTemplateDir(TEMPLATES_PREFIX, path, "BlankSite");
                // Ignored names are lower-case because the comparison lowers the file name, not
                // this list.
                AddSpellDir(SPELL_PREFIX, path, "en-us.dic;en-gb.dic");
                AddCultureDir(CULTURE_PREFIX, path, "default");
            }
        }


        /// <summary>
        /// Returns list of installed components. 
        /// If path is null, return all components from destination.
        /// </summary>
        /// <param name="path">Path where to search, if null, search all</param>
        /// <param name="separator">Separator for returning list</param>
        /// <param name="startsWith">Filter result list items, null = no filter</param>
        private string GetListOfComponents(string path, string separator, string startsWith)
        {
            if (mDstSrcItems == null)
            {
                // The exception is created but never thrown, so this check has no effect.
                new Exception("[InstallerHelper] Components list not initialized.");
            }

            // Result string
            string result = "";
            if (path != null)
            {
                foreach (DstSrcItem item in mDstSrcItems)
                {
                    string code = item.CodeName;
                    // A code of several items (a template's folders) is listed once.
                    if ((String.IsNullOrEmpty(startsWith) || code.StartsWith(startsWith, StringComparison.CurrentCultureIgnoreCase)) && !(separator + result).Contains(separator + code + separator))
                    {
                        // Check module existence
                        if (item.ModuleFile != null)
                        {
                            // Check only direct paths                            
                            string itemPath = path + item.ModuleFile;

                            // Check directory existence
                            if (Directory.Exists(itemPath) && ((Directory.GetDirectories(itemPath).Length > 0) || (Directory.GetFiles(itemPath).Length > 0)) || File.Exists(itemPath))
                            {
                                result += code + separator;
                            }
                        }
                        else
                        {
                            result += code + separator;
                        }
                    }
                }
            }
            else
            {
                // Add all items
                foreach (DstSrcItem item in mDstSrcItems)
                {
                    string code = item.CodeName;
                    // A code of several items (a template's folders) is listed once.
                    if ((String.IsNullOrEmpty(startsWith) || code.StartsWith(startsWith, StringComparison.CurrentCultureIgnoreCase)) && !(separator + result).Contains(separator + code + separator))
                    {
                        result += code + separator;
                    }
                }
            }

            // Return result
            return result;
        }


        /// <summary>
        /// Finds component with given name (item CodeName must exactly match itemName) and returns arrays 
        /// of source and destination paths.
        /// </summary>
        private bool GetItemSrcDstRemove(string itemName, ref string[] dstSrc, ref string[] toRemove)
        {
            bool found = false;

            // Create list of destinations and sources
            ArrayList dstSrcList = new ArrayList();
            ArrayList toRemoveList = new ArrayList();
            foreach (DstSrcItem item in mDstSrcItems)
            {
                string code = item.CodeName;
                // Matching ignores case, while the dedupe in RemoveDuplicitItems and the
                // testedList check are case sensitive. "MOD_BLOG;mod_blog" therefore yields the
                // blog paths twice.
                if ((code != null) && (String.Compare(code, itemName, true) == 0))
                {
                    string dstPath = item.Destination;
                    if (item.Source != null)
                    {
                        foreach (string srcPath in item.Source)
                        {
                            dstSrcList.Add(dstPath + ";" + srcPath);
                        }
                    }
                    if (item.ToRemove != null)
                    {
                        foreach (string removePath in item.ToRemove)
                        {
                            // Checks if contains macro '.dll'
                            if (removePath.Contains(".*"))
                            {
                                // Replace link to current directory with dll file
                                toRemoveList.Add(removePath.Replace(".*", ".dll"));

                                // Replace link to current directory with xml file
                                toRemoveList.Add(removePath.Replace(".*", ".xml"));
                            }
                            else
                            {
                                toRemoveList.Add(removePath);
                            }
                        }
                    }
                    found = true;
                }

                // Once any item has matched, the out arrays are rewritten on every later pass of
                // the loop. They hold the accumulated paths of all items with that code name,
                // since template entries share one code per template.
                if (found)
                {
                    dstSrc = (string[])dstSrcList.ToArray(typeof(string));
                    toRemove = (string[])toRemoveList.ToArray(typeof(string));
                }
            }
            return found;
        }


        /// <summary>
        /// Retruns src->dst table from given components list.
        /// List of components to install is not affected.
        /// </summary>
        /// <param name="componentsList">Components to install</param>
        /// <param name="baseSrcPath">Source path</param>
        /// <param name="baseDstPath">Destination path</param>
        /// <param name="version">Current version</param>
        /// <param name="removePaths">Result array of paths to be removed</param>
        /// <returns>Src->dst table from given components list without duplicities</returns>
        private string[,] GetSrcDstRemovePaths(string componentsList, string baseSrcPath, string baseDstPath, string version, ref string[] removePaths)
        {
            // A null list means every known component.
            if (componentsList == null)
            {
                componentsList = GetComponentsToInstall();
            }
            componentsList = RemoveDuplicitItems(componentsList);

            // Create list for dest src
            ArrayList list = new ArrayList();
            ArrayList removeList = new ArrayList();

            if (baseSrcPath == null)
            {
                baseSrcPath = "";
            }
            if (baseDstPath == null)
            {
                baseDstPath = "";
            }
            // Trailing '\' is trimmed and leading '\' of each part is trimmed before joining with
            // one '\'. For example, "C:\Site\" and "\Bin\X.dll" give "C:\Site\Bin\X.dll". An empty
            // base gives a path starting with '\'.
            baseDstPath = baseDstPath.TrimEnd('\\');
            baseSrcPath = baseSrcPath.TrimEnd('\\');

            if (componentsList != null)
            {
                string[] codeNames = componentsList.Trim(';').Split(';');

                // This second dedupe is redundant after RemoveDuplicitItems, but it keeps the loop
                // safe if that call is changed.
                string testedList = ";";

                foreach (string codeName in codeNames)
                {
                    if (!testedList.Contains(";" + codeName + ";"))
                    {
                        // Get source paths
                        string[] src = null;
                        string[] remove = null;
                        // Unknown code names leave src and remove null and add nothing.
                        GetItemSrcDstRemove(codeName, ref src, ref remove);
                        if (src != null)
                        {
                            foreach (string dstSrc in src)
                            {
                                list.Add(dstSrc);
                            }
                        }
                        if (remove != null)
                        {
                            foreach (string remPath in remove)
                            {
                                // Null and empty entries are skipped, so the empty entry of
                                // SPELL_ENGB does not become the destination root itself.
                                if (!String.IsNullOrEmpty(remPath))
                                {
                                    removeList.Add(baseDstPath + "\\" + remPath.TrimStart('\\'));
                                }
                            }
                        }
                        testedList += codeName + ";";
                    }
                }
            }

            // Create result from list
            string[,] result = null;
            if (list.Count > 0)
            {
                result = new string[list.Count, 2];
                int cnt = 0;
                foreach (string srcDst in list)
                {
                    if (srcDst != null)
                    {
                        // The index must be above zero: an entry with an empty destination
                        // (";src") or no separator at all is skipped, which leaves trailing rows
                        // of the result array null because the array was sized from list.Count.
                        int index = srcDst.IndexOf(';');
                        if (index > 0)
                        {
                            result[cnt, 0] = baseDstPath + "\\" + srcDst.Remove(index).TrimStart('\\');
                            result[cnt, 1] = baseSrcPath + "\\" + srcDst.Substring(index + 1, srcDst.Length - index - 1).TrimStart('\\');

                            // Resolve current version
                            result[cnt, 1] = result[cnt, 1].Replace(VERSION_MACRO, VersionToDirectory(version));

                            cnt++;
                        }
                    }
                }
            }

            // Always assigned, so callers get an empty array rather than null when nothing is to
            // be removed.
            removePaths = (string[])removeList.ToArray(typeof(string));

            // Return result table
            return result;
        }


        /// <summary>
        /// Remove duplicities from given string list.
        /// </summary>
        /// <param name="list">String list</param>
        private static string RemoveDuplicitItems(string list)
        {
            if (list == null)
            {
                return null;
            }

            // Separate current tested list to items
            string[] items = list.Trim(';').Split(';');

            // Remove duplicit items
            string uniqueList = ";";
            foreach (string item in items)
            {
                if (!uniqueList.Contains(";" + item + ";"))
                {
                    uniqueList += item + ";";
                }
            }
            return uniqueList.Trim(';');
        }


        /// <summary>
        /// Returns the product version of CMS.DataEngine.dll in the source path.
        /// </summary>
        /// <param name="fullVersion">If true, returns the full product version, otherwise build and private part only</param>
        /// <returns>Version string, or null if the library was not found</returns>
        private string GetDLLVersion(bool fullVersion)
        {
            // The path is fixed to the VS2008 build folder whatever version is being installed.
            string dllPath = mSourcePath + "\\Versions\\VS2008\\Bin\\CMS.DataEngine.dll";

            string dllVersion = null;

            // A null source path makes this return null without touching the disk.
            if (mSourcePath != null && File.Exists(dllPath))
            {
                // Get file version info
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(dllPath);
                if (fullVersion)
                {
                    dllVersion = versionInfo.ProductVersion;
                }
                else
                {
                    // Only build and private parts are used. Product version 5.5.3456.1 gives
                    // "3456.1".
                    dllVersion = versionInfo.ProductBuildPart + "." + versionInfo.ProductPrivatePart;
                }
            }
            return dllVersion;
        }

        #endregion


        #region "Public comonents methods"

        /// <summary>
        /// Returns list of installed components on given path.
        /// </summary>
        /// <param name="path">Path where to find installed components</param>
        public string GetInstalledComponents(string path)
        {
            return GetListOfComponents(path, ";", null);
        }


        /// <summary>
        /// Returns list of minimal code for installation
        /// </summary>
        public string GetComponentsForMinimalInstallation()
        {
            return MINIMAL_INSTALLATION_LIST;
        }

        /// <summary>
        /// Returns list of all components.
        /// </summary>
        public string GetComponentsToInstall()
        {
            return GetListOfComponents(null, ";", null);
        }


        /// <summary>
        /// Returns list of all templates.
        /// </summary>
        public string GetListOfSites()
        {
            return GetListOfComponents(null, ";", TEMPLATES_PREFIX);
        }


        /// <summary>
        /// Returns list of all cultures.
        /// </summary>
        public string GetListOfCultures()
        {
            return GetListOfComponents(null, ";", CULTURE_PREFIX);
        }


        /// <summary>
        /// Returns list of all dictionaries.
        /// </summary>
        public string GetListOfDictionaries()
        {
            return GetListOfComponents(null, ";", SPELL_PREFIX);
        }


        /// <summary>
        /// Returns list of all modules.
        /// </summary>
        public string GetListOfModules()
        {
            return GetListOfComponents(null, ";", MODULES_PREFIX);
        }


        /// <summary>
        /// Returns lists of remaining, removing and deleting components.
        /// </summary>
        /// <param name="oldList">Old components list</param>
        /// <param name="newList">New components list</param>
        public static void GetItemsToInstallAndRemove(string oldList, string newList, ref string remain, ref string install, ref string remove)
        {
            // Remove duplicities
            oldList = RemoveDuplicitItems(oldList);
            newList = RemoveDuplicitItems(newList);

            install = "";
            remove = "";
            remain = "";

            // Separate current tested list to items
            string[] oldItems = oldList.Trim(';').Split(';');
            // Wrapped in ';' so the Contains checks below match whole items only.
            newList = ";" + newList.Trim(';') + ";";

            // First check for the items to remove            
            foreach (string item in oldItems)
            {
                
                // Items in both lists remain, and items only in the old list are removed. Results
                // are ';'-terminated, e.g. "a;b;".
                if (newList.Contains(";" + item + ";"))
                {
                    remain += item + ";";
                }
                else
                {
                    remove += item + ";";
                }
            }

            // Now check for the items to install
            string[] newItems = newList.Split(';');
            foreach (string item in newItems)
            {
                // Items only in the new list are installed. Old "a;b", new "b;c" gives remain
                // "b;", remove "a;", install "c;".
                if ((item.Length > 0) && !(";" + oldList + ";").Contains(";" + item + ";"))
                {
                    install += item + ";";
                }
            }
        }

        #endregion


        #region "Functions for obtaining file module source and destination paths"

        /// <summary>
        /// Reurns source->destination table from given components list without duplicities.
        /// </summary>
        /// <param name="baseSrcPath">Source path</param>
        /// <param name="baseDstPath">Destination path</param>
        public string[,] GetDirectories(string baseSrcPath, string baseDstPath)
        {
            return GetDirectories(null, baseSrcPath, baseDstPath, null);
        }


        /// <summary>
        /// Reurns source->destination table from given components list without duplicities.
        /// </summary>
        /// <param name="componentsList">Components to install</param>
        /// <param name="baseSrcPath">Source path</param>
        /// <param name="baseDstPath">Destination path</param>
        public string[,] GetDirectories(string componentsList, string baseSrcPath, string baseDstPath)
        {
            return GetDirectories(componentsList, baseSrcPath, baseDstPath, null);
        }


        /// <summary>
        /// Reurns source->destination table from given components list without duplicities.
        /// </summary>
        /// <param name="componentsList">Components to install</param>
        /// <param name="baseSrcPath">Source path</param>
        /// <param name="baseDstPath">Destination path</param>
        /// <param name="version">Current version</param>
        public string[,] GetDirectories(string componentsList, string baseSrcPath, string baseDstPath, string version)
        {
            string[] paths = null;
            return GetSrcDstRemovePaths(componentsList, baseSrcPath, baseDstPath, version, ref paths);
        }


        /// <summary>
        /// Gets source directories as single dimension string array.
        /// </summary>
        /// <param name="componentsList">Components list</param>
        /// <param name="baseSrcPath">Base source path</param>
        /// <param name="version">Current version</param>
        public string[] GetSourceDirectories(string componentsList, string baseSrcPath, string version)
        {
            string[] paths = null;
            // RemoveDuplicitItems turns a null list into null, so null still means all components.
            string[,] dirs = GetSrcDstRemovePaths(RemoveDuplicitItems(componentsList), baseSrcPath, null, version, ref paths);

            // Create list of source paths
            string[] src = null;
            // dirs can contain null rows, which produce null entries in src.
            if ((dirs != null) && (dirs.GetLength(0) > 0))
            {
                src = new string[dirs.GetLength(0)];
                for (int i = 0; i < dirs.GetLength(0); i++)
                {
                    src[i] = dirs[i, 1];
                }
            }
            return src;
        }


        /// <summary>
        /// Gets the paths to be removed.
        /// </summary>
        /// <param name="componentsList">Components list</param>
        /// <param name="baseDstPath">Destination path</param>
        public string[] GetDirectoriesToRemove(string componentsList, string baseDstPath)
        {
            string[] paths = null;
            // Only removal paths are wanted, so the source base is null and the version is left
            // unresolved.
            GetSrcDstRemovePaths(componentsList, null, baseDstPath, null, ref paths);
            return paths;
        }

        #endregion


        #region "Public version methods"

        /// <summary>
        /// Returns true if given target path has correct version.
        /// </summary>
        /// <param name="targetPath">Target path</param>
        public static bool CheckVersion(string targetPath)
        {
            bool result = false;

            if (targetPath != null)
            {
                // File where version unique string will be tested
                string verFile = targetPath + @"\App_Code\Global.asax.cs";

                // If file exists load data and check if file contains version unique string
                if (File.Exists(verFile))
                {
                    string data = File.ReadAllText(verFile);

                    // Version unique string found, version is OK
                    if (data.Contains(VERSION_UNIQUE_STRING))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Returns full version of current version.
        /// </summary>
        public string GetFullVersion()
        {
            return GetDLLVersion(true);
        }


        /// <summary>
        /// Returns build version of current version.
        /// </summary>
        public string GetBuildVersion()
        {
            return GetDLLVersion(false);
        }


        /// <summary>
        /// Returns version directory name for given version. Input string can contain just the year number or the "VS" prefixed name.
        /// </summary>
        public static string VersionToDirectory(string version)
        {
            if (version == null)
            {
                version = "";
            }
            // Create dll link
            switch (version.ToLower())
            {
                case "2005":
                case "vs2005":
                    return "VS2005";

                case "2008":
                case "vs2008":
                    return "VS2008";

                case "2010":
                case "vs2010":
                    return "VS2010";

                default:
                    return VERSION_MACRO;
            }
        }
        #endregion
    }
}
