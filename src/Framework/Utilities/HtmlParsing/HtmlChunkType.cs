namespace Telerik.Framework.Utilities.HtmlParsing
{
	/// <summary>
	/// Specifies the type of a Html chunk of data.
	/// </summary>
	public enum HtmlChunkType
	{
		/// <summary>
		/// Text within a Html document.
		/// </summary>
		Text,

		/// <summary>
		/// Open tag within a Html document.
		/// </summary>
		OpenTag,

		/// <summary>
		/// Close tag within a Html document.
		/// </summary>
		CloseTag,

		/// <summary>
		/// Comment within a Html document.
		/// </summary>
		Comment,

        /// <summary>
        /// Script within a Html document.
        /// </summary>
        Script
	}
}
