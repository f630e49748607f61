/*
 * Prepares one catalogue search record for display. At construction it builds the keyword text and
 * creates a child view model for each resource. Every child receives the record's title as the
 * name it uses when added as a service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Geomatics.Geospatial.Csw;


namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    public sealed class CswRecordViewModel
    {
        private readonly CswRecord cswRecord;
        private readonly string keywords;
        private readonly BindableCollection<CswRecordResourceViewModel> resources;

        public CswRecordViewModel(CswRecord cswRecord)
        {
            // The field must be assigned before CswRecord is read on the next lines, because that
            // property returns this field.
            if (cswRecord is null) throw new ArgumentNullException("cswRecord");
            this.cswRecord = cswRecord;
            // Keywords are placed on separate lines. An empty list gives an empty string.
            keywords = CswRecord.Keywords.Count == 0 ? string.Empty : string.Join(Environment.NewLine, CswRecord.Keywords);
            // When the record has no resources, the collection stays null. Bindings and callers
            // must allow for a null Resources.
            switch (CswRecord.Resources.Count)
            {
                case > 0:
                    resources = new BindableCollection<CswRecordResourceViewModel>();
                    Resources.AddRange(CswRecord.Resources.Select(r => new CswRecordResourceViewModel(CswRecord.Title, r)));
                    break;
            }
        }

        public CswRecord CswRecord => cswRecord;

        public string Description => CswRecord.Description;

        public string Keywords => keywords;

        public BindableCollection<CswRecordResourceViewModel> Resources => resources;

        public string Title => CswRecord.Title;

        public string Type => CswRecord.Type;
    }
}
