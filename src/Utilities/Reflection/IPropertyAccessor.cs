namespace Telerik.Utilities.Reflection
{
	/// <summary>
	/// Gets and sets values of an object’s property
	/// </summary>
	public interface IPropertyAccessor
	{
		/// <summary>
		/// Gets the value of a property
		/// </summary>
		/// <param name="target">Target object</param>
		/// <returns>Property value</returns>
		object Get(object target);

		/// <summary>
		/// Sets the value of a property
		/// </summary>
		/// <param name="target">Target object</param>
		/// <param name="value">Property value</param>
		void Set(object target, object value);
	}
}
