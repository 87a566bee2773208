// Stand-in for IIS's Microsoft.Web.Administration: sites, their bindings and applications in applicationHost.config.
using System;
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// The sites (system.applicationHost/sites/site).
    /// </summary>
    public class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(XmlElement element)
            : base(element, "site", e => new Site(e))
        {
        }

        /// <summary>
        /// The site of the given name (compared without regard to case, as IIS does), or null.
        /// </summary>
        public Site this[string name]
        {
            get
            {
                foreach (Site site in this)
                {
                    if (String.Equals(site.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return site;
                    }
                }
                return null;
            }
        }
    }


    /// <summary>
    /// A web site.
    /// </summary>
    public class Site : ConfigurationElement
    {
        internal Site(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Site name.
        /// </summary>
        public string Name
        {
            get { return Convert.ToString(GetAttributeValue("name")); }
        }

        /// <summary>
        /// Site ID.
        /// </summary>
        public long Id
        {
            get { return Convert.ToInt64(GetAttributeValue("id")); }
        }

        /// <summary>
        /// Site bindings.
        /// </summary>
        public BindingCollection Bindings
        {
            get { return new BindingCollection(GetChildElement("bindings")); }
        }

        /// <summary>
        /// Applications of the site.
        /// </summary>
        public ApplicationCollection Applications
        {
            get { return new ApplicationCollection(Element); }
        }
    }


    /// <summary>
    /// The bindings of a site.
    /// </summary>
    public class BindingCollection : ConfigurationElementCollectionBase<Binding>
    {
        internal BindingCollection(XmlElement element)
            : base(element, "binding", e => new Binding(e))
        {
        }
    }


    /// <summary>
    /// A binding of a site.
    /// </summary>
    public class Binding : ConfigurationElement
    {
        internal Binding(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Binding in the form "address:port:host", e.g. "*:80:".
        /// </summary>
        public string BindingInformation
        {
            get { return Convert.ToString(GetAttributeValue("bindingInformation")); }
        }
    }


    /// <summary>
    /// The applications of a site.
    /// </summary>
    public class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        internal ApplicationCollection(XmlElement element)
            : base(element, "application", e => new Application(e))
        {
        }

        /// <summary>
        /// Adds an application whose root virtual directory points at the given folder.
        /// </summary>
        /// <param name="path">Application path, e.g. "/CMS"</param>
        /// <param name="physicalPath">Folder on the disk</param>
        public Application Add(string path, string physicalPath)
        {
            Application application = AddItem();
            application.SetAttributeValue("path", path);
            XmlElement vdir = application.GetChildElement("virtualDirectory");
            vdir.SetAttribute("path", "/");
            vdir.SetAttribute("physicalPath", physicalPath);
            return application;
        }
    }


    /// <summary>
    /// An application of a site.
    /// </summary>
    public class Application : ConfigurationElement
    {
        internal Application(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Application path, e.g. "/CMS".
        /// </summary>
        public string Path
        {
            get { return Convert.ToString(GetAttributeValue("path")); }
        }

        /// <summary>
        /// Name of the application pool the application runs in.
        /// </summary>
        public string ApplicationPoolName
        {
            get { return Convert.ToString(GetAttributeValue("applicationPool")); }
            set { SetAttributeValue("applicationPool", value); }
        }
    }
}
