using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;

namespace Telerik.Web
{
    /// <summary>
    /// Represents information about an item in the toolbox.
    /// </summary>
    public class ToolboxItem : IToolboxItem
    {
        #region Constructors

        /// <summary>
        /// Initializes a new default instance of the <see cref="ToolboxItem"/> class.
        /// </summary>
        public ToolboxItem ()
        {
        }

        /// <summary>
        /// Initializes the properties of a new instance of the <see cref="ToolboxItem"/> 
        /// class based on the specified System.Type.
        /// </summary>
        /// <param name="type">A System.Type that represents a toolbox item.</param>
        public ToolboxItem(Type type)
        {
            Intialize(type);
        }

        #endregion

        #region Fields
        
        /// <summary>
        /// Gets or sets an <see cref="AssemblyName"/> for the type contained in the item.
        /// </summary>
        protected AssemblyName assmbName;

        private string assmbFullName;
        private string icon;
        private string company;
        private string description;
        private string displayName;
        private string typeName;
        private string section;

        #endregion

        #region IToolboxItem members

        /// <summary>
        /// Gets an <see cref="AssemblyName"/> for the type contained in the item
        /// </summary>
        public AssemblyName AssemblyName
        {
            get
            {
                return this.assmbName;
            }
        }

        /// <summary>
        /// Gets the full assembly name (if the assembly type is GAC - Global Assembly Cache)
        /// </summary>
        public string AssemblyFullName
        {
            get
            {
                if (assmbName != null)
                {
                    return assmbName.FullName;
                }
                else
                {
                    return assmbFullName;
                }
            }
        }

        /// <summary>
        /// Gets or sets a string representing an icon from an additional Web Resource
        /// </summary>
        public string Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                this.icon = value;
            }
        }

        /// <summary>
        /// Gets or sets the Item Contributor
        /// </summary>
        public string Company
        {
            get
            {
                return this.company;
            }
            set
            {
                this.company = value;
            }
        }

        /// <summary>
        /// Gets or sets the Item Description
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the Item Name
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the exact Type Name
        /// </summary>
        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            set
            {
                this.typeName = value;
            }
        }

        /// <summary>
        /// Gets the Assembly Version. Empty String is the Assembly is a Global Assembly Cache.
        /// </summary>
        public string Version
        {
            get
            {
                if (AssemblyName != null)
                {
                    return AssemblyName.Version.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets a string representing an Item Group in which the ControlItem will be Placed
        /// </summary>
        public string Section
        {
            get
            {
                return this.section;
            }
            set
            {
                this.section = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the properties of a new instance of the <see cref="ToolboxItem"/> 
        /// class based on the specified System.Type.
        /// </summary>
        /// <param name="type">A System.Type that represents a toolbox item.</param>
        public void Intialize(Type type)
        {
            if (type != null)
            {
                TypeName = type.FullName;

                if (type.Assembly.GlobalAssemblyCache == true)
                {
                    assmbFullName = type.Assembly.FullName;
                }
                else
                {
                    // for custom assemblies
                    assmbName = type.Assembly.GetName(true);
                    assmbFullName = string.Empty;
                }

                DisplayName = type.Name;

                if (!type.Assembly.ReflectionOnly)
                {
                    //Get the assembly vendor
                    object[] prop = type.Assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);

                    if (prop != null && prop.Length > 0)
                    {
                        AssemblyCompanyAttribute attr = prop[0] as AssemblyCompanyAttribute;
                        if (attr != null && attr.Company != null)
                        {
                            Company = attr.Company;
                        }
                    }

                    //Get item Description
                    DescriptionAttribute descrAttribute = (System.ComponentModel.DescriptionAttribute)TypeDescriptor.GetAttributes(type)[typeof(System.ComponentModel.DescriptionAttribute)];

                    if (descrAttribute != null)
                    {
                        Description = descrAttribute.Description;
                    }
                }
            }
        }

        #endregion
    }
}
