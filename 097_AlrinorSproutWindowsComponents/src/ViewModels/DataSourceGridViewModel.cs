/*
 * Holds a data source's metadata (creation date, description, original file name, format label,
 * version info) as bindable read-only properties for a grid row. The constructor and the
 * replacement override both fill the fields through SetDataSource. The format label and version
 * info are only computed on first read. Update hands a modified data source to the base
 * replacement mechanism.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;


namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed class DataSourceGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Rebuilt for each data source assigned, so a cached value never outlives the object it
        /// was computed from.
        /// </summary>
        private FastLazy<string> dataFormatName;
        private FastLazy<string> versionInfo;

        private DateTime created;
        private string creator;
        private string description;
        private string originalFileName;

        public DataSourceGridViewModel(DomainItemViewModelContext context, IDataSource dataSource, EntityRepresentation representation, string toolTip, DateTime datetime)
            : base(context, dataSource as IDomainObject, representation, toolTip, datetime)
        {
            // This check runs after the base constructor has already received the cast value.
            if(dataSource == null)
            {
                throw new ArgumentNullException(nameof(dataSource));
            }

            // Data Source properties.
            SetDataSource(dataSource);
        }

        public DateTime Created
        {
            get { return created; }
            private set { created = value; }
        }

        public string Creator
        {
            get { return creator; }
            private set { creator = value; }
        }

        public string DataFormatName
        {
            get { return dataFormatName.Value; }
        }

        public string Description
        {
            get { return description; }
            private set { description = value; }
        }

        public string OriginalFileName
        {
            get { return originalFileName; }
            private set { originalFileName = value; }
        }

        public string VersionInfo
        {
            get { return versionInfo.Value; }
        }

        /// <summary>
        /// The existing object is swapped for the modified one rather than edited in place.
        /// </summary>
        public void Update(DataSource modifiedDataSource, EntityRepresentation entityRepresentation)
        {
            // We are using a replace strategy instead of updating the object.
            ReplaceDomainObject(modifiedDataSource, entityRepresentation);
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The cast throws InvalidCastException if the new object does not implement
            // IDataSource.
            SetDataSource((IDataSource)newObject);

            // Execute base upadate last because it causing updates in the UI.                
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        private void SetDataSource(IDataSource dataSource)
        {
            Created = dataSource.Created;
            // Creator is set to a resource placeholder, not read from the data source.
            Creator = Properties.Resources.UnknownPersonName;

            Description = dataSource.Description;
            OriginalFileName = dataSource.OriginalFilename;
            // The lambda captures this dataSource instance, so the label is computed from it on
            // first access, not at assignment.
            dataFormatName = new FastLazy<string>(() => EntityRepresentationProvider.GetDataFormatLabel(dataSource));
            versionInfo = new FastLazy<string>(() => EntityRepresentationProvider.GetDataProviderVersionInfo(dataSource));
        }

        private void Reset()
        {
            // properties.
            OriginalFileName = string.Empty;
            Description = string.Empty;
            Creator = string.Empty;
            // FastLazy.Empty replaces the lazy values instead of wrapping empty strings.
            dataFormatName = FastLazy.Empty;
            Creator = string.Empty;
            versionInfo = FastLazy.Empty;
        }
    }
}
