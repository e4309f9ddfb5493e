using System;
using System.Collections.Generic;
using Telerik.Web;

namespace Telerik.Framework.Search
{
    public class IndexEventArgs : EventArgs
    {
        private Guid[] ids;
        private string commandName;
        private string[] urls;
        private LinkedList<IIndexerInfo> content;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:IndexEventArgs"></see> class.
        /// </summary>
        /// <param name="urls">The urls.</param>
        public IndexEventArgs(params string[] urls)
            : this(urls,  null)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:IndexEventArgs"></see> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public IndexEventArgs(params IIndexerInfo[] content)
            : this(null, content)
        {
        }        

        /// <summary>
        /// Initializes a new instance of the <see cref="T:IndexEventArgs"></see> class.
        /// </summary>
        /// <param name="urls">The urls.</param>
        /// <param name="content">The content.</param>
        public IndexEventArgs(string[] urls, IIndexerInfo[] content)
            : this(urls, content, "Index")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:IndexEventArgs"></see> class.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="ids">The ids.</param>
        public IndexEventArgs(string commandName, Guid[] ids)
            : this((string[])null, (IIndexerInfo[])null, commandName)
        {
            this.ids = ids;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:IndexEventArgs"></see> class.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="urls">The urls.</param>
        public IndexEventArgs(string commandName, string[] urls)
            : this((string[])null, (IIndexerInfo[])null, commandName)
        {
            this.urls = urls;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="T:IndexEventArgs"></see> class.
        /// </summary>
        /// <param name="urls">The urls.</param>
        /// <param name="content">The content.</param>
        /// <param name="commandName">Name of the command.</param>
        public IndexEventArgs(string[] urls, IIndexerInfo[] content, string commandName)
        {
            this.urls = urls == null ? new string[0] : urls;
            this.content = new LinkedList<IIndexerInfo>();

            if (content != null)
            {
                foreach (IIndexerInfo indexInfo in content)
                    this.content.AddLast(indexInfo);
            }

            this.commandName = commandName;
        }

        /// <summary>
        /// Gets the urls.
        /// </summary>
        /// <value>The urls.</value>
        public string[] Urls
        {
            get
            {
                return this.urls;
            }
        }

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        public LinkedList<IIndexerInfo> Content
        {
            get
            {
                return this.content;
            }
        }

        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        /// <value>The name of the command.</value>
        public string CommandName
        {
            get
            {
                return this.commandName;
            }
        }

        /// <summary>
        /// Gets the ids.
        /// </summary>
        /// <value>The ids.</value>
        public Guid[] Ids
        {
            get
            {
                return this.ids;
            }
        }
    }    
}
