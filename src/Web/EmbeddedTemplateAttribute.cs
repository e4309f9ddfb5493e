/*
 * Attribute placed on properties to describe an embedded template: its resource name, a
 * description, a default external path, whether it is front-end, and a last-modified value kept as
 * a plain string.
 */
namespace Telerik.Web {
	using System;

	[AttributeUsage(AttributeTargets.Property)]
	public class EmbeddedTemplateAttribute : Attribute {
		private string resourceName;
		private string description;
		private bool isFrontEnd;
		private string path;
		private string lastModified;

		/// <summary>
		/// The resource name and description are fixed here, while the external path, front-end
		/// flag and last-modified value can also be changed through their property setters.
		/// </summary>
		public EmbeddedTemplateAttribute(string resourceName, string description, string defaultExtPath, bool isFrontEnd, string lastModified) {
			this.resourceName = resourceName;
			this.description = description;
			this.isFrontEnd = isFrontEnd;
			this.path = defaultExtPath;
			this.lastModified = lastModified;
		}

		public virtual string ResourceName {
			get {
				return this.resourceName;
			}
		}

		public virtual string Description {
			get {
				return this.description;
			}
		}

		public bool IsFrontEnd {
			get {
				return this.isFrontEnd;
			}
			set {
				this.isFrontEnd = value;
			}
		}

		public string DefaultExternalPath {
			get {
				return this.path;
			}
			set {
				this.path = value;
			}
		}

		public string LastModified {
			get {
				return this.lastModified;
			}
			set {
				this.lastModified = value;
			}
		}
	}
}
