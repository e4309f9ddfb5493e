/*
 * Contract letting a module initialize itself from its configuration ModuleElement.
 */
using Telerik.Framework.Configuration;
namespace Telerik 
{
	public interface IModuleInitialize
	{
		void Initialize(ModuleElement moduleConfigElement);
	}
}
