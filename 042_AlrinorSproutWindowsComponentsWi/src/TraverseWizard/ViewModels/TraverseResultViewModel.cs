/*
 * Final page of the traverse wizard: it shows the result screen that matches the parent's
 * adjustment method and writes the traverse's collected report strings to a text file. The
 * AdjustmentMethodResultControl getter creates one result view model per adjustment method the
 * first time that method is seen, caches it, activates it and refreshes CanReport. PageFinished
 * depends on that cached screen, so it reads false until the getter has run. Report writes every
 * pending report under a Reports folder two levels above the executing assembly, clears the list
 * and opens the file. Activation loads the parent's information area, and deactivation clears it
 * again.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

using Caliburn.Micro;

using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
  public sealed class TraverseResultViewModel : WizardPageViewModelBase
  {
    #region Fields
    private readonly TraverseWizardViewModel parent;
    /// <summary>
    /// Result screens cached per adjustment method, so switching methods back and forth reuses the
    /// same instance instead of creating a new one.
    /// </summary>
    private readonly Dictionary<TPSTraverseAdjustmentMethod, Alrinor.Sprout.Windows.Components.Contracts.IWizardScreen> traverseWizardScreenDictionary;
    private Alrinor.Sprout.Windows.Components.Contracts.IWizardScreen currentTraverseViewModel;
    /// <summary>
    /// Cached by ReportDirectory; null until that property first resolves a folder.
    /// </summary>
    private string reportDictionary;
    #endregion

    #region Constructor
    public TraverseResultViewModel( TraverseWizardViewModel traverseWizardViewModel )
    {
      traverseWizardScreenDictionary = new Dictionary<TPSTraverseAdjustmentMethod, Alrinor.Sprout.Windows.Components.Contracts.IWizardScreen>();

      DisplayName = Resources.Wizard_Traverse_TraverseResult;

      this.parent = traverseWizardViewModel;
    }
    #endregion

    #region Properties
    public Alrinor.Sprout.Windows.Components.Contracts.IWizardScreen AdjustmentMethodResultControl
    {
      get
      {
        this.currentTraverseViewModel = null;

        if (!this.traverseWizardScreenDictionary.TryGetValue(this.parent.Traverse.AdjustmentMethod, out this.currentTraverseViewModel))
        {
          TPSTraverseAdjustmentMethod currentAdjustmentMethod = this.parent.Traverse.AdjustmentMethod;

          switch (currentAdjustmentMethod)
          {
            // Nothing is added for None, so the second lookup below yields null and the getter
            // returns null without activating anything.
            case TPSTraverseAdjustmentMethod.None:
              break;

            // These four methods share one result view type, but each key gets its own instance.
            case TPSTraverseAdjustmentMethod.CompassRule:
            case TPSTraverseAdjustmentMethod.TransitRule:
            case TPSTraverseAdjustmentMethod.UniformDistribution:
            case TPSTraverseAdjustmentMethod.LeastSquaresWeightedByDistance:
              this.traverseWizardScreenDictionary.Add(this.parent.Traverse.AdjustmentMethod, new CompassRuleResultViewModel(this.parent));
              break;

            case TPSTraverseAdjustmentMethod.HelmertDilatation:
              this.traverseWizardScreenDictionary.Add(this.parent.Traverse.AdjustmentMethod, new Helmert2DResultViewModel(this.parent));
              break;

            case TPSTraverseAdjustmentMethod.LeastSquares:
              this.traverseWizardScreenDictionary.Add(this.parent.Traverse.AdjustmentMethod, new LeastSquaresResultViewModel(this.parent));
              break;
          }

          // Re-reads the dictionary so a screen created just above is returned; for None, or a
          // value not listed in the switch, this leaves null.
          this.traverseWizardScreenDictionary.TryGetValue(this.parent.Traverse.AdjustmentMethod, out this.currentTraverseViewModel);
        }

        if (this.currentTraverseViewModel != null)
        {
          this.currentTraverseViewModel.Activate();

          // The result screen may have added reports, so the report command's state is refreshed
          // whenever the control is fetched.
          this.NotifyOfPropertyChange( () => this.CanReport );
        }

        return this.currentTraverseViewModel;
      }
    }

    public bool CanReport
    {
      get
      {
        // Casts to the concrete Traverse to reach its Reports list; a count of zero disables the
        // Report action through Caliburn's Can-prefixed guard convention.
        return ((Traverse)this.parent.Traverse).Reports.Count > 0;
      }
    }

    public TPSTraverseAdjustmentMethod CurrentAdjustmentMethod
    {
      get
      {
        return this.parent.CurrentAdjustmentMethod;
      }
    }

    public string CurrentAdjustmentMethodName
    {
      get
      {
        return EnumTranslationProvider.GetTranslation( this.parent.CurrentAdjustmentMethod );
      }
    }

    public override bool IsLastPage
    {
      get
      {
        return true;
      }
    }

    public override bool PageFinished
    {
      get
      {
        // Stays null until AdjustmentMethodResultControl has been read, so the page counts as
        // unfinished before that.
        if (this.currentTraverseViewModel != null)
        {
          return this.currentTraverseViewModel.IsPageValid;
        }

        return false;
      }
    }

    public string TraverseId
    {
      get
      {
        return ((TPSTraverseApplication)this.parent.TraverseApplication).TraverseId;
      }
    }

    public string TraverseTechnique
    {
      get
      {
        return this.parent.TraverseTechnique;
      }
    }

    private string ReportDirectory
    {
      get
      {
        // Example: with the assembly at C:\App\bin\x.dll, the first Parent is C:\App\bin and
        // Parent.Parent is C:\App, giving C:\App\Reports. With fewer than two parents it returns
        // empty without caching, and Report then builds a path relative to the working directory.
        if (this.reportDictionary == null)
        {
          string executingAssemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;

          DirectoryInfo dirInfo = new DirectoryInfo( executingAssemblyPath );

          if (dirInfo.Parent == null)
          {
            return string.Empty;
          }

          if (dirInfo.Parent.Parent == null)
          {
            return string.Empty;
          }

          string directory = Path.Combine( dirInfo.Parent.Parent.FullName, "Reports" );

          if (!Directory.Exists( directory ))
          {
            Directory.CreateDirectory( directory );
          }

          if (string.IsNullOrEmpty( directory ) || !Directory.Exists( directory ))
          {
            this.reportDictionary = dirInfo.FullName;

            return string.Empty;
          }

          this.reportDictionary = directory;
        }

        return this.reportDictionary;
      }
    }
    #endregion

    #region Methods
    public void Report( object o )
    {
      // The file name is built from the current time to the second and has no extension.
      String path = Path.Combine( this.ReportDirectory, String.Format( CultureInfo.InvariantCulture, "Traverse Reporting - {0}", DateTime.Now.ToString( "yyyy-MM-dd HH-mm-ss", CultureInfo.InvariantCulture ) ) );

      // Waits a second and rebuilds the name so that a second report in the same second does not
      // overwrite an existing file.
      while (File.Exists( path ))
      {
        Thread.Sleep( 1000 );

        path = Path.Combine( this.ReportDirectory, String.Format( CultureInfo.InvariantCulture, "Traverse Reporting - {0}", DateTime.Now.ToString( "yyyy-MM-dd HH-mm-ss", CultureInfo.InvariantCulture ) ) );
      }

      using (StreamWriter output = new StreamWriter( path ))
      {
        // Each report is preceded by a separator line holding a blank line, the current time and
        // dashes.
        foreach (var report in this.parent.Traverse.Reports)
        {
          output.WriteLine( String.Format( CultureInfo.InvariantCulture, "{0} {1} {2}", Environment.NewLine, DateTime.Now, "----------" ) );
          output.WriteLine( report );
        }

        output.Flush();
      }

      // Clearing after writing means the next file only holds newer reports, and it turns
      // CanReport false.
      this.parent.Traverse.Reports.Clear();

      // Opens the written file with whatever the shell associates with it.
      Process.Start( path );

      this.NotifyOfPropertyChange( ( ) => this.CanReport );
    }
    #endregion

    #region Override Methods
    protected override void OnActivate()
    {
      base.OnActivate();

      this.parent.LoadInformationArea();

      // An empty property name makes Caliburn refresh every binding on the view.
      this.NotifyOfPropertyChange( String.Empty ); // Refresh whole view when is a new activation
    }

    protected override void OnDeactivate( bool close )
    {
      if (this.currentTraverseViewModel != null)
      {
        this.currentTraverseViewModel.Deactivate();
      }

      // Runs after the result screen has been deactivated, and before the base deactivation.
      this.parent.InformationArea.Clear();

      base.OnDeactivate( close );
    }
    #endregion
  }
}
