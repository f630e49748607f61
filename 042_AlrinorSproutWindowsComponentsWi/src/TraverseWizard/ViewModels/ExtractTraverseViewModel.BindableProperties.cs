namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;
  using Caliburn.Micro;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Windows.UserControls.Wizard;
  using Alrinor.Sprout.Dom.Features;

  internal partial class ExtractTraverseViewModel : WizardPageViewModelBase
  {
    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether is select start target point fly out open.
    /// </summary>
    /// <value>
    /// The is select start target point fly out open.
    /// </value>
    public bool IsSelectStartTargetPointFlyoutOpen
    {
      get
      {
        return this.isSelectStartTargetPointFlyoutOpen;
      }

      set
      {
        // Setting the current value again returns early and raises no notice.
        if (this.isSelectStartTargetPointFlyoutOpen == value)
        {
          return;
        }

        this.isSelectStartTargetPointFlyoutOpen = value;
        this.NotifyOfPropertyChange(() => this.IsSelectStartTargetPointFlyoutOpen);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is reduced total station.
    /// </summary>
    /// <value>
    /// The is reduced total station.
    /// </value>
    public bool IsReducedMeasurementApplicationUsed
    {
      get
      {
        return this.isReducedMeasurementApplicationUsed;
      }

      set
      {
        // No equality guard, so every assignment notifies.
        this.isReducedMeasurementApplicationUsed = value;
        this.NotifyOfPropertyChange(() => this.IsReducedMeasurementApplicationUsed);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is start point user selected.
    /// </summary>
    /// <value>
    /// The is start point user selected.
    /// </value>
    public bool IsStartPointUserSelected
    {
      get
      {
        return this.isStartPointUserSelected;
      }

      set
      {
        this.isStartPointUserSelected = value;
      }
    }

    /// <summary>
    /// Gets a value indicating whether is valid traverse.
    /// </summary>
    /// <value>
    /// The is valid traverse.
    /// </value>
    public bool IsValidTraverse
    {
      get
      {
        // A null setup list counts as invalid rather than throwing.
        if (this.CurrentTraverseSetups == null)
        {
          return false;
        }

        // More than one setup is required. For example, one setup gives false and two give true.
        return this.CurrentTraverseSetups.Count() > 1;
      }
    }

    /// <summary>
    /// Gets a value indicating whether is welcome page.
    /// </summary>
    /// <value>
    /// The is welcome page.
    /// </value>
    public override bool IsWelcomePage
    {
      get
      {
        // This page is always reported as the wizard's welcome page.
        return true;
      }
    }

    /// <summary>
    /// Gets a value indicating whether page is finished.
    /// </summary>
    /// <value>
    /// The page is finished.
    /// </value>
    public override bool PageFinished
    {
      get
      {
        // The page counts as finished only when all four hold: a traverse id that is not blank or
        // whitespace, a valid traverse of at least two setups, a start target point and an end
        // target point. Only the TraverseId setter raises a change notice for PageFinished, so
        // changes to the setups or target points reach the wizard only if it polls this value or
        // is notified elsewhere.
        if (string.IsNullOrWhiteSpace(this.TraverseId))
        {
          return false;
        }

        if (!this.IsValidTraverse)
        {
          return false;
        }

        if (this.StartTargetPoint == null)
        {
          return false;
        }

        return this.EndTargetPoint != null;
      }
    }

    /// <summary>
    /// Gets or sets the selected source.
    /// </summary>
    /// <value>
    /// The selected source.
    /// </value>
    public NodeViewModel<IDomainItemViewModel> SelectedSource
    {
      get
      {
        return this.selectedSource;
      }

      set
      {
        // The equality check runs only when a source is already selected. When the current value
        // is null, every assignment, including null again, raises the notices.
        if (this.selectedSource != null && this.selectedSource.Equals(value))
        {
          return;
        }

        this.selectedSource = value;
        this.NotifyOfPropertyChange(() => this.SelectedSource);
        // Both headers are computed from other state, so they are refreshed whenever the source or
        // target changes.
        this.NotifyOfPropertyChange(() => this.TraverseTechniqueGroupHeader);
        this.NotifyOfPropertyChange(() => this.SetupsHeader);
      }
    }

    /// <summary>
    /// Gets or sets the selected target.
    /// </summary>
    /// <value>
    /// The selected target.
    /// </value>
    public NodeViewModel<IDomainItemViewModel> SelectedTarget
    {
      get
      {
        return this.selectedTarget;
      }

      set
      {
        // This setter has no equality guard and raises its notices on every assignment.
        this.selectedTarget = value;
        this.NotifyOfPropertyChange(() => this.SelectedTarget);
        this.NotifyOfPropertyChange(() => this.TraverseTechniqueGroupHeader);
        this.NotifyOfPropertyChange(() => this.SetupsHeader);
      }
    }

    /// <summary>
    /// Gets or sets the select end point fly out.
    /// </summary>
    /// <value>
    /// The select end point fly out.
    /// </value>
    public SelectTechnicalPointFlyoutViewModel SelectEndPointFlyout
    {
      get
      {
        return this.selectEndPointFlyout;
      }

      private set
      {
        this.selectEndPointFlyout = value;
      }
    }

    /// <summary>
    /// Gets or sets the select end target point fly out.
    /// </summary>
    /// <value>
    /// The select end target point fly out.
    /// </value>
    public SelectTechnicalPointFlyoutViewModel SelectEndTargetPointFlyout
    {
      get
      {
        return this.selectEndTargetPointFlyout;
      }

      private set
      {
        this.selectEndTargetPointFlyout = value;
      }
    }

    /// <summary>
    /// Gets or sets the select start point fly out.
    /// </summary>
    /// <value>
    /// The select start point fly out.
    /// </value>
    public SelectTechnicalPointFlyoutViewModel SelectStartPointFlyout
    {
      get
      {
        return this.selectStartPointFlyout;
      }

      private set
      {
        this.selectStartPointFlyout = value;
      }
    }

    /// <summary>
    /// Gets or sets the select start target point fly out.
    /// </summary>
    /// <value>
    /// The select start target point fly out.
    /// </value>
    public SelectTechnicalPointFlyoutViewModel SelectStartTargetPointFlyout
    {
      get
      {
        return this.selectStartTargetPointFlyout;
      }

      private set
      {
        this.selectStartTargetPointFlyout = value;
      }
    }

    /// <summary>
    /// Gets the setups header.
    /// </summary>
    /// <value>
    /// The setups header.
    /// </value>
    public string SetupsHeader
    {
      get
      {
        // IsChecked is compared with true, so nodes whose state is false or undetermined (null)
        // are not counted.
        return string.Format(Thread.CurrentThread.CurrentCulture, Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.TraverseWizard_ExtractTraverseViewModel_SetupsHeader, this.SourceInstrumentSetupViewModels.Count(n => n.IsChecked == true));
      }
    }

    /// <summary>
    /// Gets the source instrument setup view models.
    /// </summary>
    /// <value>
    /// The source instrument setup view models.
    /// </value>
    public BindableCollection<NodeViewModel<IDomainItemViewModel>> SourceInstrumentSetupViewModels
    {
      get
      {
        return this.sourceInstrumentSetupViewModels;
      }
    }

    /// <summary>
    /// Gets or sets the start point model.
    /// </summary>
    /// <value>
    /// The start point model.
    /// </value>
    public IAbstractPoint StartAbstractPoint
    {
      get
      {
        return this.startAbstractPoint;
      }

      set
      {
        this.startAbstractPoint = value;
        this.NotifyOfPropertyChange(()=>this.StartAbstractPoint);
      }
    }

    /// <summary>
    /// Gets the start image key.
    /// </summary>
    /// <value>
    /// The start image key.
    /// </value>
    public string StartImageKey
    {
      get
      {
        // PointRole.None maps to an empty key instead of its name, so no image is looked up for
        // it. StartTargetImageKey has no such case.
        if (this.startPointRole == PointRole.None)
        {
          return string.Empty;
        }

        return this.startPointRole.ToString();
      }
    }

    /// <summary>
    /// Gets or sets the start point.
    /// </summary>
    /// <value>
    /// The start point.
    /// </value>
    public ITechnicalPoint StartPoint
    {
      get
      {
        return this.startPoint;
      }

      set
      {
        if (Equals(this.startPoint, value))
        {
          return;
        }

        // A null start point resets the derived values to a null abstract point, an empty id and
        // PointRole.None, rather than keeping the previous point's values.
        this.startPoint = value;
        this.StartAbstractPoint = this.startPoint?.AbstractPoint;
        this.StartPointId = this.startPoint?.PointId() ?? string.Empty;
        this.StartPointRole = this.startPoint?.PointRole ?? PointRole.None;

        // With no parent perspective, the point's default representation is used. Otherwise the
        // representation follows the wizard's perspective.
        if (this.parent?.Perspective == null)
        {
          this.StartPointRepresentation = this.startPoint?.Representation();
        }
        else
        {
          this.StartPointRepresentation = this.startPoint == null ? null : this.parent.Perspective.RepresentationProvider.GetRepresentation(this.startPoint);
        }

        this.NotifyOfPropertyChange(() => this.StartPointRoleLabel);
        this.NotifyOfPropertyChange(() => this.StartPoint);
      }
    }

    /// <summary>
    /// Gets or sets the start point id.
    /// </summary>
    /// <value>
    /// The start point id.
    /// </value>
    public string StartPointId
    {
      get
      {
        return this.startPointId;
      }

      set
      {
        this.startPointId = value;
        this.NotifyOfPropertyChange(() => this.StartPointId);
      }
    }

    /// <summary>
    /// Gets or sets the start point representation.
    /// </summary>
    /// <value>
    /// The start point representation.
    /// </value>
    public EntityRepresentation StartPointRepresentation
    {
      get
      {
        return this.startPointRepresentation;
      }

      set
      {
        if (this.startPointRepresentation == value)
        {
          return;
        }

        this.startPointRepresentation = value;
        this.NotifyOfPropertyChange(() => this.StartPointRepresentation);
      }
    }

    /// <summary>
    /// Gets or sets the start point role.
    /// </summary>
    /// <value>
    /// The start point role.
    /// </value>
    public PointRole StartPointRole
    {
      get
      {
        return startPointRole;
      }

      set
      {
        this.startPointRole = value;
        this.NotifyOfPropertyChange(() => this.StartPointRole);
        this.NotifyOfPropertyChange(() => this.StartPointRoleLabel);
        this.NotifyOfPropertyChange(() => this.StartImageKey);
      }
    }

    /// <summary>
    /// Gets the start point role label.
    /// </summary>
    /// <value>
    /// The start point role label.
    /// </value>
    public string StartPointRoleLabel
    {
      get
      {
        // The thresholds differ: this label shows from two setups on, but
        // StartTargetPointRoleLabel needs more than two. With exactly two setups, only the start
        // label is filled.
        if (this.CurrentTraverseSetups.Count >= 2)
        {
          return string.Format(Thread.CurrentThread.CurrentCulture, Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.ExtractTraverseViewModel_StartPointRoleLabel_Format, this.StartPointRole);
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// Gets or sets the start target abstract point.
    /// </summary>
    /// <value>
    /// The start target abstract point.
    /// </value>
    public IAbstractPoint StartTargetAbstractPoint
    {
      get
      {
        return this.startTargetAbstractPoint;
      }

      set
      {
        // This compares references. Assigning the same abstract point again runs neither the
        // backsight update nor the traverse type check.
        if (value == this.startTargetAbstractPoint)
        {
          return;
        }

        this.startTargetAbstractPoint = value;
        // The backsight is set only for a non-null point, but CheckTraverseType runs on every real
        // change, including clearing the point. Both run before the notices, so bound views read
        // the updated state.
        if (this.startTargetAbstractPoint != null)
        {
          this.SetBacksightByAbstractPoint(this.startTargetAbstractPoint);
        }

        this.CheckTraverseType();
        this.NotifyOfPropertyChange(() => this.StartTargetAbstractPoint);
        this.NotifyOfPropertyChange(() => this.StartTargetPointRoleLabel);
      }
    }

    /// <summary>
    /// Gets the start target image key.
    /// </summary>
    /// <value>
    /// The start target image key.
    /// </value>
    public string StartTargetImageKey
    {
      get
      {
        return this.startTargetPointRole.ToString();
      }
    }

    /// <summary>
    /// Gets or sets the start target point.
    /// </summary>
    /// <value>
    /// The start target point.
    /// </value>
    public ITechnicalPoint StartTargetPoint
    {
      get
      {
        return this.startTargetPoint;
      }

      set
      {
        if (Equals(this.startTargetPoint, value))
        {
          return;
        }

        this.startTargetPoint = value;
        // The abstract point is forwarded only when present. Setting this property to null, or to
        // a point without an abstract point, leaves StartTargetAbstractPoint and its backsight as
        // they were.
        if (this.startTargetPoint?.AbstractPoint != null)
        {
          this.StartTargetAbstractPoint = this.startTargetPoint.AbstractPoint;
        }

        this.NotifyOfPropertyChange(() => this.StartTargetPoint);
      }
    }

    /// <summary>
    /// Gets or sets the start target point role.
    /// </summary>
    /// <value>
    /// The start target point role.
    /// </value>
    public PointRole StartTargetPointRole
    {
      get
      {
        return this.startTargetPointRole;
      }

      set
      {
        this.startTargetPointRole = value;
        this.NotifyOfPropertyChange(() => this.StartTargetPointRole);
        this.NotifyOfPropertyChange(() => this.StartTargetPointRoleLabel);
        this.NotifyOfPropertyChange(() => this.StartTargetImageKey);
      }
    }

    /// <summary>
    /// Gets the start target point role label.
    /// </summary>
    /// <value>
    /// The start target point role label.
    /// </value>
    public string StartTargetPointRoleLabel
    {
      get
      {
        // Empty when there are two setups or fewer, or when no start target abstract point is set.
        // This reuses the start point label format with the target's role.
        if (this.CurrentTraverseSetups.Count <= 2)
        {
          return string.Empty;
        }

        if (this.StartTargetAbstractPoint == null)
        {
          return string.Empty;
        }

        return string.Format(Thread.CurrentThread.CurrentCulture, Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.ExtractTraverseViewModel_StartPointRoleLabel_Format, this.StartTargetPointRole);
      }
    }

    /// <summary>
    /// Gets or sets the start target points.
    /// </summary>
    /// <value>
    /// The start target points.
    /// </value>
    public IList<ITechnicalPoint> StartTargetPoints
    {
      get
      {
        return this.startTargetPoints;
      }

      set
      {
        var sourceValue = value;
        // This compares list references. Changing the contents of the same list raises no notice.
        if (this.startTargetPoints != sourceValue)
        {
          this.startTargetPoints = sourceValue;
          this.NotifyOfPropertyChange(() => this.StartTargetPoints);
        }
      }
    }

    /// <summary>
    /// Gets or sets the traverse id.
    /// </summary>
    /// <value>
    /// The traverse id.
    /// </value>
    public string TraverseId
    {
      get
      {
        return this.traverseId;
      }

      set
      {
        this.traverseId = value;
        this.NotifyOfPropertyChange(() => this.TraverseId);
        this.NotifyOfPropertyChange(() => this.PageFinished);
      }
    }

    /// <summary>
    /// Gets or sets the traverse technique.
    /// </summary>
    /// <value>
    /// The traverse technique.
    /// </value>
    public string TraverseTechnique
    {
      // The technique is stored on the parent wizard, so the parent must be set before this page
      // is bound.
      get { return this.parent.TraverseTechnique; }
      
      set
      {
        this.parent.TraverseTechnique = value;
        this.NotifyOfPropertyChange(() => this.TraverseTechnique);
        this.NotifyOfPropertyChange(() => this.TraverseTechniqueGroupHeader);
      }
    }

    /// <summary>
    /// Gets the traverse technique group header.
    /// </summary>
    /// <value>
    /// The traverse technique group header.
    /// </value>
    public string TraverseTechniqueGroupHeader
    {
      get
      {
        return string.Format(Thread.CurrentThread.CurrentCulture, Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.TraverseWizard_ExtractTraverseViewModel_TraverseTechniqueGroupHeader, this.TraverseTechnique);
      }
    }

    /// <summary>
    /// Gets the select end point filter.
    /// </summary>
    /// <value>
    /// The select end point filter.
    /// </value>
    private Func<ITechnicalPoint, bool> SelectEndPointFilter
    {
      get
      {
        return item =>
        {
          // No point qualifies until the traverse has at least two setups and the last setup has a
          // backsight point.
          if (!this.IsValidTraverse)
          {
            return false;
          }

          if (this.CurrentTraverseSetups?.LastOrDefault()?.Backsight.TargetTechnicalPoint() == null)
          {
            return false;
          }

          // This excludes the last setup's backsight point by id, ignoring case. For example, a
          // backsight "p1" also excludes "P1".
          return !item.PointId().Equals(this.CurrentTraverseSetups.LastOrDefault().Backsight.TargetTechnicalPoint().PointId(), StringComparison.OrdinalIgnoreCase);
        };
      }
    }

    /// <summary>
    /// Gets the select end target point filter.
    /// </summary>
    /// <value>
    /// The select end target point filter.
    /// </value>
    private Func<ITechnicalPoint, bool> SelectEndTargetPointFilter
    {
      get
      {
        return item =>
        {
          // Every point is rejected unless both the first and the last setup have a backsight
          // point.
          if (this.CurrentTraverseSetups?.FirstOrDefault()?.Backsight.TargetTechnicalPoint() == null)
          {
            return false;
          }

          if (this.CurrentTraverseSetups?.LastOrDefault()?.Backsight.TargetTechnicalPoint() == null)
          {
            return false;
          }

          // This excludes the backsight ids of both the first and the last setup, ignoring case.
          // With a single setup, both are the same point.
          return !item.PointId().Equals(this.CurrentTraverseSetups.FirstOrDefault().Backsight.TargetTechnicalPoint().PointId(), StringComparison.OrdinalIgnoreCase) && !item.PointId().Equals(this.CurrentTraverseSetups.LastOrDefault().Backsight.TargetTechnicalPoint().PointId(), StringComparison.OrdinalIgnoreCase);
        };
      }
    }

    /// <summary>
    /// Gets the select start point filter.
    /// </summary>
    /// <value>
    /// The select start point filter.
    /// </value>
    private Func<ITechnicalPoint, bool> SelectStartPointFilter
    {
      get
      {
        return item =>
        {
          // Unlike the start target filter, this one also requires a valid traverse.
          if (!this.IsValidTraverse)
          {
            return false;
          }

          if (this.CurrentTraverseSetups?.FirstOrDefault() == null)
          {
            return false;
          }

          var setup = this.CurrentTraverseSetups?.FirstOrDefault();
          if (setup == null)
          {
            return false;
          }

          // This excludes the first setup's backsight point by id, ignoring case.
          return !item.PointId().Equals(setup.Backsight.TargetTechnicalPoint().PointId(), StringComparison.OrdinalIgnoreCase);
        };
      }
    }

    /// <summary>
    /// Gets the select start target point filter.
    /// </summary>
    /// <value>
    /// The select start target point filter.
    /// </value>
    private Func<ITechnicalPoint, bool> SelectStartTargetPointFilter
    {
      get
      {
        return item =>
        {
          // This filter does not require a valid traverse, so the start target can be chosen with
          // a single setup.
          if (this.CurrentTraverseSetups?.FirstOrDefault() == null)
          {
            return false;
          }

          var setup = this.CurrentTraverseSetups?.FirstOrDefault();
          if (setup == null)
          {
            return false;
          }

          // Points matching the first setup's backsight id, ignoring case, are excluded.
          return !item.PointId().Equals(setup.Backsight.TargetTechnicalPoint().PointId(), StringComparison.OrdinalIgnoreCase);
        };
      }
    }

    #endregion
  }
}
