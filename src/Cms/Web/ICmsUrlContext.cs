/*
 * Read-only view of a page's URL data: id, path, type, parent context, redirect, access, caching
 * and SSL flags, URL service types and its SiteMapNode.
 */
using System;
using System.Web;

namespace Telerik.Cms.Web
{
	public interface ICmsUrlContext
	{
		bool		DenyAnonymous	{get;}
		bool		Navigable		{get;}
        Guid        PageID          {get;}
		ICmsUrlContext	Parent		{get;}
		string		Path			{get;}
		bool		Permanent		{get;}
		string		Redirect		{get;}
		bool		RequireCaching	{get;}
		bool		RequireSSL		{get;}
        CmsPageType PageType        {get;}
        Type[]      UrlServices     {get;}

        SiteMapNode GetSiteMapNode();
		string		GetPathWithoutExtension ();
	}
}
