/*
 * Holds import options as a list of template names plus one selected template name, and exposes
 * metadata through IMetadataProvider; the class derives from Caliburn.Micro's PropertyChangedBase.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Model;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Ascii
{
    public class AsciiImportOptions : PropertyChangedBase, IMetadataProvider
    {
        private readonly IList<string>  _templateNames;
        private string                  _templateName;

        public AsciiImportOptions(IList<string> templateNames) { }

        public MetadataObject                       Metadata       { get; }

        public bool                                 IsValid        { get; }
        public bool                                 IsDeepValid    { get; }

        public string                               TemplateName
        {
            get { return _templateName; }
            // Stores the value as given, with no check against TemplateNames.
            set
            {
                _templateName = value;
            }
        }
        public IList<string>                        TemplateNames          { get; }
    }
}
