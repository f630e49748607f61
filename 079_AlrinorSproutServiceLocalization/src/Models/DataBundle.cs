/*
 * Models a named node in a bundle tree holding child bundles and data items; the constructor
 * creates both lists so neither starts null.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Service.Localization.Contracts.Models
{
    public sealed class DataBundle
    {
        public const string GlobalBundleName = "Global";

        public DataBundle()
        {
            this.Items = new List<DataItem>();
            this.Children = new List<DataBundle>();
        }

        public List<DataBundle> Children { get; set; }

        /// <summary>
        /// Set on its own, not derived from Children, so the two can disagree.
        /// </summary>
        public bool HasChildren { get; set; }

        public int Id { get; set; }

        public List<DataItem> Items { get; set; }

        public string Name { get; set; }
    }
}
