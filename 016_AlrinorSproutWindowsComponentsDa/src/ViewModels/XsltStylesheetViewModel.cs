/*
 * Represents one XSLT stylesheet file in a list belonging to an export-options view model,
 * exposing its file name, a description and an output extension for binding. The constructor sets
 * placeholder text, then starts a background task that parses the stylesheet as XML and replaces
 * the placeholders from its param elements, with each setter raising a change notification. The
 * file is located by the name as given, or with ".xslt" appended. Two instances are equal when
 * their file names match ignoring case.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    internal sealed class XsltStylesheetViewModel : PropertyChangedBase, IEquatable<XsltStylesheetViewModel>
    {
        private string description;
        private string extension;
        private readonly string fileName;
        private XsltStylesheetExportOptionsViewModel owner;

        public XsltStylesheetViewModel(XsltStylesheetExportOptionsViewModel owner, string fileName)
        {
            // Placeholders are set before the background load starts, so bound views always have
            // text; they remain if the file is missing or has no matching params.
            this.Owner = owner;
            this.fileName = fileName;
            this.Description = "<metadata not found>";
            this.Extension = ".???";
            // LoadMetadata runs on another thread, so Description and Extension may change some
            // time after construction.
            Task.Factory.StartNew(this.LoadMetadata);
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            private set
            {
                // Notifies only on a real change, so repeated loads of the same value raise
                // nothing.
                if (!Equals(this.description, value))
                {
                    this.description = value;
                    this.NotifyOfPropertyChange("Description");
                }
            }
        }

        public string DisplayName
        {
            get
            {
                // Shows only the last path segment, e.g. "C:\styles\report" gives "report".
                return Path.GetFileName(this.FileName);
            }
        }

        public string Extension
        {
            get
            {
                return this.extension;
            }

            private set
            {
                if (!Equals(this.extension, value))
                {
                    this.extension = value;
                    this.NotifyOfPropertyChange("Extension");
                }
            }
        }

        public bool FileExists
        {
            get
            {
                // True when either the exact name or the name plus ".xslt" exists.
                return File.Exists(GetStyleSheetFileName(this.FileName));
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        public XsltStylesheetExportOptionsViewModel Owner
        {
            get { return this.owner; }
            private set { this.owner = value; }
        }

        public bool Equals(XsltStylesheetViewModel other)
        {
            if (other != null)
            {
                // "Report.xslt" and "report.XSLT" count as the same stylesheet.
                return string.Equals(this.FileName, other.FileName, StringComparison.InvariantCultureIgnoreCase);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as XsltStylesheetViewModel);
        }

        public override int GetHashCode()
        {
            return this.FileName.GetHashCode();
        }

        /// <summary>
        /// Null, empty or existing names come back unchanged; otherwise "report" becomes
        /// "report.xslt" if that exists, else the original name is returned.
        /// </summary>
        private static string GetStyleSheetFileName(object fileName)
        {
            if (string.IsNullOrEmpty((string)fileName))
            {
                return (string)fileName;
            }

            if (!File.Exists((string)fileName))
            {
                string path = fileName + ".xslt";
                if (File.Exists(path))
                {
                    return path;
                }
            }

            return (string)fileName;
        }

        private void LoadMetadata()
        {
            if (!FileExists)
            {
                return;
            }

            XDocument document;

            using (var stream = File.OpenRead(GetStyleSheetFileName(this.FileName)))
            {
                // The whole document is loaded into memory, so the stream can be closed before the
                // params are scanned.
                document = XDocument.Load(stream);
            }

            XElement root = document.Root;

            if (root == null)
            {
                return;
            }

            XNamespace stylesheetNamespace = "some/path";

            // Searches all descendants, not only direct children, in document order; when several
            // params share a type, the last one wins.
            var items = root.Descendants(stylesheetNamespace + "param");
            foreach (var element in items)
            {
                var typeAttribute = element.Attribute("type");
                var nameAttribute = element.Attribute("name");

                if (typeAttribute != null && nameAttribute != null)
                {
                    if (string.Equals(typeAttribute.Value, "metadata", StringComparison.Ordinal))
                    {
                        // Strips surrounding single quotes, e.g. "'HTML report'" becomes "HTML
                        // report".
                        this.Description = nameAttribute.Value.Trim('\'');
                    }
                    else if (string.Equals(typeAttribute.Value, "extension", StringComparison.Ordinal))
                    {
                        this.Extension = nameAttribute.Value.Trim('\'');
                    }
                }
            }
        }
    }
}
