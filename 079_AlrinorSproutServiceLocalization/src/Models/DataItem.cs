/*
 * Describes one stored data item with its file details, content entries and related items, where
 * equality rests on Id alone.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Service.Localization.Contracts.Models
{
    public sealed class DataItem : IEquatable<DataItem>
    {
        public DataItem()
        {
            this.Content = new List<DataItemContent>();
            this.RelatedItems = new List<DataItem>();
        }

        public List<DataItemContent> Content { get; set; }

        public string DataType { get; set; }

        public string DownloadUrl { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }

        public int Id { get; set; }

        public DateTime LastModified { get; set; }

        public string Name { get; set; }

        public List<DataItem> RelatedItems { get; set; }

        /// <summary>
        /// Equals(object, object) on the boxed Id and other?.Id gives false for a null other; items
        /// with Id 5 and different names compare equal, and GetHashCode uses Id to match.
        /// </summary>
        public bool Equals(DataItem other)
        {
            return Equals(this.Id, other?.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
