/*
 * Converts between a semicolon-separated string of Guids and a Guid array, so such a list can be
 * written as a single text value and read back.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Text;
using System.Collections.Generic;

#endregion

namespace Telerik.Framework.Utilities
{
	/// <summary>
	/// Converter for ASP.NET server control object parameters.
	/// </summary>
	public class GuidArrayConverter : TypeConverter 
	{
		public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof (string))
			{
				return true;
			}

			return base.CanConvertFrom (context, sourceType);
		}

		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof (string))
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value == null)
			{
				// A null value is treated as an empty string and so yields an empty array.
				value = String.Empty;
			}
			
			if (value is string)
			{
				List<Guid> list = new List<Guid>();
				// Empty entries are dropped and each part is trimmed, so " g1 ; g2 ;" with two
				// Guid texts gives a two-element array; a part that is not a valid Guid makes the
				// Guid constructor throw FormatException.
				string[] parts = ((string)value).Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);

				foreach (string s in parts)
				{
					list.Add(new Guid(s.Trim()));
				}

				return list.ToArray();
			}

			return base.ConvertFrom (context, culture, value);
		}

		public override object ConvertTo (ITypeDescriptorContext context, CultureInfo culture, object value,  Type destinationType)
		{
			if (destinationType == null)
			{
				throw new ArgumentNullException ("destinationType");
			}

			if ((destinationType == typeof (string)) && (value is Guid[]))
			{
				StringBuilder builder = new StringBuilder ();

				foreach (Guid guid in (Guid[])value)
				{
					builder.Append(guid.ToString());
					// Every Guid is followed by a semicolon, so two Guids give "g1;g2;".
					// ConvertFrom discards the trailing separator, and an empty array gives an
					// empty string.
					builder.Append(';');
				}

				return builder.ToString ();
			}
	
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
