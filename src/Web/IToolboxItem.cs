/*
 * Describes one toolbox entry: its assembly identity, display name, icon, type name, section,
 * company, version and description.
 */
using System;
using System.Reflection;
namespace Telerik.Web
{
	public interface IToolboxItem
	{
		AssemblyName AssemblyName {get;}
		string AssemblyFullName	{get;}
		string DisplayName {get;set;}
		string Icon {get;set;}
		string Company {get;set;}
		string Version { get;}
		string Description {get;set;}
		string TypeName {get;set;}
		string Section {get;}
	}
}
