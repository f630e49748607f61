/*
 * Base for grid columns that show values in a unit set per group, keeping a UnitConverterParameter
 * fed by UnitSettingRelay and a header that can carry the unit abbreviation. The constructor
 * subscribes to the relay and takes the current parameter for the group. Later changes arrive
 * through Listen or a GroupId change, and both end in Refresh. Refresh copies the new settings
 * into the parameter, rebuilds the header and, when the subclass allows, recalculates aggregates
 * and redraws cells. Cells default to right-aligned text blocks, and editors bind two-way to
 * UnitAwareBaseControl.Value.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Panel = System.Windows.Controls.Panel;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public abstract class UnitAwareBaseColumn : ConverterBaseColumn, IWeakEventListener<UnitConverterParameterChangedEventArgs>
    {
        public static readonly DependencyProperty ShowUnitInCellEditProperty = DependencyProperty.Register(nameof(ShowUnitInCellEdit), typeof(bool), typeof(UnitAwareBaseColumn), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowUnitInHeaderProperty = DependencyProperty.Register(nameof(ShowUnitInHeader), typeof(bool), typeof(UnitAwareBaseColumn), new PropertyMetadata(false, OnShowUnitInHeaderPropertyChangedCallback));
        /// <summary>
        /// GroupId defaults to an empty string; its change callback moves the column to the new
        /// group's settings.
        /// </summary>
        public static readonly DependencyProperty GroupIdProperty = DependencyProperty.Register(nameof(GroupId), typeof(string), typeof(UnitAwareBaseColumn), new PropertyMetadata(string.Empty, OnGroupIdPropertyChangedCallback));

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitAwareBaseColumn"/> class.
        /// </summary>
        protected UnitAwareBaseColumn()
        {
            // In the designer there is no relay subscription and UnitConverterParameter stays
            // null, which the null checks in ComposeHeader, OnGroupIdChanged and the
            // ShowUnitInHeader callback allow for.
            if (Execute.InDesignMode)
            {
                return;
            }

            UnitSettingRelay.Instance.Subscribe(this);
            // GroupId still holds its default here because property sets run after the
            // constructor; a later GroupId set goes through OnGroupIdChanged instead.
            var param = UnitSettingRelay.Instance.GetUnitConverterParameter(GroupId);
            // A group unknown to the relay gets a default parameter, so UnitConverterParameter is
            // never null outside design mode.
            UnitConverterParameter =
                param == null
                    ? new UnitConverterParameter()
                    : new UnitConverterParameter(param);
        }

        /// <summary>
        /// Sets or get the universal ID to identify a group of column to use unit together.
        /// </summary>
        public string GroupId
        {
            get { return (string)GetValue(GroupIdProperty); }
            set { SetValue(GroupIdProperty, value); }
        }

        public override object Header
        {
            // Reads always compose the header from ActualHeader, adding the abbreviation only when
            // ShowUnitInHeader is on.
            get { return ComposeHeader(); }
            set
            {
                // A write whose value is a string equal to UniqueName is skipped while no header
                // is stored yet, so that fallback does not become the header. Example: with
                // UniqueName "Vol" and no header, setting "Vol" stores nothing. Any other value,
                // or any value once a header exists, is stored.
                if (GetValue(GridViewColumn.HeaderProperty) != null ||
                    !(value is string) || (string)value != UniqueName)
                {
                    base.Header = value;
                }
            }
        }

        /// <summary>
        /// Sets or gets a flag indicating whether to show the unit abbreviation in cell edit.
        /// </summary>
        public bool ShowUnitInCellEdit
        {
            get { return (bool)GetValue(ShowUnitInCellEditProperty); }
            set { SetValue(ShowUnitInCellEditProperty, value); }
        }

        /// <summary>
        /// Sets or gets a flag indicating whether to show the unit abbreviation in the header.
        /// </summary>
        public bool ShowUnitInHeader
        {
            get { return (bool)GetValue(ShowUnitInHeaderProperty); }
            set { SetValue(ShowUnitInHeaderProperty, value); }
        }

        /// <summary>
        /// Gets the actual abbreviation shown in the header.
        /// </summary>
        protected string ActualAbbreviation { get; set; }

        /// <summary>
        /// Gets the actual header shown in the UI.
        /// </summary>
        protected string ActualHeader { get; set; }

        /// <summary>
        /// Set once in the constructor and later changed in place by Refresh through CopyFrom; the
        /// converter receives this same object as its parameter.
        /// </summary>
        protected UnitConverterParameter UnitConverterParameter { get; }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Edit mode shows the same text block as display mode unless a subclass overrides
            // this.
            return CreateCellElement(cell, dataItem);
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return CreateTextBlock(cell, dataItem, HorizontalAlignment.Right, true);
        }

        public override FrameworkElement CreateFieldFilterEditor()
        {
            var editor = base.CreateFieldFilterEditor();
            // With no converter the base editor is returned. Otherwise a unit-aware editor built
            // from the converter, the column's parameter and the filter culture is returned
            // instead.
            var converter = GetValueConverter();
            return converter == null
                ? editor
                : CreateFieldFilterEditor(converter, UnitConverterParameter, GetFieldFilterCulture());
        }

        public override object GetNewValueFromEditor(object editor)
        {
            // The editor may be the control itself or a Panel holding it, as WrapWithGrid produces
            // in subclasses; the first UnitAwareBaseControl child is read, and null is returned
            // when none is found.
            var unitAwareBaseControl = editor as UnitAwareBaseControl;
            if (unitAwareBaseControl == null)
            {
                var panel = editor as Panel;
                if (panel?.Children != null)
                {
                    unitAwareBaseControl =
                        panel.Children
                            .OfType<UnitAwareBaseControl>()
                            .FirstOrDefault();
                }
            }

            return unitAwareBaseControl?.Value;
        }

        void IWeakEventListener<UnitConverterParameterChangedEventArgs>.Listen(object sender, UnitConverterParameterChangedEventArgs message)
        {
            // Ignores messages whose parameter shares no group with this column's parameter, and
            // messages equal to the current settings. Refresh is deferred so it runs on the UI
            // thread whatever thread raised the message.
            if (!SharedParameter.HasSharedGroup(UnitConverterParameter, message.NewValue) ||
                UnitConverterParameter.Equals(UnitConverterParameter, message.NewValue))
            {
                return;
            }

            Execute.DeferOnUIThread(() =>
            {
                Refresh(message.NewValue);
            });
        }

        protected static string TrimHeader(string header, string abbreviation)
        {
            // Example: header "Volume [L]" with abbreviation " [L]" gives "Volume". Every
            // occurrence is removed, and an empty header or abbreviation returns the header
            // unchanged.
            if (string.IsNullOrEmpty(header) || string.IsNullOrEmpty(abbreviation))
            {
                return header;
            }

            return header.Replace(abbreviation, string.Empty);
        }

        /// <summary>
        /// Returning false lets Refresh update the parameter and header but skip aggregate
        /// recalculation and the cell refresh.
        /// </summary>
        protected virtual bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            return true;
        }

        protected virtual string GetAbbreviation()
        {
            return string.Empty;
        }

        protected override object GetValueConverterParameter()
        {
            return UnitConverterParameter;
        }

        protected virtual void OnGroupIdChanged(string newGroupId)
        {
            // Null only in design mode; an unchanged GroupId, or a group the relay does not know,
            // leaves the settings as they are.
            if (UnitConverterParameter != null &&
                !string.Equals(UnitConverterParameter.GroupId, newGroupId))
            {
                var newParam = UnitSettingRelay.Instance.GetUnitConverterParameter(newGroupId);
                if (newParam != null)
                {
                    Refresh(newParam);
                }
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Each header write stores the text with the current abbreviation stripped, so a
            // composed header written back through the property does not gain the unit twice.
            if (e.Property == GridViewColumn.HeaderProperty)
            {
                ActualHeader = TrimHeader(e.NewValue?.ToString(), ActualAbbreviation);
            }

            base.OnPropertyChanged(e);
        }

        protected void SetValueBinding(UnitAwareBaseControl unitAwareBaseControl)
        {
            if (unitAwareBaseControl == null)
            {
                throw new ArgumentNullException(nameof(unitAwareBaseControl));
            }

            // BindingTarget is pointed at the editor's Value property, and the binding writes back
            // to MemberPath only when the editor loses focus.
            BindingTarget = UnitAwareBaseControl.ValueProperty;
            unitAwareBaseControl.SetBinding(
                UnitAwareBaseControl.ValueProperty,
                new Binding
                {
                    Path = MemberPath,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
                });
        }

        private static void OnGroupIdPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = d as UnitAwareBaseColumn;
            column?.OnGroupIdChanged((string)e.NewValue);
        }

        private static void OnShowUnitInHeaderPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = d as UnitAwareBaseColumn; 
            // Writes the composed header straight to HeaderProperty, past the Header setter's
            // fallback check; OnPropertyChanged then strips the abbreviation back out of
            // ActualHeader.
            if (column?.UnitConverterParameter != null)
            {
                column.SetValue(GridViewColumn.HeaderProperty, column.ComposeHeader());
            }
        }

        private string ComposeHeader()
        {
            // A null ActualHeader means no header has been set yet. Clearing ActualAbbreviation
            // means TrimHeader strips nothing from the next header written.
            if (ActualHeader == null ||
                UnitConverterParameter == null ||
                !ShowUnitInHeader)
            {
                ActualAbbreviation = null;

                // we don't want to calculate abbreviation when the header is just the fallback
                return ActualHeader;
            }

            // Example with VolumeColumn: ActualHeader "Volume" and abbreviation " [L]" give
            // "Volume [L]". The empty abbreviation from the base GetAbbreviation leaves the header
            // bare.
            ActualAbbreviation = GetAbbreviation();

            if (string.IsNullOrEmpty(ActualAbbreviation))
            {
                return ActualHeader;
            }

            return ActualHeader + ActualAbbreviation;
        }

        private void Refresh(UnitConverterParameter newUnitConverterParameter)
        {
            if (UnitConverterParameter.Equals(UnitConverterParameter, newUnitConverterParameter))
            {
                return;
            }

            // CanRefresh is asked before CopyFrom so a subclass can compare the old settings with
            // the new ones, which would be equal after the copy.
            var canRefreshData = DataControl != null && DataControl.HasItems && CanRefresh(newUnitConverterParameter);

            UnitConverterParameter.CopyFrom(newUnitConverterParameter);

            // This needs to be set first so the CellElement retrieves the correct binding value during the refresh
            base.Header = ComposeHeader();

            if (canRefreshData)
            {
                if (AggregateFunctions.Count > 0)
                {
                    // Also recalculates aggregates.
                    DataControl.CalculateAggregates();
                }

                Refresh(); // Refreshes the LightObjectTree children
            }
        }
    }
}
