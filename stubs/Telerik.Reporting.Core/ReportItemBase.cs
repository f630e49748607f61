// Stand-in for the reporting engine's report model type ReportItemBase (base of every report item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public abstract class ReportItemBase : ReportObject, IToggleVisibilityTarget, IComponent
    {
        private readonly ReportItemBase.ItemCollection items;

        protected ReportItemBase()
        {
            this.items = new ItemCollection(this);
            this.ConditionalFormatting = new List<FormattingRule>();
            this.Bindings = new List<Binding>();
        }

        public string Name { get; set; }

        [Browsable(false)]
        public ReportItemBase Parent { get; internal set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemCollection Items
        {
            get { return this.items; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IList<FormattingRule> ConditionalFormatting { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IList<Binding> Bindings { get; private set; }

        [DefaultValue(null)]
        public string BookmarkId { get; set; }

        [DefaultValue(null)]
        public string DocumentMapText { get; set; }

        [DefaultValue(null)]
        public IAction Action { get; set; }

        [DefaultValue(typeof(Unit), "")]
        public Unit Left { get; set; }

        [DefaultValue(typeof(Unit), "")]
        public Unit Top { get; set; }

        [DefaultValue(typeof(Unit), "")]
        public Unit Width { get; set; }

        [DefaultValue(typeof(Unit), "")]
        public Unit Height { get; set; }

        [DefaultValue(true)]
        public bool Visible { get; set; } = true;

        [DefaultValue(null)]
        public string StyleName { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SizeU Size
        {
            get { return new SizeU(this.Width, this.Height); }
            set
            {
                this.Width = value.Width;
                this.Height = value.Height;
            }
        }

        /// <summary>The report that holds this item (itself when it is one); null when the item is in none.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Report Report
        {
            get
            {
                for (ReportItemBase it = this; it != null; it = it.Parent)
                {
                    Report report = it as Report;
                    if (report != null)
                    {
                        return report;
                    }
                }

                return null;
            }
        }

        /// <summary>The designer site of the item, when a designer hosts it.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISite Site { get; set; }

        public event EventHandler Disposed;

        public void Dispose()
        {
            EventHandler handler = this.Disposed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private Style style;

        public Style Style
        {
            get { return this.style ?? (this.style = new Style()); }
        }

        internal bool ShouldSerializeStyle()
        {
            return this.style != null;
        }

        internal void ResetStyle()
        {
            this.style = null;
        }

        /// <summary>
        /// The child items of a container; adding an item makes this item its parent.
        /// </summary>
        public class ItemCollection : System.Collections.ObjectModel.Collection<ReportItemBase>
        {
            private readonly ReportItemBase owner;

            public ItemCollection(ReportItemBase owner)
            {
                this.owner = owner;
            }

            public void AddRange(ReportItemBase[] items)
            {
                foreach (ReportItemBase item in items)
                {
                    this.Add(item);
                }
            }

            /// <summary>
            /// The items of the given type among the children and all their descendants.
            /// </summary>
            public ReportItemBase[] Find(Type type)
            {
                List<ReportItemBase> found = new List<ReportItemBase>();
                foreach (ReportItemBase item in this)
                {
                    if (type.IsInstanceOfType(item))
                    {
                        found.Add(item);
                    }

                    found.AddRange(item.Items.Find(type));
                }

                return found.ToArray();
            }

            /// <summary>The items with the given name among the children (and their descendants when recursive).</summary>
            public ReportItemBase[] Find(string name, bool recursive)
            {
                List<ReportItemBase> found = new List<ReportItemBase>();
                foreach (ReportItemBase item in this)
                {
                    if (item.Name == name)
                    {
                        found.Add(item);
                    }

                    if (recursive)
                    {
                        found.AddRange(item.Items.Find(name, true));
                    }
                }

                return found.ToArray();
            }

            protected override void InsertItem(int index, ReportItemBase item)
            {
                item.Parent = this.owner;
                base.InsertItem(index, item);
            }
        }
    }
}
