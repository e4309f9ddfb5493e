using System;
using System.Configuration;
using System.ComponentModel;

namespace Telerik.Framework.Configuration
{
	/// <summary>
	/// Summary description for ModuleElement.
	/// </summary>
	public class ModuleElement : ConfigurationElement  
	{
		public ModuleElement()
		{
		}

		public ModuleElement(string type)
		{
			this.Type = type;
		}

		#region Configuration properties ============================
		/// <summary>
		/// This is the assembly qualified type name which should be the same 
		/// as that returned by its Type.AssemblyQualifiedName property.
		/// </summary>
		[ConfigurationProperty("type", DefaultValue = "", IsRequired = true, IsKey = true)]
		public string Type
		{
			get
			{
				return (string)this["type"];
			}
			set
			{
				this["type"] = value;
			}
		}

		/// <summary>
		/// ControlPanelType represents the control panel module that will be displayed
		/// to the user. Its value is an assembly qualified class name which implements
		/// IControlPanel.
		/// </summary>
		[ConfigurationProperty("controlPanelType", IsRequired = false)]	
		public string ControlPanelType
		{
			get
			{
				return (string)this["controlPanelType"];
			}	
			set
			{
				this["controlPanelType"] = value;
			}	
		}

		/// <summary>
		/// ControlPanelUrl represents a virtual path to a .ascx file which represents
		/// the control panel of this module.
		/// </summary>
		[ConfigurationProperty("controlPanelUrl", IsRequired = false)]	
		public string ControlPanelUrl
		{
			get
			{
				return (string)this["controlPanelUrl"];
			}	
			set
			{
				this["controlPanelUrl"] = value;
			}	
			

		}
		#endregion

	}
}
