using System;

namespace Telerik.Web
{
    /// <summary>
    /// Class containing additional information for <see cref="IUrlRewriteData"/>.
    /// </summary>
	public class UrlRewriteDataEventArgs : EventArgs
	{
        private IUrlRewriteData rewriteData;

        /// <summary>
        /// Initializes a new instance of the <see cref="UrlRewriteDataEventArgs"/> class.
        /// </summary>
        /// <param name="rewriteData">The rewrite data.</param>
		public UrlRewriteDataEventArgs(IUrlRewriteData rewriteData)
		{
            this.rewriteData = rewriteData;
		}

        /// <summary>
        /// Gets the additional parameters.
        /// </summary>
        /// <value>The additional parameters.</value>
        public IUrlRewriteData RewriteData
        {
            get { return rewriteData; }
        }
    }
}
