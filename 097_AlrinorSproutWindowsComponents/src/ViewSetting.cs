/*
 * Display settings for a view: the row height and whether the preview and the detail are shown.
 * XmlSerializer writes each of them as an XML attribute.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class ViewSetting
    {
        private double rowHeight;
        private bool showPreview;
        private bool showDetail;

        /// <summary>
        /// The defaults are a row height of 100 with the preview shown. showDetail keeps bool's
        /// default of false.
        /// </summary>
        public ViewSetting()
        {
            this.rowHeight = 100d;
            this.showPreview = true;
        }

        [XmlAttribute("RowHeight")]
        public double RowHeight
        {
            get { return this.rowHeight; }
            set { this.rowHeight = value; }
        }

        [XmlAttribute("ShowDetail")]
        public bool ShowDetail
        {
            get { return this.showDetail; }
            set { this.showDetail = value; }
        }

        [XmlAttribute("ShowPreview")]
        public bool ShowPreview
        {
            get { return this.showPreview; }
            set { this.showPreview = value; }
        }
    }
}
