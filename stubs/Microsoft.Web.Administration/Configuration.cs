// Stand-in for IIS's Microsoft.Web.Administration: configuration elements as XML elements of applicationHost.config.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// A configuration file.
    /// </summary>
    public class Configuration
    {
        private readonly XmlDocument mDocument;

        internal Configuration(XmlDocument document)
        {
            mDocument = document;
        }

        /// <summary>
        /// Returns the section at the given path (e.g. "system.webServer/security/isapiCgiRestriction"), or null.
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath)
        {
            XmlElement element = mDocument.DocumentElement;
            foreach (string name in sectionPath.Split('/'))
            {
                element = (element == null) ? null : element[name];
            }
            return (element == null) ? null : new ConfigurationSection(element);
        }
    }


    /// <summary>
    /// One XML element of the configuration with its attributes.
    /// </summary>
    public class ConfigurationElement
    {
        internal readonly XmlElement Element;

        internal ConfigurationElement(XmlElement element)
        {
            Element = element;
        }

        /// <summary>
        /// Returns the attribute's text, or null when the element has no such attribute.
        /// </summary>
        public object GetAttributeValue(string attributeName)
        {
            return Element.HasAttribute(attributeName) ? Element.GetAttribute(attributeName) : null;
        }

        /// <summary>
        /// Sets the attribute; booleans are written as IIS writes them ("true", "false").
        /// </summary>
        public void SetAttributeValue(string attributeName, object value)
        {
            Element.SetAttribute(attributeName, (value is bool) ? value.ToString().ToLowerInvariant() : Convert.ToString(value));
        }

        /// <summary>
        /// Returns the child element of the given name, created when missing.
        /// </summary>
        internal XmlElement GetChildElement(string name)
        {
            XmlElement child = Element[name];
            if (child == null)
            {
                child = (XmlElement)Element.AppendChild(Element.OwnerDocument.CreateElement(name));
            }
            return child;
        }
    }


    /// <summary>
    /// A configuration section.
    /// </summary>
    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// The section's "add" entries.
        /// </summary>
        public ConfigurationElementCollection GetCollection()
        {
            return new ConfigurationElementCollection(Element);
        }
    }


    /// <summary>
    /// The child elements of one name under an element.
    /// </summary>
    public class ConfigurationElementCollectionBase<T> : ConfigurationElement, IEnumerable<T> where T : ConfigurationElement
    {
        private readonly string mItemName;
        private readonly Func<XmlElement, T> mCreate;

        internal ConfigurationElementCollectionBase(XmlElement element, string itemName, Func<XmlElement, T> create)
            : base(element)
        {
            mItemName = itemName;
            mCreate = create;
        }

        private List<T> Items
        {
            get
            {
                List<T> items = new List<T>();
                foreach (XmlNode node in Element.ChildNodes)
                {
                    if ((node is XmlElement) && (node.Name == mItemName))
                    {
                        items.Add(mCreate((XmlElement)node));
                    }
                }
                return items;
            }
        }

        /// <summary>
        /// Count of the items.
        /// </summary>
        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// Item at the given index.
        /// </summary>
        public T this[int index]
        {
            get { return Items[index]; }
        }

        /// <summary>
        /// Appends a new item element.
        /// </summary>
        internal T AddItem()
        {
            return mCreate((XmlElement)Element.AppendChild(Element.OwnerDocument.CreateElement(mItemName)));
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }


    /// <summary>
    /// The "add" entries of a section.
    /// </summary>
    public class ConfigurationElementCollection : ConfigurationElementCollectionBase<ConfigurationElement>
    {
        internal ConfigurationElementCollection(XmlElement element)
            : base(element, "add", e => new ConfigurationElement(e))
        {
        }
    }
}
