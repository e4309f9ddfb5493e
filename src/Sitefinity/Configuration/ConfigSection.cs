/*
 * Base for configuration sections that carries a tag name, either given explicitly or derived from
 * the runtime type name.
 */
using System;
using System.Configuration;

namespace Telerik.Sitefinity.Configuration
{
	/// <summary>
	/// Base class for configuration sections.
	/// </summary>
	public class ConfigSection : ConfigElement
	{
		private string tagName;

		/// <summary>
		/// Initializes the <see cref="ConfigSection"/> class.
		/// </summary>
		public ConfigSection()
		{
			this.tagName = this.GetType().Name;
			char[] chars = this.tagName.ToCharArray();
			chars[0] = char.ToLower(chars[0]);
			int len = chars.Length;
			// The first letter is lowered, and a trailing Section is dropped only when the whole
			// name is longer than 10 characters: SecuritySection becomes security, while MySection
			// stays mySection.
			if (this.tagName.EndsWith("Section") && this.tagName.Length > 10)
			{
				len = this.tagName.Length - 7;
			}
			this.tagName = new String(chars, 0, len);
		}

		/// <summary>
		/// Initializes the <see cref="ConfigSection"/> class.
		/// </summary>
		/// <param name="tagName">Name of the tag.</param>
		public ConfigSection(string tagName)
		{
			this.tagName = tagName;
		}

		/// <summary>
		/// Gets the name of the tag.
		/// </summary>
		/// <value>The name of the tag.</value>
		public virtual string TagName
		{
			get
			{
				return this.tagName;
			}
		}
	}
}
