/*
 * Shows the current code table's line styles in a grid and carries out the tab's delete, copy, cut
 * and paste commands on them. The grid collection is the one passed in from the code table view
 * model, so rows added or removed here change that shared collection. Each grid change is mirrored
 * in the code table's domain line-style list. SelectedLineStyle controls CanDelete and tells the
 * context when the current row changes, while SelectedLineStyles holds the multi-selection that
 * copy and delete work on.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
  public sealed class LineStylesTabViewModel
    : CodeManagerTabViewModel
  {
    private LineStyleGridViewModel selectedLineStyle;
    private readonly IList<String> groups;
    private readonly IObservableCollection<LineStyleGridViewModel> lineStyles;
    /// <summary>
    /// Handed out by reference through SelectedLineStyles; nothing in this class adds to it, so its
    /// contents come from whoever holds that reference.
    /// </summary>
    private readonly List<LineStyleGridViewModel> selectedLineStyles;

    #region Constructors

    public LineStylesTabViewModel(
      CodeManagerContext context,
      CodeTableViewModel codeTableViewModel)
      : base(context)
    {
      if (codeTableViewModel == null)
        throw new ArgumentNullException(nameof(codeTableViewModel));
      this.DisplayName = Properties.Resources.LineStyles_Header;
      this.ImageKey = "Tab_LineStyle_16.png";
      this.groups = new List<String>()
        { Properties.Resources.Capability_FeatureStyle };
      this.selectedLineStyles = new List<LineStyleGridViewModel>();
      this.lineStyles =
        codeTableViewModel.LineStyles;
    }

    #endregion


    #region CodeManagerTabViewModel

    public override Boolean CanDelete
    {
      get
      {
        // Field code tables are never deletable, whatever is selected.
        if (this.Context.CurrentCodeTable.IsFieldCodeTable)
          return false;
        return this.SelectedLineStyle != null;
      }
    }

    public override Boolean CanShowGroups
    {
      get
      {
        return true;
      }
    }

    public override String GroupingTooltip
    {
      get
      {
        if (!this.IsGroupingEnabled)
          return Properties.Resources.LineStyles_Tooltip_ViewBySource;
        return Properties.Resources.LineStyles_Tooltip_ViewAll;
      }
    }

    public override IList<String> Groups
    {
      get
      {
        return this.groups;
      }
    }

    public IObservableCollection<LineStyleGridViewModel> LineStyles
    {
      get
      {
        return this.lineStyles;
      }
    }

    public LineStyleGridViewModel SelectedLineStyle
    {
      get
      {
        return this.selectedLineStyle;
      }
      set
      {
        // The equality guard stops repeated notifications and repeated RaiseSelectedRowChanged
        // calls when the same row is set again.
        if (this.selectedLineStyle == value)
          return;
        this.selectedLineStyle = value;
        this.NotifyOfPropertyChange(() => this.SelectedLineStyle);
        // CanDelete depends on the selection, so it is announced again alongside it.
        this.NotifyOfPropertyChange(() => this.CanDelete);
        this.Context.RaiseSelectedRowChanged();
      }
    }

    public List<LineStyleGridViewModel> SelectedLineStyles
    {
      get
      {
        return this.selectedLineStyles;
      }
    }

    public override void CopyRowsToClipboard(Boolean deleteInSource)
    {
      // With an empty selection nothing is copied and the clipboard is left as it was.
      if (this.SelectedLineStyles.Count <= 0)
        return;
      List<IMetadataProvider> list = new List<IMetadataProvider>();
      CodeTableViewModel currentCodeTable = this.Context.CurrentCodeTable;
      // This iterates a snapshot of SelectedLineStyles; a cut removes the rows only after the loop,
      // through DeleteSelectedItems.
      foreach (LineStyleGridViewModel selectedLineStyle in this.SelectedLineStyles.ToList())
      {
        // Selected rows that are not in the current code table's collection are left out of the
        // copy.
        if (!currentCodeTable.LineStyles.Contains(selectedLineStyle))
          continue;
        ((ISproutDomainViewModel) selectedLineStyle.DomainViewModel).Commit();
        list.Add((IMetadataProvider) selectedLineStyle.DomainObject);
      }
      ClipboardDomObjectHelper.CopyToClipboard((IEnumerable<IMetadataProvider>) list);
      // A cut on a field code table still copies but keeps the rows.
      if (deleteInSource && !this.Context.CurrentCodeTable.IsFieldCodeTable)
        this.DeleteSelectedItems();
    }

    public override void DeleteSelectedItems()
    {
      // Taken as a snapshot because the removals below change the collections being worked on.
      List<LineStyleGridViewModel> list = this.SelectedLineStyles.ToList();
      foreach (LineStyleGridViewModel styleGridViewModel in list)
      {
        this.Context.CurrentCodeTable.CodeTableDomainViewModel.LineStyles.Remove((ILineStyle) (styleGridViewModel.DomainViewModel as LineStyleViewModel));
        foreach (CodeGridViewModel allCode in this.Context.CurrentCodeTable.AllCodes)
        {
          // Codes whose style names the deleted line style are reset to the name of stroke pattern
          // 0 and refreshed, so none keeps the removed name.
          if (allCode.CodeViewModel?.Style == null)
            continue;
          if (allCode.CodeViewModel?.Style?.LineStyleName != styleGridViewModel.Name)
            continue;
          allCode.LineStyleName = StrokePattern.GetPatternName(0);
          allCode.Refresh();
        }
      }
      var codeTableDomainViewModel = this.Context.CurrentCodeTable.CodeTableDomainViewModel;
      // IsModified is raised on whichever of the two domain table types is present, so the table
      // is seen as changed.
      if (codeTableDomainViewModel is Alrinor.Sprout.Dom.Windows.Coding.CodeTableViewModel domainCodeTable)
        domainCodeTable.NotifyOfPropertyChange("IsModified");
      else if (codeTableDomainViewModel is Alrinor.Sprout.Dom.Windows.Coding.VirtualCodeTableViewModel virtualCodeTable)
        virtualCodeTable.NotifyOfPropertyChange("IsModified");
      // The grid rows are removed in one call, after their domain objects are gone.
      this.LineStyles.RemoveRange((IEnumerable<LineStyleGridViewModel>) list);
    }

    public override void InsertRowFromClipboard()
    {
      CodeTableViewModel currentCodeTable = this.Context.CurrentCodeTable;
      if (currentCodeTable == null || currentCodeTable.IsFieldCodeTable)
        return;
      IList<IMetadataProvider> clipObjects;
      // If reading fails or the clipboard holds no objects, nothing is pasted.
      if (!ClipboardDomObjectHelper.TryGetData(out clipObjects) || clipObjects == null || clipObjects.Count == 0)
        return;
      // Only LineStyle objects are pasted; other clipboard objects are ignored.
      foreach (LineStyle lineStyle in clipObjects.OfType<LineStyle>())
      {
        // Matching is by Name, and LineStyles grows inside the loop. Pasting the same set twice
        // adds nothing the second time, and of two clipboard styles with the same name only the
        // first is added.
        if (!LineStyles.Any(cg => cg.Name == lineStyle.Name))
        {
          var item = new LineStyleGridViewModel(Context, lineStyle);
          LineStyles.Add(item);
          currentCodeTable.CodeTableDomainViewModel.LineStyles.Add((ILineStyle) (item.DomainViewModel as LineStyleViewModel));
        }
      }
    }

    #endregion
  }
}
