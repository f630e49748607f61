using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels
{
    /// <summary>
    ///   Provides the logic for BatchRename per string replacement Tool
    /// </summary>
    public sealed class SearchAndReplaceTabViewModel : RenameToolTabViewModel
    {
        public SearchAndReplaceTabViewModel()
            : base(Properties.Resources.RenameToool_SearchAndReplace)
        {
            this.availableNewStrings = new BindableCollection<string>();
            this.availableOldStrings = new BindableCollection<string>();
        }

        private string newString;
        private string oldString;
        private readonly BindableCollection<string> availableNewStrings;
        private readonly BindableCollection<string> availableOldStrings;

        /// <summary>
        ///   Gets the available new strings.
        /// </summary>
        public BindableCollection<string> AvailableNewStrings
        {
            get { return availableNewStrings; }
        }

        /// <summary>
        ///   Gets the available old strings.
        /// </summary>
        public BindableCollection<string> AvailableOldStrings
        {
            get { return availableOldStrings; }
        }

        /// <summary>
        ///   Gets or sets the value to replace the strings with.
        /// </summary>
        /// <value> The new string. </value>
        public string NewString
        {
            get { return newString; }
            set
            {
                // The preview is recalculated only on an actual change, so rebinding the same text
                // does not recompute it or raise change notifications.
                if (newString != value)
                {
                    newString = value;
                    CalculatePreviewDataSource();
#if OTHER_DOMAIN_VERSION
                    NotifyOfPropertyChange(PropertyName.RenameToolTabViewModelNewString);
#endif
                }
            }
        }

        /// <summary>
        ///   Gets or sets the value what should be replaced
        /// </summary>
        /// <value> The old string. </value>
        public string OldString
        {
            get { return oldString; }
            set
            {
                if (oldString != value)
                {
                    oldString = value;
                    // The preview is rebuilt before the change notification, so listeners see the
                    // updated preview when they react.
                    CalculatePreviewDataSource();
#if OTHER_DOMAIN_VERSION
                    NotifyOfPropertyChange(PropertyName.RenameToolTabViewModelOldString);
#endif
                }
            }
        }

        #region Overrides of RenameToolTabViewModel

        /// <summary>
        ///   Loads the settings.
        /// </summary>
        /// <param name="unit"> The unit. </param>
        public override void LoadSettings(ICatalogOperationUnit unit)
        {
#if OTHER_DOMAIN_VERSION
            GenericSettings settings = unit.Get<GenericSettings, string>(Operation.SettingsKey);
#endif
#if OTHER_DOMAIN_VERSION
            if (settings != null)
            {
                // Each history is replaced only when its key is stored; a missing key leaves the
                // current list as it is.
#if OTHER_DOMAIN_VERSION
                if (settings.Properties.ContainsKey(Operation.TxtOldKey))
                {
                    // The appender wraps the clear and refill so the bound collection is updated
                    // as one batch when it is disposed.
                    using (var collectionAppenderOld = new BindableCollectionAppender<string>(AvailableOldStrings))
                    {
                        collectionAppenderOld.Clear();
                        collectionAppenderOld
                            .AddRange(BinaryConverter.FromByteArray<List<string>>((byte[]) settings.Properties[Operation.TxtOldKey]));
                    }
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (settings.Properties.ContainsKey(Operation.TxtNewKey))
                {
                    using (var collectionAppenderNew = new BindableCollectionAppender<string>(AvailableNewStrings))
                    {
                        collectionAppenderNew.Clear();
                        collectionAppenderNew
                            .AddRange(BinaryConverter.FromByteArray<List<string>>((byte[]) settings.Properties[Operation.TxtNewKey]));
                    }
                }
#endif
            }
#endif
        }

        /// <summary>
        ///   Performs the rename.
        /// </summary>
        /// <param name="toRename"> The string which needs to be renamed. </param>
        /// <param name="elementPosition"> The position of the element in the Collection being used for Renaming </param>
        /// <returns> The new Renamed string. </returns>
        public override string PerformRename(string toRename, int elementPosition)
        {
            // The position is not used, because the replacement is the same for every element.
            return PerformRename(toRename);
        }

        /// <summary>
        ///   Performs the rename.
        /// </summary>
        /// <param name="toRename"> The string which needs to be renamed. </param>
        /// <returns> The new Renamed string. </returns>
        public override string PerformRename(string toRename)
        {
            // An empty or null search text yields an empty name rather than the input unchanged;
            // string.Replace would throw on an empty search text.
            if (string.IsNullOrEmpty(oldString))
            {
                return string.Empty;
            }

            // Replaces every occurrence, case-sensitively and by ordinal comparison, e.g. "a_b_c"
            // with "_" to "-" gives "a-b-c". A null newString removes the matches.
            string result = toRename.Replace(oldString, newString);
            return result;
        }

        /// <summary>
        ///   Saves the settings.
        /// </summary>
        /// <param name="unit"> The unit. </param>
        public override void SaveSettings(ICatalogOperationUnit unit)
        {
            bool saveGlobal = false;

#if OTHER_DOMAIN_VERSION
            GenericSettings settings = unit.Get<GenericSettings, string>(Operation.SettingsKey);
#endif

            // A fresh settings object is built with an empty dictionary so the two keys below can
            // be assigned without a null check.
#if OTHER_DOMAIN_VERSION
            if (settings == null)
            {
                saveGlobal = true;
#if OTHER_DOMAIN_VERSION
                settings = new GenericSettings(Operation.SettingsKey) {Properties = new Dictionary<string, object>()};
#endif
            }
#endif

            // Only texts not yet in the list are put at the front; a text already present keeps
            // its place, so reusing it does not move it up the history.
            if (!AvailableOldStrings.Contains(OldString))
            {
                AvailableOldStrings.Insert(0, OldString);
            }

            if (!AvailableNewStrings.Contains(NewString))
            {
                AvailableNewStrings.Insert(0, NewString);
            }

            // Only the first ten entries are stored, so the oldest fall off once the list grows
            // past ten. The in-memory lists keep every entry until the next load.
            byte[] newStringsArray =
                BinaryConverter.ToByteArray(
                    AvailableNewStrings.Take(10)
                        .ToList());

            byte[] oldStringsArray =
                BinaryConverter.ToByteArray(
                    AvailableOldStrings.Take(10)
                        .ToList());

#if OTHER_DOMAIN_VERSION
            settings.Properties[Operation.TxtNewKey] = newStringsArray;
#endif
#if OTHER_DOMAIN_VERSION
            settings.Properties[Operation.TxtOldKey] = oldStringsArray;
#endif
            // The second argument is false only when no catalog settings existed, so first-time
            // settings go to the global store rather than the catalog.
#if OTHER_DOMAIN_VERSION
            unit.Put(settings, !saveGlobal);
#endif
        }

        #endregion
    }
}
