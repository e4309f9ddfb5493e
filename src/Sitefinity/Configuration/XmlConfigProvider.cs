/*
 * Stores each configuration section in its own XML file named after the section's type, and reads
 * it back. Saving recurses through WriteElement: non-default scalar values become attributes,
 * element properties become child tags, and collections become a wrapper tag holding one tag per
 * item. Loading handles one tag per LoadElement call and keeps a stack of open elements to find
 * each tag's parent; LoadAttributes fills in values. Initialize must run first, since it sets the
 * folder and extension that GetFilePath joins.
 */
using System;
using System.Xml;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.IO;
namespace Telerik.Sitefinity.Configuration
{
	public class XmlConfigProvider : ConfigProvider
	{
		private string fileExtension;
		private string storageFolder;

		#region - Save section -
		/// <summary>
		/// Replaces the section's file with its current state, rooted at TagName so that
		/// LoadSection's root-name check accepts the file.
		/// </summary>
		public override void SaveSection(ConfigSection section)
		{
		    string filePath = this.GetFilePath(section);
			using (XmlWriter w = XmlWriter.Create(filePath))//write in empty section (delete content)
			{
                WriteElement(section, w, section.TagName);
				w.Flush();
			}
		}

        /// <summary>
        /// Writes one element under tagName, together with its subtree; the caller passes the
        /// property name for a child element or the item tag for collection members.
        /// </summary>
        private void WriteElement(ConfigElement element, XmlWriter xml, string tagName)
        {

            xml.WriteStartElement(tagName);

            object o;
            string value;

            // Attributes go out in a first pass because XmlWriter accepts attributes only before
            // any child content of the open tag.
            foreach (ConfigurationProperty p in element.Properties)
            {
                if (!typeof(ConfigElement).IsAssignableFrom(p.Type))
                {
                    o = element[p];

                    // Null and default values are skipped, so loading leaves them at their
                    // defaults; for example, an int property with default 0 that holds 0 writes no
                    // attribute.
                    if (o != null && !o.Equals(p.DefaultValue))
                    {
                        // The converter is preferred so that LoadAttributes can parse the text
                        // back with ConvertFromString.
                        if (p.Converter != null && p.Converter.CanConvertTo(typeof(string)))
                            value = p.Converter.ConvertToString(o);
                        else
                            value = o.ToString();

                        xml.WriteAttributeString(p.Name, value);
                    }
                }
            }

            object child;
            ConfigElementCollection col;
            string elementName;
            foreach (ConfigurationProperty p in element.Properties)
            {
                if (typeof(ConfigElement).IsAssignableFrom(p.Type))
                {
                    child = element[p];

                    if (typeof(ConfigElementCollection).IsAssignableFrom(p.Type))
                    {
                        xml.WriteStartElement(p.Name);

                        col = (ConfigElementCollection)child;

                        foreach (ConfigElement ch in col)
                        {
                          // checking keep tag
                          elementName = col.KeepRemoveItems && !String.IsNullOrEmpty(ch.CollectionItemName) ? ch.CollectionItemName : col.AddElementName;
                            // With KeepRemoveItems set, an item read from a clear or remove tag
                            // keeps that tag name, so the sequence is written back as it was
                            // loaded; other items use the add name.
                            WriteElement(ch, xml, elementName);
                        }

                        xml.WriteEndElement();
                    }
                    else
                        WriteElement((ConfigElement)child, xml, p.Name);
                }
            }

            // A tag with neither attributes nor children is closed as a self-closing tag, which
            // LoadElement recognizes through IsEmptyElement.
            xml.WriteEndElement();

        }

		#endregion

		#region - Load section -
        public override void LoadSection(ConfigSection section)
		{
			string filePath = this.GetFilePath(section);

			// A missing file is not an error; the section keeps the values it already holds.
			if (File.Exists(filePath))

				using (XmlReader r = XmlReader.Create(filePath))
				{
                  // Holds the open elements from the section down to the current parent; with only
                  // the root pushed the count is 1, which matches the depth 1 of the root's
                  // children.
                  Stack<ConfigElement> stack = new Stack<ConfigElement>();

                  this.ReadNextTag(r);

                  // for first tag check for equal name with the sectionDef name
                  if (r.Name != section.TagName)
                      throw new ConfigurationErrorsException(
                        String.Format("Invalid configuration section root element \"{0}\". Section \"{1}\" expects element \"{2}\".", r.Name, section.GetType().FullName, section.TagName));

                  // push first element
                  stack.Push(section);

                  LoadElement(section, r, stack);
				}
		}

        /// <summary>
        /// Handles one tag per call and then recurses for the next, so call depth grows with the
        /// number of tags. Trace for &lt;S&gt;&lt;a/&gt;&lt;b&gt;&lt;c/&gt;&lt;/b&gt;&lt;/S&gt;: a
        /// loads into S and is not pushed, b is pushed, c loads into b, &lt;/b&gt; pops back to S,
        /// and &lt;/S&gt; empties the stack and returns.
        /// </summary>
        private void LoadElement(ConfigElement element, XmlReader reader, Stack<ConfigElement> stack)
        {
            this.ReadNextTag(reader);

            // Captured before LoadAttributes, which moves the reader onto attribute nodes where
            // IsEmptyElement no longer describes the element.
            bool isEmptyElement = reader.IsEmptyElement;

            // if there is end or next elment is not part of the current sub-tree pop the element from the stack
            if (reader.NodeType == XmlNodeType.EndElement || stack.Count > reader.Depth)
            {
                // remove element
                stack.Pop();

                // only end tag root element
                // reader depth shuld be 0
                if (stack.Count == 0)
                    return;

                // set parent element
                element = stack.Peek();

                // if it is end element continue reading next tag
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    this.LoadElement(element, reader, stack);
                    return;
                }
            }

            // Under a collection, only its add, clear and remove tag names are accepted; any other
            // name throws an unknown-element error.
            if (stack.Peek() is ConfigElementCollection)
            {
                ConfigElementCollection col = (ConfigElementCollection)stack.Peek();

                if (col.AddElementName != reader.Name && col.ClearElementName != reader.Name &&
                               col.RemoveElementName != reader.Name)
                    ThrowUnknownElementException(reader);

                // With KeepRemoveItems set, clear and remove tags also become items recorded under
                // their own name, so nothing is cleared; otherwise only add tags create items.
                if (col.AddElementName == reader.Name || col.KeepRemoveItems)
                {
                    element = col.CreateNew();
                    element.CollectionItemName = reader.Name;

                    LoadAttributes(element, reader);

                    col.Add(element);
                }
                else
                {
                    // Without KeepRemoveItems, a clear tag drops the items read so far (add, add,
                    // clear, add leaves one item), and the clear tag itself is never pushed.
                    if (col.ClearElementName == reader.Name)
                    {
                        col.Clear();
                        this.LoadElement(element, reader, stack);
                        return;
                    }
                    else
                        throw new NotSupportedException("Remove is not supported yet.");
                }
            }
            else
            {
                // Outside a collection, the tag must name a parent property whose value is a
                // ConfigElement; if the lookup gives no ConfigElement, an unknown-element error is
                // thrown.
                element = stack.Peek()[reader.Name] as ConfigElement;

                if (element == null)
                    ThrowUnknownElementException(reader);

                LoadAttributes(element, reader);
            }

            // Self-closing tags have no end tag to pop them, so only tags with content are pushed
            // and become the parent of the tags that follow.
            if (!isEmptyElement)
                stack.Push(element);

            this.LoadElement(element, reader, stack);

        }

        /// <summary>
        /// Loads the attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="reader">The reader.</param>
        private void LoadAttributes(ConfigElement element, XmlReader reader)
        {
            // Each attribute must name a declared property. Strings are assigned as read; other
            // types need a converter that accepts strings and must not be ConfigElement types, so
            // an Int32 converter turns "5" into 5.
            while (reader.MoveToNextAttribute())
            {
                ConfigurationProperty p = element.Properties[reader.Name];

                if (p == null)
                    throw new ConfigurationErrorsException(String.Format("Invalid attribute \"{0}\" for element \"{1}\". {2}",
                        reader.Name, element.GetType().FullName, this.GetLineNumber(reader)));

                // if type is string, just assignit without converting
                if (p.Type == typeof(string))
                    element[p] = reader.Value;
                else if (p.Type != typeof(string) && (p.Converter == null || !p.Converter.CanConvertFrom(typeof(string)) || typeof(ConfigElement).IsAssignableFrom(p.Type)))
                    throw new ConfigurationErrorsException(String.Format("Cannot convert attribute \"{0}\" to type \"{1}\". {2}",
                        reader.Name, p.Type.FullName, this.GetLineNumber(reader)));
                else
                    element[p] = p.Converter.ConvertFromString(reader.Value);
            }
        }

        /// <summary>
        /// Reads the next tag, and ignores unneeded tags
        /// </summary>
        /// <param name="reader">The reader.</param>
        private void ReadNextTag(XmlReader reader)
        {
            // Stops on the next start or end tag and passes over text, whitespace and comments; at
            // end of input the reader is left where it is.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    // next node is element use it
                    break;
                else if (reader.NodeType == XmlNodeType.EndElement)
                    // if end element parent is currect
                    return;
            }
        }

		#endregion

		#region - Helper methods -
		/// <summary>
		/// Returns the full file path of the XML file for the specified section
		/// </summary>
		/// <param name="section"></param>
		/// <returns></returns>
		private string GetFilePath(ConfigSection section)
		{
			if (section == null)
				throw new ArgumentNullException("section");

			// Nothing is inserted between the parts, so the folder must end in a separator: "X/"
			// plus "A.B.MySection" plus ".xml" gives "X/A.B.MySection.xml".
			return storageFolder + section.GetType().FullName + fileExtension;
		}

		#endregion

		#region Initialize
		/// <summary>
		/// Initializes the XmlConfigProvider.
		/// </summary>
		/// <param name="name">The object's name</param>
		/// <param name="config">
		/// Provider configuration (fileExtension and storageFolder)
		/// </param>
		public override void Initialize(string name, NameValueCollection config)
		{
			base.Initialize (name, config);
            
			this.fileExtension = config["fileExtension"];
			if (String.IsNullOrEmpty(this.fileExtension))
				this.fileExtension = ".xml";
            config.Remove("fileExtension");

            // With no current HttpContext, the folder is used as configured, so the
            // "~/App_Data/Configuration/" default stays a virtual path.
            this.storageFolder = config["storageFolder"];
			if (String.IsNullOrEmpty(storageFolder))
				this.storageFolder = "~/App_Data/Configuration/";
            config.Remove("storageFolder");

			// change relative folder to physical path
			if (HttpContext.Current != null)
				this.storageFolder = HttpContext.Current.Server.MapPath(storageFolder);
		}

		#endregion

		#region Error handling
        /// <summary>
        /// Only an XmlTextReader gives a line number here; any other reader yields an empty string.
        /// </summary>
        private string GetLineNumber(XmlReader reader)
        {
            if (reader is XmlTextReader)
                return String.Format("Line number {0}.", ((XmlTextReader)reader).LineNumber);

            return String.Empty;
        }

        private void ThrowUnknownElementException(XmlReader reader)
        {
            throw new ConfigurationErrorsException(String.Format("Unknown element \"{0}\". {1}", reader.Name, this.GetLineNumber(reader)));
        }

		#endregion


	}
}
