using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Connection to an FTP server, used when the installer copies the web files via FTP.
    /// </summary>
    public class FTPConnection
    {
        #region "Private variables"

        private string mServer;
        private int mPort;
        private string mUserName;
        private string mPassword;
        private string mCurrentDirectory;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="server">Server name or address</param>
        /// <param name="port">Port, 21 by default</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="currentDirectory">Remote folder, relative to the user's root</param>
        public FTPConnection(string server, int port, string userName, string password, string currentDirectory)
        {
            mServer = server;
            mPort = port;
            mUserName = userName;
            mPassword = password;
            CurrentDirectory = currentDirectory;
        }

        #endregion


        #region "Public properties"

        /// <summary>
        /// Remote folder the installation goes to, without leading and trailing slashes.
        /// </summary>
        public string CurrentDirectory
        {
            get { return mCurrentDirectory; }
            set { mCurrentDirectory = (value ?? "").Trim('/'); }
        }

        /// <summary>
        /// URL of the user's root on the server, e.g. "ftp://server:21/".
        /// </summary>
        public string ServerUrl
        {
            get { return "ftp://" + mServer + ":" + mPort + "/"; }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns true if the remote folder exists.
        /// </summary>
        /// <param name="remoteDirectory">Folder path from the user's root</param>
        public bool DirectoryExists(string remoteDirectory)
        {
            remoteDirectory = remoteDirectory.Trim('/');
            if (remoteDirectory == "")
            {
                return true;
            }
            int index = remoteDirectory.LastIndexOf('/');
            string parent = (index < 0) ? "" : remoteDirectory.Substring(0, index + 1);
            string name = remoteDirectory.Substring(index + 1);

            string listing;
            try
            {
                using (StreamReader reader = new StreamReader(GetResponse(parent, WebRequestMethods.Ftp.ListDirectoryDetails).GetResponseStream()))
                {
                    listing = reader.ReadToEnd();
                }
            }
            catch (WebException)
            {
                // The parent folder does not exist
                return false;
            }
            foreach (string line in listing.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                bool isDirectory;
                int nameIndex;
                if ((parts.Length >= 9) && (parts[0].Length == 10))
                {
                    // Unix listing: "drwxr-xr-x 2 user group 4096 Jan 01 10:00 name"
                    isDirectory = (parts[0][0] == 'd');
                    nameIndex = 8;
                }
                else if ((parts.Length >= 4) && (parts[0].Contains("-")))
                {
                    // Windows listing: "01-01-10 10:00AM <DIR> name"
                    isDirectory = (parts[2] == "<DIR>");
                    nameIndex = 3;
                }
                else
                {
                    throw new NotSupportedFtpTypeException(ResHelper.GetString("Installer.ErrorNotSupportedFtpType"));
                }
                if (isDirectory && (String.Join(" ", parts, nameIndex, parts.Length - nameIndex) == name))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Creates the remote folder, with its missing parents.
        /// </summary>
        /// <param name="owner">Window of the wizard</param>
        /// <param name="remoteDirectory">Folder path from the user's root</param>
        public void CreateDirectory(IWin32Window owner, string remoteDirectory)
        {
            string path = "";
            foreach (string name in remoteDirectory.Trim('/').Split('/'))
            {
                path += name + "/";
                if (!DirectoryExists(path))
                {
                    GetResponse(path, WebRequestMethods.Ftp.MakeDirectory).Close();
                }
            }
        }


        /// <summary>
        /// Uploads the local file. Returns false if it was not uploaded.
        /// </summary>
        /// <param name="localFile">Local file</param>
        /// <param name="remoteFile">Remote file path from the user's root</param>
        /// <param name="overwrite">If false, an existing remote file is kept</param>
        public bool UploadFile(string localFile, string remoteFile, bool overwrite)
        {
            return UploadData(File.ReadAllBytes(localFile), remoteFile, overwrite);
        }


        /// <summary>
        /// Replaces all occurrences of what in the remote file.
        /// </summary>
        /// <param name="localFile">Local file, the template where the remote file is missing</param>
        /// <param name="remoteFile">Remote file path from the user's root</param>
        /// <param name="what">Occurrences of this string will be replaced</param>
        /// <param name="replaceWith">Replaced by this string</param>
        public bool ReplaceInFile(string localFile, string remoteFile, string what, string replaceWith)
        {
            string data;
            try
            {
                // The uploaded copy keeps earlier replacements
                using (StreamReader reader = new StreamReader(GetResponse(remoteFile, WebRequestMethods.Ftp.DownloadFile).GetResponseStream()))
                {
                    data = reader.ReadToEnd();
                }
            }
            catch (WebException)
            {
                data = File.ReadAllText(localFile);
            }
            return UploadData(Encoding.UTF8.GetBytes(data.Replace(what, replaceWith)), remoteFile, true);
        }


        /// <summary>
        /// Uploads the local web.config with the value of the appSettings key set.
        /// </summary>
        /// <param name="localFile">Local web.config</param>
        /// <param name="remoteFile">Remote file path from the user's root</param>
        /// <param name="key">The key which value must be changed</param>
        /// <param name="value">The new value</param>
        public bool SetAppSettings(string localFile, string remoteFile, string key, string value)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(localFile);
            foreach (System.Xml.XmlElement add in doc.SelectNodes("//appSettings/add[@key='" + key + "']"))
            {
                add.SetAttribute("value", value);
            }
            using (MemoryStream stream = new MemoryStream())
            {
                doc.Save(stream);
                return UploadData(stream.ToArray(), remoteFile, true);
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Uploads the data into the remote file.
        /// </summary>
        private bool UploadData(byte[] data, string remoteFile, bool overwrite)
        {
            if (!overwrite)
            {
                try
                {
                    GetResponse(remoteFile, WebRequestMethods.Ftp.GetDateTimestamp).Close();
                    return false;
                }
                catch (WebException)
                {
                    // The file does not exist yet
                }
            }
            try
            {
                FtpWebRequest request = CreateRequest(remoteFile, WebRequestMethods.Ftp.UploadFile);
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                request.GetResponse().Close();
                return true;
            }
            catch (WebException ex)
            {
                CheckConnected(ex);
                return false;
            }
        }


        /// <summary>
        /// Creates the request for the remote path.
        /// </summary>
        private FtpWebRequest CreateRequest(string remotePath, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ServerUrl + remotePath.TrimStart('/'));
            request.Method = method;
            request.Credentials = new NetworkCredential(mUserName, mPassword);
            request.UseBinary = true;
            request.KeepAlive = false;
            return request;
        }


        /// <summary>
        /// Sends the request.
        /// </summary>
        private FtpWebResponse GetResponse(string remotePath, string method)
        {
            try
            {
                return (FtpWebResponse)CreateRequest(remotePath, method).GetResponse();
            }
            catch (WebException ex)
            {
                CheckConnected(ex);
                throw;
            }
        }


        /// <summary>
        /// Throws NotConnectedException if the server could not be reached or refused the login.
        /// </summary>
        private void CheckConnected(WebException ex)
        {
            FtpWebResponse response = ex.Response as FtpWebResponse;
            if ((ex.Status != WebExceptionStatus.ProtocolError) || (response == null) || (response.StatusCode == FtpStatusCode.NotLoggedIn))
            {
                throw new NotConnectedException("Could not connect to the FTP server " + mServer + ": " + ex.Message);
            }
        }

        #endregion
    }
}
