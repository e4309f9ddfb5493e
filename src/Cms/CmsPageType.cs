/*
 * Page kinds Normal, Group and External, pinned to the values 0, 1 and 2.
 */
namespace Telerik.Cms
{
	public enum CmsPageType
		{
            Normal = 0,
            Group = 1,
            External = 2
		}
}
