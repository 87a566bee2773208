// Stand-in for IIS's Microsoft.Web.Administration: application pools in applicationHost.config.
using System;
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Managed pipeline mode of a pool.
    /// </summary>
    public enum ManagedPipelineMode
    {
        Integrated,
        Classic
    }


    /// <summary>
    /// What IIS does when a pool exceeds its CPU limit.
    /// </summary>
    public enum ProcessorAction
    {
        NoAction,
        KillW3wp
    }


    /// <summary>
    /// Identity the pool's worker process runs as.
    /// </summary>
    public enum ProcessModelIdentityType
    {
        LocalSystem,
        LocalService,
        NetworkService,
        SpecificUser,
        ApplicationPoolIdentity
    }


    /// <summary>
    /// The application pools (system.applicationHost/applicationPools/add).
    /// </summary>
    public class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(XmlElement element)
            : base(element, "add", e => new ApplicationPool(e))
        {
        }

        /// <summary>
        /// Adds a pool of the given name.
        /// </summary>
        public ApplicationPool Add(string name)
        {
            ApplicationPool pool = AddItem();
            pool.SetAttributeValue("name", name);
            return pool;
        }
    }


    /// <summary>
    /// An application pool.
    /// </summary>
    public class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Pool name.
        /// </summary>
        public string Name
        {
            get { return Convert.ToString(GetAttributeValue("name")); }
        }

        /// <summary>
        /// Starts with IIS.
        /// </summary>
        public bool AutoStart
        {
            get { return Convert.ToString(GetAttributeValue("autoStart")) != "false"; }
            set { SetAttributeValue("autoStart", value); }
        }

        /// <summary>
        /// Managed pipeline mode.
        /// </summary>
        public ManagedPipelineMode ManagedPipelineMode
        {
            get { return (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), Convert.ToString(GetAttributeValue("managedPipelineMode") ?? "Integrated")); }
            set { SetAttributeValue("managedPipelineMode", value); }
        }

        /// <summary>
        /// .NET version, e.g. "v2.0".
        /// </summary>
        public string ManagedRuntimeVersion
        {
            get { return Convert.ToString(GetAttributeValue("managedRuntimeVersion")); }
            set { SetAttributeValue("managedRuntimeVersion", value); }
        }

        /// <summary>
        /// CPU settings (the "cpu" element).
        /// </summary>
        public ApplicationPoolCpu Cpu
        {
            get { return new ApplicationPoolCpu(GetChildElement("cpu")); }
        }

        /// <summary>
        /// Worker process settings (the "processModel" element).
        /// </summary>
        public ApplicationPoolProcessModel ProcessModel
        {
            get { return new ApplicationPoolProcessModel(GetChildElement("processModel")); }
        }
    }


    /// <summary>
    /// CPU settings of a pool.
    /// </summary>
    public class ApplicationPoolCpu : ConfigurationElement
    {
        internal ApplicationPoolCpu(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Action when the CPU limit is exceeded.
        /// </summary>
        public ProcessorAction Action
        {
            get { return (ProcessorAction)Enum.Parse(typeof(ProcessorAction), Convert.ToString(GetAttributeValue("action") ?? "NoAction")); }
            set { SetAttributeValue("action", value); }
        }
    }


    /// <summary>
    /// Worker process settings of a pool.
    /// </summary>
    public class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Identity of the worker process.
        /// </summary>
        public ProcessModelIdentityType IdentityType
        {
            get { return (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), Convert.ToString(GetAttributeValue("identityType") ?? "ApplicationPoolIdentity")); }
            set { SetAttributeValue("identityType", value); }
        }
    }
}
