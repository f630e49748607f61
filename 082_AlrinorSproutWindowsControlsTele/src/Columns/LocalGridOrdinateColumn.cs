/*
 * Extends DistanceColumn so the header carries the label of one of three ordinates, taken from a
 * per-group OrdinateParameter. Outside design mode, the constructor subscribes to
 * OrdinateSettingsRelay as a weak-event listener and keeps its own parameter object for the
 * column's GroupId. Relay messages for a shared group with differing values are deferred to the UI
 * thread and passed to Refresh, as are parameters found after a GroupId change. Refresh reads the
 * old label, copies in the new values, rebuilds the header, and re-renders cells only when this
 * ordinate's label changed and the grid has items. Changes to Header and OrdinateKind also rewrite
 * ActualHeader through TrimHeader.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Telerik.Windows.Controls.GridView;
using Message = Caliburn.Micro.Message;
using Execute = Caliburn.Micro.Execute;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class LocalGridOrdinateColumn : DistanceColumn, Utility.Events.IWeakEventListener<OrdinateParameterChangedEventArgs>
    {
        /// <summary>
        /// Default is Undefined, for which GetHeader returns an empty label and no cell refresh
        /// happens.
        /// </summary>
        public static readonly DependencyProperty OrdinateKindProperty = DependencyProperty.Register(
                                                                                                     nameof(OrdinateKind),
                                                                                                     typeof(OrdinateKind),
                                                                                                     typeof(LocalGridOrdinateColumn),
                                                                                                     new PropertyMetadata(OrdinateKind.Undefined, OnOrdinateKindPropertyChanged)
            );

        /// <summary>
        /// Stays null in design mode; GetHeader, ComposeHeader and OnGroupIdChanged check for this.
        /// </summary>
        private readonly OrdinateParameter ordinateParameter;

        // we need this default parameterless constructor in order to have a better "design-time" support
        public LocalGridOrdinateColumn()
        {
            if (Execute.InDesignMode)
                return;
            OrdinateSettingsRelay.Instance.Subscribe(this);
            // The relay is queried with the GroupId the column has during construction. The result
            // is wrapped in a new instance, so CopyFrom in Refresh writes only to this column's
            // object.
            var tmp = OrdinateSettingsRelay.Instance.GetOrdinateParameter(GroupId);
            ordinateParameter = tmp == null ? new OrdinateParameter() : new OrdinateParameter(tmp);
        }

        public OrdinateKind OrdinateKind
        {
            get => (OrdinateKind)GetValue(OrdinateKindProperty);
            set => SetValue(OrdinateKindProperty, value);
        }

        void IWeakEventListener<OrdinateParameterChangedEventArgs>.Listen(object sender, OrdinateParameterChangedEventArgs message)
        {
            // Only messages whose parameter shares a group with this column and differs from its
            // values are handled. Deferring runs the header update on the UI thread, whatever
            // thread raised the message.
            if (SharedParameter.HasSharedGroup(ordinateParameter, message.NewValue) && !OrdinateParameter.Equals(ordinateParameter, message.NewValue))
                Execute.DeferOnUIThread(() => Refresh(message.NewValue));
        }

        protected override void OnGroupIdChanged(string newGroupId)
        {
            // Base handling runs first. Nothing happens in design mode, when the group is
            // unchanged, or when the relay has no parameter for the new group.
            base.OnGroupIdChanged(newGroupId);
            if (ordinateParameter == null || string.Equals(ordinateParameter.GroupId, newGroupId))
                return;
            var tmp = OrdinateSettingsRelay.Instance.GetOrdinateParameter(newGroupId);
            if (tmp != null)
                Refresh(tmp);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The header is rebuilt from the new text trimmed by the unit abbreviation, with the
            // current ordinate label appended. Refresh's Header assignment also passes through
            // here.
            if (e.Property == HeaderProperty)
                ActualHeader = TrimHeader(e.NewValue?.ToString(), ActualAbbreviation) + GetHeader(OrdinateKind);
            base.OnPropertyChanged(e);
        }

        private static void OnOrdinateKindPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = d as LocalGridOrdinateColumn;
            // The old label plus abbreviation is trimmed and the new label is appended; the
            // abbreviation is not re-added here.
            if (column != null)
                column.ActualHeader = TrimHeader(column.ActualHeader, column.GetHeader((OrdinateKind)e.OldValue) + column.ActualAbbreviation) + column.GetHeader((OrdinateKind)e.NewValue);
        }

        /// <summary>
        /// Answers whether this ordinate's label differs. Any kind other than the three ordinates
        /// throws, which is why Refresh checks for Undefined before calling this.
        /// </summary>
        private bool CanRefresh(OrdinateParameter newOrdinateParameter)
        {
            switch (OrdinateKind)
            {
                case OrdinateKind.FirstOrdinate:
                    return !string.Equals(ordinateParameter.FirstLocalGridHeader, newOrdinateParameter.FirstLocalGridHeader);
                case OrdinateKind.SecondOrdinate:
                    return !string.Equals(ordinateParameter.SecondLocalGridHeader, newOrdinateParameter.SecondLocalGridHeader);
                case OrdinateKind.ThirdOrdinate:
                    return !string.Equals(ordinateParameter.ThirdLocalGridHeader, newOrdinateParameter.ThirdLocalGridHeader);
            }
            throw new ArgumentOutOfRangeException();
        }

        private string ComposeHeader(string oldOrdinateKindHeader, string newOrdinateKindHeader)
        {
            // With no header or no parameter, the abbreviation is cleared and the header is
            // returned unchanged.
            if (ActualHeader == null || ordinateParameter == null)
            {
                ActualAbbreviation = null;
                return ActualHeader;
            }
            // For example, with old label X, new label Y and abbreviation " [m]": if TrimHeader
            // removes X from "Distance X", ActualHeader becomes "Distance Y" and the method
            // returns "Distance Y [m]".
            ActualHeader = TrimHeader(ActualHeader, oldOrdinateKindHeader) + newOrdinateKindHeader;
            ActualAbbreviation = ShowUnitInHeader ? GetAbbreviation() : null;
            return string.IsNullOrEmpty(ActualAbbreviation) ? ActualHeader : ActualHeader + ActualAbbreviation;
        }

        private string GetHeader(OrdinateKind ordinateKind)
        {
            if (ordinateParameter == null)
                return string.Empty;

            switch (ordinateKind)
            {
                case OrdinateKind.FirstOrdinate:
                    return ordinateParameter.FirstLocalGridHeader;
                case OrdinateKind.SecondOrdinate:
                    return ordinateParameter.SecondLocalGridHeader;
                case OrdinateKind.ThirdOrdinate:
                    return ordinateParameter.ThirdLocalGridHeader;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The refresh decision and the old label must be read before CopyFrom overwrites the
        /// values they depend on. Assigning Header then triggers OnPropertyChanged, which
        /// recomputes ActualHeader.
        /// </summary>
        private void Refresh(OrdinateParameter newOrdinateParameter)
        {
            if (OrdinateParameter.Equals(ordinateParameter, newOrdinateParameter))
                return;
            var needsRefresh = DataControl != null && DataControl.HasItems && OrdinateKind != OrdinateKind.Undefined && CanRefresh(newOrdinateParameter);
            var oldOrdinateKindHeader = GetHeader(OrdinateKind);
            ordinateParameter.CopyFrom(newOrdinateParameter);
            var newOrdinateKindHeader = GetHeader(OrdinateKind);
            Header = ComposeHeader(oldOrdinateKindHeader, newOrdinateKindHeader);
            // Re-renders cells only when items exist and the visible label of this column's
            // ordinate actually changed.
            if (needsRefresh)
                Refresh();
        }
    }
}
