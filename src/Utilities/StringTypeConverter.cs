/*
 * Turns a type name string into a Type through TypeResolutionService and a Type back into its
 * assembly qualified name; other source and target types go to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Telerik.Utilities
{
	/// <summary>
	/// Converts between a type and its name.
	/// </summary>
	public class StringTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				// Passing true makes an unresolvable name throw a TypeLoadException instead of
				// giving null.
				return TypeResolutionService.ResolveType((string)value, true);
			}

			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Type)
			{
				// An assembly qualified name lets ResolveType find the type through Type.GetType
				// on the way back in.
				return ((Type)value).AssemblyQualifiedName;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
