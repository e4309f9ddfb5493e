using System;

namespace Telerik.Cms.Web.UI
{

    /// <summary>
    /// Specifies the collection editor for a collection. 
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=true )]
    public sealed class WebEditorAttribute : Attribute
    {
        private string typeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebEditorAttribute"/> class. 
        /// This is the default constructor.
        /// </summary>
        public WebEditorAttribute()
        {
            this.typeName = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of CollectionEditorAttribute. 
        /// </summary>
        /// <param name="typeName">Contains a text representation of a class type from which the collection editor should derive.</param>
        public WebEditorAttribute(string typeName)
        {
            this.typeName = typeName;
        }

        /// <summary>
        /// Gets the collection editor's base type.
        /// </summary>
        public string EditorTypeName
        {
            get
            {
                return this.typeName;
            }
        }

    }
}
