using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels
{
    public sealed class AdvancedRenameTabViewModel : RenameToolTabViewModel
    {
        public AdvancedRenameTabViewModel()
            : base(Properties.Resources.RenameTool_AdvancedRename)
        {
            this.avaliableTemplates = new BindableCollection<string>();
        }

        #region Fields

        ICommand acceptFlyoutCommand;
        readonly BindableCollection<string> avaliableTemplates;
        ICommand cancelFlyoutCommand;
        byte digits;
        readonly EnumViewModel expressionsViewModel;
        uint incrementBy;
        bool isCountingSectionEnabled;
        bool isPartialIdOpen;
        string renameExpression;
        RenameToolSelectTextFlyoutViewModel renamePartialId;
        uint startCounter;

        #endregion Fields

        #region Properties

        public ICommand AcceptFlyoutCommand
        {
            get => this.acceptFlyoutCommand;
            private set => this.acceptFlyoutCommand = value;
        }

        /// <summary>
        /// Container for available templates.
        /// </summary>
        public BindableCollection<string> AvailableTemplates => this.avaliableTemplates;

        public ICommand CancelFlyoutCommand
        {
            get => this.cancelFlyoutCommand;
            private set => this.cancelFlyoutCommand = value;
        }

        public byte Digits
        {
            get => this.digits;
            // Unlike the other counter settings, this setter has no equality check, so the preview
            // is recalculated even when the value is unchanged.
            set
            {
                this.digits = value;
                this.CalculatePreviewDataSource();

                NotifyOfPropertyChange(() => this.Digits);
            }
        }

        public EnumViewModel ExpressionsViewModel => this.expressionsViewModel;

        public uint IncrementBy
        {
            get => this.incrementBy;
            set
            {
                if (this.incrementBy == value)
                    return;

                this.incrementBy = value;
                this.CalculatePreviewDataSource();
                NotifyOfPropertyChange(() => this.IncrementBy);
            }
        }

        public bool IsCountingSectionEnabled
        {
            get => this.isCountingSectionEnabled;
            set
            {
                if (this.isCountingSectionEnabled == value)
                    return;

                this.isCountingSectionEnabled = value;
                NotifyOfPropertyChange(() => this.IsCountingSectionEnabled);
            }
        }

        public bool IsPartialIdOpen
        {
            get => this.isPartialIdOpen;

            set
            {
                if (this.isPartialIdOpen == value)
                    return;

                this.isPartialIdOpen = value;

                // Opening the flyout activates its view model and closing it deactivates it. The
                // equality check above keeps this from running twice.
                if (this.isPartialIdOpen)
                {
#if OTHER_DOMAIN_VERSION
                    this.RenamePartialId.Activate();
#endif
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    this.RenamePartialId.Deactivate(false);
#endif
                }

                NotifyOfPropertyChange(() => this.IsPartialIdOpen);
            }
        }

        public string RenameExpression
        {
            get => this.renameExpression;
            set
            {
                if (this.renameExpression == value)
                {
                    return;
                }

                // Null is ignored, so the template never becomes null through this setter. An
                // empty string is still accepted and is caught by validation.
                if (value == null)
                {
                    return;
                }

                this.renameExpression = value;
                // The counter options are enabled only while the template contains the counter
                // placeholder.
#if OTHER_DOMAIN_VERSION
                this.IsCountingSectionEnabled = this.renameExpression.Contains(Structures.CounterStructure);
#endif

                this.CalculatePreviewDataSource();
                NotifyOfPropertyChange(() => this.RenameExpression);
            }
        }

        public RenameToolSelectTextFlyoutViewModel RenamePartialId
        {
            get
            {
                // The longest source value is offered for selection, so any index range chosen in
                // the flyout fits at least one item. With no data, sourceText is null.
                var sourceText = (from dataItem in DataSource.Data
                                  let temp = dataItem.SourceValue
                                  orderby temp.Length descending
                                  select temp).FirstOrDefault();

                // One flyout instance is reused, and its source text is refreshed on every read so
                // it follows the current data.
                if (this.renamePartialId == null)
                {
                    this.renamePartialId = new RenameToolSelectTextFlyoutViewModel(sourceText);
                }
                else
                {
                    this.renamePartialId.SourceText = sourceText;
                }

                return this.renamePartialId;
            }
        }

        public uint StartCounter
        {
            get => this.startCounter;
            set
            {
                if (this.startCounter == value)
                    return;

                this.startCounter = value;
                this.CalculatePreviewDataSource();

                NotifyOfPropertyChange(() => this.StartCounter);
            }
        }

        #endregion Properties

        #region Methods

        public void AppendSelectedExpression()
        {
            var expression = (Expressions)this.ExpressionsViewModel.SelectedItem.Value;

            switch (expression)
            {
                case Expressions.AppendCounter:
                    {
#if OTHER_DOMAIN_VERSION
                        this.RenameExpression += Structures.CounterStructure;
#endif
                        break;
                    }
                case Expressions.AppendId:
                    {
#if OTHER_DOMAIN_VERSION
                        this.RenameExpression += Structures.OriginalItemStructure;
#endif
                        break;
                    }
                // A part of the name cannot be appended directly. The flyout is opened instead,
                // and the token is added when the flyout is accepted.
                case Expressions.AppendIdPart:
                    {
                        this.IsPartialIdOpen = true;
                        break;
                    }
            }
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => this.RenameExpression, this.ValidateExpression);
        }

        public override void LoadSettings(ICatalogOperationUnit unit)
        {
#if OTHER_DOMAIN_VERSION
            var settings = unit.Get<GenericSettings, string>(Settings.AvailableTemplatesSettingKey);
#endif

#if OTHER_DOMAIN_VERSION
            if (settings == null)
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!settings.Properties.ContainsKey(Settings.DataKey))
            {
                return;
            }
#endif

            // The list is cleared and refilled inside the appender's scope. A missing record or
            // data key leaves the current list unchanged.
            using (var target = new BindableCollectionAppender<string>(this.AvailableTemplates))
            {
                target.Clear();
#if OTHER_DOMAIN_VERSION
                target.AddRange(BinaryConverter.FromByteArray<List<string>>((byte[])settings.Properties[Settings.DataKey]));
#endif
            }
        }

        public override string PerformRename(string toRename, int elementPosition)
        {
            uint counterValue;

            string returnValue;
            // Positions below zero are rejected because the counter multiplies them as unsigned
            // values.
            if (elementPosition < 0)
            {
                throw new ArgumentException(Properties.Resources.RenameToolAdvancedRename_Error_PerformRename_NegativeArgument);
            }

            // The name and part tokens are resolved first. The counter placeholder is then filled
            // per element, because only this overload knows the position.
            returnValue = this.PerformRename(toRename);

#if OTHER_DOMAIN_VERSION
            if (this.RenameExpression.Contains(Structures.CounterStructure))
            {
                // The arithmetic is unsigned and unchecked, so large values wrap around instead of
                // throwing. For example, start 5, step 2 and position 3 give 5 + 3 * 2 = 11, which
                // with Digits 4 becomes "0011".
                counterValue = this.StartCounter + ((uint)elementPosition) * this.IncrementBy;
                // PadLeft never truncates, so a counter with more digits than Digits is written in
                // full.
                returnValue = returnValue.Replace(Structures.CounterStructure, counterValue.ToString().PadLeft(this.Digits, '0'));
            }
#endif

            return returnValue;
        }

        public override string PerformRename(string toRename)
        {
            // Each "[start:end]" token is replaced by the characters of the original name from
            // start to end, both ends included and zero-based. Indices past the end of the name
            // are dropped. For example, "[2:4]" on "ABCDEFG" gives "CDE", and on "AB" it gives an
            // empty string.
            const string regexPattern = @"\[(?<startIndex>[0-9]+)[:]*(?<endIndex>[0-9]*)]";

            // The original-name placeholder is substituted before the regex runs, so the matches
            // are found in the partly built result, not in the template.
#if OTHER_DOMAIN_VERSION
            var returnValue = this.RenameExpression.Replace(Structures.OriginalItemStructure, toRename);
#endif

#if OTHER_DOMAIN_VERSION
            foreach (Match match in Regex.Matches(returnValue, regexPattern))
            {
                var startIndex = int.Parse(match.Groups[1].Value);
                var endIndex = match.Groups[2].Value.Length == 0
                    ? (match.Value.Contains(":") ? int.MaxValue : startIndex)
                    : int.Parse(match.Groups[2].Value);

                var subset = string.Empty;

                // ReSharper disable once ForCanBeConvertedToForeach
                for (var i = startIndex; i < toRename.Length && i <= endIndex; i++)
                {
                    subset += toRename[i];
                }

                // Replace swaps every occurrence of this token text at once, so repeated identical
                // tokens are all handled in the first pass.
                returnValue = returnValue.Replace(match.Value, subset);
            }
#endif

#if OTHER_DOMAIN_VERSION
            return returnValue;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        public override void SaveSettings(ICatalogOperationUnit unit)
        {
            // check if default settings have already been set
            var addNew = false;

            #region Writing and creating available templates settings

#if OTHER_DOMAIN_VERSION
            var settings = unit.Get<GenericSettings, string>(Settings.AvailableTemplatesSettingKey);
#endif

            // if settings are not present in DB we create it -> otherwise the settings must have the right value
#if OTHER_DOMAIN_VERSION
            if (settings == null)
            {
#if OTHER_DOMAIN_VERSION
                settings = new GenericSettings(Settings.AvailableTemplatesSettingKey) { Properties = new Dictionary<string, object>() };
#endif
                addNew = true;
            }
#endif

            // if the value is not available in the list, we should insert it
            if (!this.AvailableTemplates.Contains(this.renameExpression))
            {
                this.AvailableTemplates.Insert(0, this.renameExpression);
            }

            // Only the first ten templates are persisted. The in-memory list itself keeps any
            // extra entries until the next load.
#if OTHER_DOMAIN_VERSION
            var writeValue = BinaryConverter.ToByteArray(this.AvailableTemplates.Take(10).ToList(), PersistenceSerializerEncoding.Flatbuffer);
#endif

#if OTHER_DOMAIN_VERSION
            settings.Properties[Settings.DataKey] = writeValue;
#endif
            // The second argument is false only when the settings record was created above.
#if OTHER_DOMAIN_VERSION
            unit.Put(settings, !addNew);
#endif

            #endregion
        }

        void OnAcceptFlyout(object sender)
        {
            // An end index of int.MaxValue means nothing was selected, so no token is appended.
            // Either way the flyout closes.
            if (this.RenamePartialId.SelectedTextEndIndex != int.MaxValue)
            {
                this.RenameExpression +=
                     string.Format("[{0}:{1}]", this.RenamePartialId.SelectedTextStartIndex, this.RenamePartialId.SelectedTextEndIndex);
            }

            this.IsPartialIdOpen = false;
        }

        void OnCancelFlyout(object sender) => this.IsPartialIdOpen = false;

        private string ValidateExpression()
        {
            // An empty or missing template would rename every item to nothing, so it is reported
            // as required.
            if (string.IsNullOrEmpty(this.RenameExpression))
            {
                return Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        #endregion Methods

        #region Nested Types

        public enum Expressions
        {
            AppendCounter = 0,
            AppendId = 1,
            AppendIdPart = 2,
        }

        #endregion Nested Types
    }
}
