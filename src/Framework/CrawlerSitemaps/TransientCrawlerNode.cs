/*
 * Holds one crawler sitemap entry in memory as a plain mutable object: an item id, its url,
 * last-modified time, change frequency and priority, each exposed through a get/set property over
 * a private field.
 */
using System;

namespace Telerik.Framework.CrawlerSitemaps
{
    public class TransientCrawlerNode : Telerik.CrawlerSitemaps.ICrawlerNode
    {
        private Guid id;
        private Guid itemPageId;
        private Guid itemId;
        private string url;
        private DateTime lastModified;
        private int changeFrequency;
        private decimal priority;

        /// <summary>
        /// Uses the defaults 4 for change frequency and 0.5 for priority; ItemPageId is set by
        /// neither constructor and stays Guid.Empty until assigned.
        /// </summary>
        public TransientCrawlerNode(Guid itemId, string url, DateTime lastModified)
            : this(itemId, url, lastModified, 4, 0.5M)
        {
        }

        public TransientCrawlerNode(Guid itemId, string url, DateTime lastModified, int changeFrequency, decimal priority)
        {
            // Each node gets a fresh random ID, so two nodes built from the same item and url
            // still carry different IDs.
            this.ID = Guid.NewGuid();
            this.ItemId = itemId;
            this.Url = url;
            this.LastModified = lastModified;
            this.ChangeFrequency = changeFrequency;
            this.Priority = priority;
        }

        public Guid ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public Guid ItemPageId
        {
            get { return this.itemPageId; }
            set { this.itemPageId = value; }
        }

        public Guid ItemId
        {
            get { return this.itemId; }
            set { this.itemId = value; }
        }

        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        public DateTime LastModified
        {
            get { return this.lastModified; }
            set { this.lastModified = value; }
        }

        public int ChangeFrequency
        {
            get { return this.changeFrequency; }
            set { this.changeFrequency = value; }
        }

        public decimal Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

    }
}
