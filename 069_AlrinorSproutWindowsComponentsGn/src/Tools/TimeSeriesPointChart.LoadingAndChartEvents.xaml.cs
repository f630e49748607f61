using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using Alrinor.Sprout.Windows.ViewModels;
using Microsoft.Win32;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Media.Imaging;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class TimeSeriesPointChart : UserControl
    {
        #region Functions

        #region Private
        /// <summary>
        /// Initializes all context menu items.
        /// </summary>
        /// <param name="contextMenuItems">The context menu items or null.</param>
        /// <param name="chartItem">The chart item or null.</param>
        /// <param name="hasZoomFunctionality">Indicates whether zoom functionality is active.</param>
        private void InitializeContextMenuItems(BindableCollection<NodeViewModel<ContextMenuItemViewModel>> contextMenuItems, ChartItem chartItem, bool hasZoomFunctionality)
        {
            // Items are added through the appender, which receives the whole rebuild inside one
            // using block.
            using (var appender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(contextMenuItems))
            {
                appender.Clear();

                if (hasZoomFunctionality)
                    appender.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        new ContextMenuItemViewModel(Properties.Resources.Chart_ZoomAll, "PART_ChartZoomAll", "Zoom_16.png", chartZoomAllCommand)));

                // The separator is added even without the zoom item, so the menu can start with a
                // separator.
                appender.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));

                // The kind submenu appears only with two or more kinds; a null chartItem or a
                // single kind leaves it out.
                if (chartItem?.AvailableChartKinds.Count > 1)
                {
                    var chartKindMenuViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_ChartKind, "ChartType", "Zoom_16.png"));
                    // Each entry passes its kind as the command parameter, and its name is the
                    // kind's ToString appended to PART_ChartType.
                    foreach (var chartKind in chartItem.AvailableChartKinds)
                        chartKindMenuViewModel.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(EnumTranslationProvider.GetTranslation(chartKind), "PART_ChartType" + chartKind.ToString(),
                                "Zoom_16.png", chartChangeKindCommand, chartKind)));
                    appender.Add(chartKindMenuViewModel);

                    appender.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));
                }


                appender.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_Copy, "PART_ChartCopy", "CopyToClipboard_16.png", chartCopyCommand)));
                appender.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_Save, "PART_ChartSave", "Save_16.png", chartSaveCommand)));

                // Saving data is offered only when the item supplies ExportData; copying and
                // saving the image are always offered.
                if (chartItem?.ExportData != null)
                    appender.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_SaveData, "PART_ChartSaveData", "Save_16.png", chartSaveDataCommand)));

            }

        }

        private void LoadChartDataItemCollection(ChartItem item)
        {
            if (TimeSeriesPointKernelResultCache == null)
            {
                return;
            }

            // Items with no template, or a template of kind None, keep their current data and
            // their ForceReload flag.
            if (item.ChartTemplate == null || item.ChartTemplate.Kind == ChartTemplateKind.Undefined)
            {
                return;
            }

            item.DataItemCollection.Clear();

            // Only time-series templates load data; other kinds end with an emptied, refreshed
            // collection.
            if (item.ChartTemplate.Kind == ChartTemplateKind.TimeSeries
                && TimeSeriesPointKernelResultCache != null
                && item.ChartTemplate is TimeSeriesChartTemplate template)
            {
                var timeSeriesPointKernelResults = TimeSeriesPointKernelResultCache;
#if OTHER_DOMAIN_VERSION
                ChartUtility.LoadChartData(item.DataItemCollection, item.ObjectReferenceCollection, timeSeriesPointKernelResults, template, documentContext, typeof(TimeSeriesPointKernelResult), LinearUnitCache, colormap, item.ChartData, dateTimeFormat);
#else
                // The built loader of a time-series point result (ChartUtility.TimeSeriesAndTracking).
                ChartUtility.AddTimeSeriesDataItems(timeSeriesPointKernelResults, template, documentContext, LinearUnitCache, colormap, item, dateTimeFormat);
#endif
            }

            // Refresh runs even when nothing was loaded, so the chart shows the cleared state.
            item.DataItemCollection.Refresh();

            item.ForceReload = false;
        }

        private void OnChartDataItemSelectionChanged(object sender, ChartSelectionChangedEventArgs e)
        {
            // Chart clicks are pushed to the document selection only outside a ResultPerspective
            // and only while a perspective exists.
#if OTHER_DOMAIN_VERSION
            if (documentContext?.Perspective == null || documentContext.Perspective is ResultPerspective)
                return;
#else
            if (documentContext?.Perspective == null)
                return;
#endif

            List<SelectedItem> selectedItems = new List<SelectedItem>();
            List<SelectedItem> unselectedItems = new List<SelectedItem>();
            if (e.RemovedPoints != null)
            {
                foreach (DataPoint point in e.RemovedPoints)
                {
                    IDomainObjectChartDataItem chartItem = point.DataItem as IDomainObjectChartDataItem;
                    if (chartItem?.ObjectReference == null)
                        continue;

                    SelectedItem item = new SelectedItem(chartItem.ObjectReference);

                    // The extension is applied after construction so the provider can add details
                    // that the object reference alone does not carry.
                    if (chartItem is ISelectionExtensionProvider extensionProvider)
                    {
                        extensionProvider.ApplyToSelectedItem(item);
                    }

                    unselectedItems.Add(item);
                }
            }

            // Deselection is sent before selection, so points moved in one event end up selected
            // rather than removed again.
            if(unselectedItems.Count > 0)
            {
                documentContext?.SelectionManager.RemoveSelection(unselectedItems);
            }

            if (e.AddedPoints != null)
            {
                foreach (DataPoint point in e.AddedPoints)
                {
                    IDomainObjectChartDataItem chartItem = point.DataItem as IDomainObjectChartDataItem;
                    if (chartItem?.ObjectReference == null)
                        continue;

                    SelectedItem item = new SelectedItem(chartItem.ObjectReference);
                    selectedItems.Add(item);

                    if (chartItem is ISelectionExtensionProvider extensionProvider)
                    {
                        extensionProvider.ApplyToSelectedItem(item);
                    }
                }
            }


            // An event with only removed points stops here, so Select is never called with an
            // empty list.
            if (selectedItems.Count <= 0)
                return;

            documentContext?.SelectionManager.Select(this, selectedItems);
        }

        private void OnChartDataItemVisibilityChanged(object sender, ChartDataItemVisibilityChangedEventArgs e)
        {
            // Events that neither show nor hide items are not forwarded.
            if (e.ShownItems == null && e.HiddenItems == null)
            {
                return;
            }

            this.chartDataItemVisibilityChangedEventArgs?.Invoke(sender, e);
        }

        private void OnChartItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as ChartItem;

            if (item == null)
                return;

            if (!string.Equals(e.PropertyName, nameof(ChartItem.IsActiveItem)))
            {
                if (!string.Equals(e.PropertyName, nameof(ChartItem.IsVisible)))
                    return;

                // Only the hidden case sets the placeholder text; becoming visible again leaves
                // EmptyContent as it is.
                if (!item.IsVisible)
                    PART_RadCartesianChart.EmptyContent = Properties.Resources.Chart_EmptyContent;
                return;
            }

            if (!item.IsActiveItem)
                return;

            // An item flagged ForceReload is reloaded even when already active; LoadChartDataItemCollection
            // clears the flag once it has loaded.
            // Otherwise re-raising ChartData on the current active item does not reload or re-subscribe;
            // only a switch to another item does.
            if (ActiveItem == item && !item.ForceReload)
                return;

            // Handlers are taken off the previous item before switching, so a chart that was
            // active earlier never forwards visibility or selection events to this panel.
            if (ActiveItem != null)
            {
                ActiveItem.VisibilityChanged -= new EventHandler<ChartDataItemVisibilityChangedEventArgs>(OnChartDataItemVisibilityChanged);
                ActiveItem.SelectionChanged -= new EventHandler<ChartDataItemCollectionSelectionChangedEventArgs>(OnSelectionChanged);
            }

            ActiveItem = item;

            // Runs on a worker thread, so the load happens after ActiveItem is switched and event
            // handlers are attached below. Visibility is checked when the task runs, not when the
            // property changed, so a chart hidden in between is not loaded.
            Task.Factory.StartNew(() =>
            {
                if (!item.IsVisible)
                    return;

                LoadChartDataItemCollection(item);
            });

            ActiveItem.VisibilityChanged += new EventHandler<ChartDataItemVisibilityChangedEventArgs>(OnChartDataItemVisibilityChanged);
            ActiveItem.SelectionChanged += new EventHandler<ChartDataItemCollectionSelectionChangedEventArgs>(OnSelectionChanged);
        }

        private void OnDocumentContextChanged(DependencyPropertyChangedEventArgs e)
        {
            IDocumentContext documentContext = (IDocumentContext)e.NewValue;
            
            // When the context is cleared, only a ResultPerspective context releases its selection
            // handler and is dropped; any other perspective keeps the old context and its
            // subscription.
            if (documentContext == null && this.documentContext?.Perspective != null)
            {
#if OTHER_DOMAIN_VERSION
                if (!(this.documentContext.Perspective is ResultPerspective))
                    return;
#endif

                if (this.documentContext.SelectionManager != null)
                    this.documentContext.SelectionManager.SelectionChanged -= new EventHandler<Contracts.SelectionChangedEventArgs>(OnSelectionManagerSelectionChanged);
                this.documentContext = null;
                return;
            }

            if (this.documentContext?.SelectionManager != null)
                this.documentContext.SelectionManager.SelectionChanged -= new EventHandler<Contracts.SelectionChangedEventArgs>(OnSelectionManagerSelectionChanged);

            this.documentContext = documentContext;

            // SelectionManager is dereferenced without a null check here, so a non-null context
            // must supply one.
            if (this.documentContext != null)
                this.documentContext.SelectionManager.SelectionChanged += new EventHandler<Contracts.SelectionChangedEventArgs>(OnSelectionManagerSelectionChanged);
        }
        #endregion

        #endregion
    }
}
