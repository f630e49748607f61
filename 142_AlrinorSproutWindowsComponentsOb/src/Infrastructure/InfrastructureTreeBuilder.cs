/*
 * Builds the object inspector's infrastructure trees: alignments, roads, cross-section templates,
 * and two result trees for road checks (survey results) and stakes (stakeout results). The
 * constructor creates each top-level node with its RootContainerViewModel and hangs fixed category
 * nodes under the checks and stakes nodes. OnCreateTrees clears the children, then walks the query
 * cache to fill the alignment, road and template nodes. It calls CreateStakeoutApplications to
 * sort results into the categories, refreshes the categories and sets OverrideHasItems on both
 * result nodes. OnClear empties the children but keeps the categories, and OnFinishTreeMerge
 * copies the station-equation flag from another builder and recomputes the result-node flags.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
  using Caliburn.Micro;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Infrastructure;
  using Alrinor.Sprout.Dom.Infrastructure.Road;
  using Alrinor.Sprout.Dom.Stakeout.Applications;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geomatics.Infrastructure;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.DocumentContext;
  using Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application;
  using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Workspace;
  using Properties;

  /// <summary>
  /// The infrastructure tree builder class.
  /// </summary>
  internal sealed class InfrastructureTreeBuilder : TreeBuilderBase
  {
    /// <summary>
    /// Image keys handed to the NodeViewModel constructors next to each node's value.
    /// ResultsImageKey is shared by the checks and stakes roots. SurveyCategoryImageKey serves
    /// every survey category except DTM, which has its own key.
    /// </summary>
    private const string AlignmentsImageKey = "ImageKey.Alignments";
    private const string RoadsImageKey = "ImageKey.Roads";
    private const string ResultsImageKey = "ImageKey.Results";
    private const string SurveyCategoryImageKey = "ImageKey.SurveyCategory";
    private const string DtmSurveyCategoryImageKey = "ImageKey.DtmSurveyCategory";
    private const string StakeoutCategoryImageKey = "ImageKey.StakeoutCategory";
    private const string CrossSectionsImageKey = "ImageKey.CrossSections";
    /// <summary>
    /// Used by CreateAligmentNode, so top-level alignments and alignments nested under roads get
    /// the same key.
    /// </summary>
    private const string AlignmentImageKey = "ImageKey.Alignment";
    private const string HorizontalAlignmentImageKey = "ImageKey.HorizontalAlignment";
    private const string RoadElementImageKey = "ImageKey.RoadElement";
    private const string RoadImageKey = "ImageKey.Road";
    private const string CrossSectionAssignmentsImageKey = "ImageKey.CrossSectionAssignments";
    private const string VerticalAlignmentImageKey = "ImageKey.VerticalAlignment";

    /// <summary>
    /// Value of the top-level alignments node, kept as a field so OnCreateTrees and
    /// OnFinishTreeMerge can set HasNoStationEquations after the node already exists.
    /// </summary>
    private readonly InfrastructureBaseViewModel alignmentsRootValueViewModel;
    /// <summary>
    /// Seven stakeout category nodes, one per CheckStakeOutMethod except Dtm. They are created once
    /// in the constructor and stay attached to StakeoutNode for the builder's lifetime.
    /// CreateStakeoutApplications fills them and OnClear empties them.
    /// </summary>
    private readonly RoadStakeoutResultCategoryNodeViewModel stakeoutCrownNode;
    private readonly RoadStakeoutResultCategoryNodeViewModel stakeoutLayerNode;
    private readonly RoadStakeoutResultCategoryNodeViewModel stakeoutLineNode;
    private readonly RoadStakeoutResultCategoryNodeViewModel stakeoutLocalManualSlopeNode;
    private readonly RoadStakeoutResultCategoryNodeViewModel stakeoutManualSlopeNode;
    private readonly RoadStakeoutResultCategoryNodeViewModel stakeoutSlopeNode;
    private readonly RoadStakeoutResultCategoryNodeViewModel stakeoutSurfaceGradeNode;
    /// <summary>
    /// Eight survey category nodes, the same methods as the stakeout ones plus Dtm. They stay
    /// attached to RoadSurveyNode, are filled by CreateStakeoutApplications and are emptied by
    /// OnClear.
    /// </summary>
    private readonly RoadSurveyResultCategoryNodeViewModel surveyCrownNode;
    private readonly RoadSurveyResultCategoryNodeViewModel surveyDtmNode;
    private readonly RoadSurveyResultCategoryNodeViewModel surveyLayerNode;
    private readonly RoadSurveyResultCategoryNodeViewModel surveyLineNode;
    private readonly RoadSurveyResultCategoryNodeViewModel surveyLocalManualSlopeNode;
    private readonly RoadSurveyResultCategoryNodeViewModel surveyManualSlopeNode;
    private readonly RoadSurveyResultCategoryNodeViewModel surveySlopeNode;
    private readonly RoadSurveyResultCategoryNodeViewModel surveySurfaceGradeNode;
    /// <summary>
    /// Each NodeViewModel below is paired with a RootContainerViewModel that wraps it. The
    /// constructor builds the root from the node's property, so the node field must be assigned
    /// first.
    /// </summary>
    private readonly NodeViewModel alignmentNode;
    private readonly RootContainerViewModel alignmentRoot;
    private readonly NodeViewModel crossSectionTemplateNode;
    private readonly RootContainerViewModel crossSectionTemplateRoot;
    private readonly NodeViewModel roadNode;
    private readonly RootContainerViewModel roadRoot;
    private readonly NodeViewModel roadSurveyNode;
    private readonly RootContainerViewModel roadSurveyRoot;
    private readonly NodeViewModel stakeoutNode;
    private readonly RootContainerViewModel stakeoutRoot;

    /// <summary>
    /// Initializes a new instance of the <see cref="InfrastructureTreeBuilder"/> class.
    /// </summary>
    public InfrastructureTreeBuilder()
    {
      //Alignment
      this.alignmentsRootValueViewModel = new InfrastructureBaseViewModel(Resources.Alignments);
      // The alignments value model is held in alignmentsRootValueViewModel as well as inside this
      // node, so later code can change its flag without searching the tree.
      this.alignmentNode = new NodeViewModel<InfrastructureBaseViewModel>(this.alignmentsRootValueViewModel, AlignmentsImageKey);
      // AlignmentNode reads the field assigned on the previous line. Swapping these two lines
      // would hand the root a null node.
      this.alignmentRoot = new RootContainerViewModel(this.AlignmentNode);

      //Roads  
      this.roadNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Roads), RoadsImageKey);
      // Relies on roadNode being assigned just above, for the same reason as the alignment root.
      this.roadRoot = new RootContainerViewModel(this.RoadNode);

      //Road survey result
      this.roadSurveyNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Checks), ResultsImageKey);
      // The checks root wraps roadSurveyNode, whose category children are added below rather than
      // during tree creation.
      this.roadSurveyRoot = new RootContainerViewModel(this.RoadSurveyNode);
      // The CheckStakeOutMethod value passed here ties the category to a method, and the image key
      // is passed as a one-element array.
      this.surveyLineNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.Line, new[] { SurveyCategoryImageKey });
      this.surveySurfaceGradeNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.SurfaceGrade, new[] { SurveyCategoryImageKey });
      this.surveyManualSlopeNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.ManualSlope, new[] { SurveyCategoryImageKey });
      this.surveyLocalManualSlopeNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.LocalManualSlope, new[] { SurveyCategoryImageKey });
      this.surveySlopeNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.Slope, new[] { SurveyCategoryImageKey });
      this.surveyCrownNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.Crown, new[] { SurveyCategoryImageKey });
      this.surveyLayerNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.Layer, new[] { SurveyCategoryImageKey });
      // DTM results only occur on the survey side, so this category uses its own image key and has
      // no stakeout counterpart.
      this.surveyDtmNode = new RoadSurveyResultCategoryNodeViewModel(CheckStakeOutMethod.Dtm, new[] { DtmSurveyCategoryImageKey });
      // AddRange fixes the category order under the checks node: line, surface grade, manual
      // slope, local manual slope, slope, crown, layer, DTM. OnClear later removes only the
      // results inside these categories, not the categories themselves.
      this.RoadSurveyNode.Children.AddRange(new[]
      {
        this.surveyLineNode,
        this.surveySurfaceGradeNode,
        this.surveyManualSlopeNode,
        this.surveyLocalManualSlopeNode,
        this.surveySlopeNode,
        this.surveyCrownNode,
        this.surveyLayerNode,
        this.surveyDtmNode
      });

      //Stakeout  
      this.stakeoutNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Stakes), ResultsImageKey);
      // Built after stakeoutNode is assigned, so the StakeoutNode property returns the new node
      // and not null.
      this.stakeoutRoot = new RootContainerViewModel(this.StakeoutNode);
      this.stakeoutLineNode = new RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod.Line, new[] { StakeoutCategoryImageKey });
      this.stakeoutSurfaceGradeNode = new RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod.SurfaceGrade, new[] { StakeoutCategoryImageKey });
      this.stakeoutManualSlopeNode = new RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod.ManualSlope, new[] { StakeoutCategoryImageKey });
      this.stakeoutLocalManualSlopeNode = new RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod.LocalManualSlope, new[] { StakeoutCategoryImageKey });
      this.stakeoutSlopeNode = new RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod.Slope, new[] { StakeoutCategoryImageKey });
      this.stakeoutCrownNode = new RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod.Crown, new[] { StakeoutCategoryImageKey });
      this.stakeoutLayerNode = new RoadStakeoutResultCategoryNodeViewModel(CheckStakeOutMethod.Layer, new[] { StakeoutCategoryImageKey });
      // Same order as the survey categories, minus DTM: seven children in all.
      this.StakeoutNode.Children.AddRange(new[]
      {
        this.stakeoutLineNode,
        this.stakeoutSurfaceGradeNode,
        this.stakeoutManualSlopeNode,
        this.stakeoutLocalManualSlopeNode,
        this.stakeoutSlopeNode,
        this.stakeoutCrownNode,
        this.stakeoutLayerNode
      });

      //CrossSectionTemplate
      this.crossSectionTemplateNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.CrossSections), CrossSectionsImageKey);
      // The template root wraps the node assigned just above. Template children are added by
      // OnCreateTrees and removed by OnClear.
      this.crossSectionTemplateRoot = new RootContainerViewModel(this.CrossSectionTemplateNode);
    }

    /// <summary>
    /// Gets the alignment node.
    /// </summary>
    public NodeViewModel AlignmentNode
    {
      get
      {
        return this.alignmentNode;
      }
    }

    /// <summary>
    /// Gets the alignment root.
    /// </summary>
    public RootContainerViewModel AlignmentRoot
    {
      get
      {
        return this.alignmentRoot;
      }
    }

    /// <summary>
    /// Gets the cross section template node.
    /// </summary>
    public NodeViewModel CrossSectionTemplateNode
    {
      get
      {
        return this.crossSectionTemplateNode;
      }
    }

    /// <summary>
    /// Gets the CrossSection template root view model
    /// </summary>
    public RootContainerViewModel CrossSectionTemplateRoot
    {
      get
      {
        return this.crossSectionTemplateRoot;
      }
    }

    /// <summary>
    /// Gets the road node.
    /// </summary>
    public NodeViewModel RoadNode
    {
      get
      {
        return this.roadNode;
      }
    }

    /// <summary>
    /// Gets the Road root view model
    /// </summary>
    public RootContainerViewModel RoadRoot
    {
      get
      {
        return this.roadRoot;
      }
    }

    /// <summary>
    /// Gets the road survey view node
    /// </summary>
    public NodeViewModel RoadSurveyNode
    {
      get
      {
        return this.roadSurveyNode;
      }
    }

    /// <summary>
    /// Gets the road survey root node
    /// </summary>
    public RootContainerViewModel RoadSurveyRoot
    {
      get
      {
        return this.roadSurveyRoot;
      }
    }

    /// <summary>
    /// Gets the stakeout node.
    /// </summary>
    public NodeViewModel StakeoutNode
    {
      get
      {
        return this.stakeoutNode;
      }
    }

    /// <summary>
    /// Gets the Stakeout root
    /// </summary>
    public RootContainerViewModel StakeoutRoot
    {
      get
      {
        return this.stakeoutRoot;
      }
    }

    /// <summary>
    /// Creates the stakeout applications node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public void CreateStakeoutApplications(DomainItemViewModelContext context, CancellationToken cancellationToken)
    {
      // Reads the applications from the context's query cache and appends result nodes to the
      // category fields. Nothing here clears the categories first, so calling it twice without
      // OnClear adds the same results twice. OnCreateTrees clears before calling it.
      foreach (StakeoutApplication application in context.QueryCache.StakeoutApplications)
      {
        // Applications without a result list contribute nothing and do not stop the loop.
        if (application.Results == null)
        {
          continue;
        }

        // The index i is used in each child node's id together with application.Id. This keeps ids
        // apart when one application has several results.
        for (int i = 0; i < application.Results.Count; i++)
        {
          IStakeoutResult o = application.Results[i];
          // Every result, stakeout ones included, must be an IRoadSurveyResult with a non-null
          // TechnicalPoint. Anything else, including a null entry, is skipped before any category
          // is tried.
          IRoadSurveyResult l = o as IRoadSurveyResult;
          if (l?.TechnicalPoint == null)
          {
            continue;
          }

          // Stakeout types are tested first. A result that is also a survey result type therefore
          // lands only under the stakes tree, because every branch in this block ends with
          // continue.
          IRoadStakeoutResult s = o as IRoadStakeoutResult;
          if (s != null)
          {
            Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlineStakeoutResult stringlineStakeout = s as Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlineStakeoutResult;
            if (stringlineStakeout != null)
            {
              // The parameter is cast with 'as', so if the application's Parameter has a different
              // interface the grid model receives null instead of the cast throwing.
              this.stakeoutLineNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadStakeoutResultGridViewModel>(application.Id + i, new RoadStakeoutResultGridViewModel(context, stringlineStakeout, application.Parameter as IStakeoutRoadStringlineParameter)));
              continue;
            }

            Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopeStakeoutResult xSlopeStakeout = s as Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopeStakeoutResult;
            if (xSlopeStakeout != null)
            {
              // XSlope results go to the surface-grade category, matching the
              // CheckStakeOutMethod.SurfaceGrade node created in the constructor.
              this.stakeoutSurfaceGradeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadStakeoutResultGridViewModel>(application.Id + i, new RoadStakeoutResultGridViewModel(context, xSlopeStakeout, application.Parameter as IStakeoutRoadXSlopeParameter)));
              continue;
            }

            Alrinor.Sprout.Dom.Stakeout.Applications.RoadSlopeStakeoutResult slopeStakeout = s as Alrinor.Sprout.Dom.Stakeout.Applications.RoadSlopeStakeoutResult;
            if (slopeStakeout != null)
            {
              // Manual is tested before local manual, so a slope result for which both checks
              // return true is listed only under manual slope.
              if (slopeStakeout.IsManual())
              {
                // The slope grid model is told its method explicitly, because one result type
                // feeds three categories.
                this.stakeoutManualSlopeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadStakeoutResultGridViewModel>(application.Id + i, new RoadStakeoutResultGridViewModel(context, slopeStakeout, application.Parameter as IStakeoutRoadSlopeParameter, CheckStakeOutMethod.ManualSlope)));
                continue;
              }

              if (slopeStakeout.IsLocalManual())
              {
                this.stakeoutLocalManualSlopeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadStakeoutResultGridViewModel>(application.Id + i, new RoadStakeoutResultGridViewModel(context, slopeStakeout, application.Parameter as IStakeoutRoadSlopeParameter, CheckStakeOutMethod.LocalManualSlope)));
                continue;
              }

              // A slope result that is neither manual nor local manual falls through to the plain
              // slope category.
              this.stakeoutSlopeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadStakeoutResultGridViewModel>(application.Id + i, new RoadStakeoutResultGridViewModel(context, slopeStakeout, application.Parameter as IStakeoutRoadSlopeParameter, CheckStakeOutMethod.Slope)));
              continue;
            }

            Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownStakeoutResult crownStakeout = s as Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownStakeoutResult;
            if (crownStakeout != null)
            {
              this.stakeoutCrownNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadStakeoutResultGridViewModel>(application.Id + i, new RoadStakeoutResultGridViewModel(context, crownStakeout, application.Parameter as IStakeoutRoadCrownParameter)));
              continue;
            }

            Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult layerStakeout = s as Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult;
            if (layerStakeout != null)
            {
              // Layer is the last stakeout type tested. A stakeout result matching none of the
              // five types adds no node and is dropped by the continue below.
              this.stakeoutLayerNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadStakeoutResultGridViewModel>(application.Id + i, new RoadStakeoutResultGridViewModel(context, layerStakeout, application.Parameter as IStakeoutRoadLayerParameter)));
            }

            // This continue keeps stakeout results out of the survey type tests that follow.
            continue;
          }

          // Survey tests run in the order line, XSlope, slope, crown, layer, DTM, and the first
          // match wins. The type names are used here exactly as the domain declares them.
          Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlinmiviLorResult stringlinmiviLor = l as Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlinmiviLorResult;
          if (stringlinmiviLor != null)
          {
            // The survey grid model takes the same parameter interface as the stakeout line
            // branch, again cast with 'as' so a mismatch yields null.
            this.surveyLineNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, stringlinmiviLor, application.Parameter as IStakeoutRoadStringlineParameter)));
            continue;
          }

          Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopmiviLorResult xSlopmiviLor = l as Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopmiviLorResult;
          if (xSlopmiviLor != null)
          {
            this.surveySurfaceGradeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, xSlopmiviLor, application.Parameter as IStakeoutRoadXSlopeParameter)));
            continue;
          }

          Alrinor.Sprout.Dom.Stakeout.Applications.RoadSlopmiviLorResult slopmiviLor = l as Alrinor.Sprout.Dom.Stakeout.Applications.RoadSlopmiviLorResult;
          if (slopmiviLor != null)
          {
            // Same precedence as the stakeout side: manual first, then local manual, then plain
            // slope as the fallback.
            if (slopmiviLor.IsManual())
            {
              this.surveyManualSlopeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, slopmiviLor, application.Parameter as IStakeoutRoadSlopeParameter, CheckStakeOutMethod.ManualSlope)));
              continue;
            }

            if (slopmiviLor.IsLocalManual())
            {
              this.surveyLocalManualSlopeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, slopmiviLor, application.Parameter as IStakeoutRoadSlopeParameter, CheckStakeOutMethod.LocalManualSlope)));
              continue;
            }

            this.surveySlopeNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, slopmiviLor, application.Parameter as IStakeoutRoadSlopeParameter, CheckStakeOutMethod.Slope)));
            continue;
          }

          Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownSurveyResult crownSurvey = l as Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownSurveyResult;
          if (crownSurvey != null)
          {
            this.surveyCrownNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, crownSurvey, application.Parameter as IStakeoutRoadCrownParameter)));
            continue;
          }

          Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult layerSurvey = l as Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult;
          if (layerSurvey != null)
          {
            this.surveyLayerNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, layerSurvey, application.Parameter as IStakeoutRoadLayerParameter)));
            continue;
          }

          Alrinor.Sprout.Dom.Stakeout.Applications.RoadDTMSurveyResult dtmSurvey = l as Alrinor.Sprout.Dom.Stakeout.Applications.RoadDTMSurveyResult;
          if (dtmSurvey != null)
          {
            // DTM results use IStakeoutRoadDTMParameter. A survey result that is none of these
            // types is dropped without a node.
            this.surveyDtmNode.Children.Add(new Alrinor.Sprout.Windows.ViewModels.NodeViewModel<RoadSurveyResultGridViewModel>(application.Id + i, new RoadSurveyResultGridViewModel(context, dtmSurvey, application.Parameter as IStakeoutRoadDTMParameter)));
          }
        }
      }
    }

    /// <summary>
    /// Handles the clear event.
    /// </summary>
    protected override void OnClear()
    {
      // Clears children of the alignment and road top-level nodes and of every category, but not
      // the RoadSurveyNode or StakeoutNode lists. The fixed categories from the constructor
      // therefore survive and can be refilled.
      this.AlignmentNode.Children.Clear(true, true);
      this.RoadNode.Children.Clear(true, true);
      // All eight survey categories are listed. A category added in the constructor must also be
      // added here, or its results would pile up across rebuilds.
      this.surveyLineNode.Children.Clear(true, true);
      this.surveySurfaceGradeNode.Children.Clear(true, true);
      this.surveyManualSlopeNode.Children.Clear(true, true);
      this.surveyLocalManualSlopeNode.Children.Clear(true, true);
      this.surveySlopeNode.Children.Clear(true, true);
      this.surveyCrownNode.Children.Clear(true, true);
      this.surveyLayerNode.Children.Clear(true, true);
      this.surveyDtmNode.Children.Clear(true, true);
      // All seven stakeout categories, matching the constructor.
      this.stakeoutLineNode.Children.Clear(true, true);
      this.stakeoutSurfaceGradeNode.Children.Clear(true, true);
      this.stakeoutManualSlopeNode.Children.Clear(true, true);
      this.stakeoutLocalManualSlopeNode.Children.Clear(true, true);
      this.stakeoutSlopeNode.Children.Clear(true, true);
      this.stakeoutCrownNode.Children.Clear(true, true);
      this.stakeoutLayerNode.Children.Clear(true, true);
      // Template children are cleared last. The order has no dependency, since each list is
      // emptied independently.
      this.CrossSectionTemplateNode.Children.Clear(true, true);
    }

    /// <summary>
    /// Handles the create trees event.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    protected override void OnCreateTrees(DomainItemViewModelContext context, CancellationToken cancellationToken)
    {
      // Clears first so the following loops append to empty lists. The survey and stakeout
      // categories depend on this because CreateStakeoutApplications only appends.
      this.Clear();

      // Starts true and flips to false as soon as any top-level alignment reports station
      // equations. With no alignments it stays true.
      bool hasNoStationEquations = true;

      //Creates alignment nodes.
      using (IEnumerator<Alignment> enumerator = context.QueryCache.Alignments.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          Alignment alignment = enumerator.Current;
          // Top-level alignments are not centerlines, hence false. Alignments nested under roads
          // are built later by CreateRoadNode and do not affect the flag.
          NodeViewModel<AlignmentGridViewModel> aligmentNode = CreateAligmentNode(context, alignment, false);
          if (!aligmentNode.Value.HasNoStationEquations)
          {
            hasNoStationEquations = false;
          }

          AlignmentNode.Children.Add(aligmentNode);
        }
      }

      // Set once after the loop, so the value reflects all top-level alignments. For example,
      // three alignments where only the second has equations give false.
      alignmentsRootValueViewModel.HasNoStationEquations = hasNoStationEquations;

      //Creates road nodes.
      using (IEnumerator<Road> enumerator = context.QueryCache.Roads.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          Road road = enumerator.Current;
          // Each road node carries its own alignments, cross-section assignments, road elements
          // and surfaces. See CreateRoadNode.
          RoadNode.Children.Add(CreateRoadNode(context, road));
        }
      }

      //Creates template nodes.
      using (IEnumerator<CrossSectionTemplate> enumerator = context.QueryCache.CrossSectionTemplates.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          CrossSectionTemplate template = enumerator.Current;
          CrossSectionTemplateNode.Children.Add(CreateCrossSectionTemplateNode(context, template));
        }
      }

      //Creates measured stakeout nodes.
      this.CreateStakeoutApplications(context, cancellationToken);

      // The cast to IEnumerable<NodeViewModel> selects the typed enumerator, so each child here is
      // one of the eight survey categories.
      using (IEnumerator<NodeViewModel> enumerator = ((IEnumerable<NodeViewModel>)this.RoadSurveyNode.Children).GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          NodeViewModel node0 = enumerator.Current;
          // Refreshing happens before the HasItems checks at the end of this method, so those
          // checks see the refreshed categories.
          node0.Refresh();
        }
      }

      // Same refresh for the seven stakeout categories.
      using (IEnumerator<NodeViewModel> enumerator = ((IEnumerable<NodeViewModel>)this.StakeoutNode.Children).GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          NodeViewModel node0 = enumerator.Current;
          node0.Refresh();
        }
      }

      //Resolve visibility state text of survey node
      this.RoadSurveyNode.OverrideHasItems = this.RoadSurveyNode.Children.Any(c => c.HasItems);

      //Resolve visibility state text of stakeout node
      this.StakeoutNode.OverrideHasItems = this.StakeoutNode.Children.Any(c => c.HasItems);
    }

    /// <summary>
    /// Handles the OnFinishTreeMerge event.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <param name="eventArgs">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    /// <param name="secondBuilder">Second infrastructure builder</param>
    protected override void OnFinishTreeMerge(DomainItemViewModelContext context, CancellationToken cancellationToken, EventArgs eventArgs, TreeBuilderBase secondBuilder)
    {
      // The base merge runs first, so the flags below are computed from the merged children.
      base.OnFinishTreeMerge(context, cancellationToken, eventArgs, secondBuilder);

      // Direct cast: passing a builder of another type throws InvalidCastException.
      InfrastructureTreeBuilder builder = (InfrastructureTreeBuilder)secondBuilder;
      // The flag is taken from the second builder as is, not combined with this builder's value.
      this.alignmentsRootValueViewModel.HasNoStationEquations = builder.alignmentsRootValueViewModel.HasNoStationEquations;

      //Resolve visibility state text of survey node
      this.RoadSurveyNode.OverrideHasItems = this.RoadSurveyNode.Children.Any(c => c.HasItems);

      //Resolve visibility state text of stakeout node
      this.StakeoutNode.OverrideHasItems = this.StakeoutNode.Children.Any(c => c.HasItems);
    }

    /// <summary>
    /// Creates the aligment node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="alignment">The alignment.</param>
    /// <param name="isCenterline">if set to <c>true</c> [is centerline].</param>
    /// <returns>The alignment node view model.</returns>
    private static NodeViewModel<AlignmentGridViewModel> CreateAligmentNode(object context, object alignment,
                                                                            bool isCenterline)
    {
      // context and alignment arrive as object and are cast here. alignment must be an Alignment,
      // since the helpers below cast to that class as well as to IAlignment.
      NodeViewModel<AlignmentGridViewModel> node = new NodeViewModel<AlignmentGridViewModel>(new AlignmentGridViewModel((DomainItemViewModelContext)context, (IAlignment)alignment, isCenterline), AlignmentImageKey);

      // Children are added in the order horizontal, vertical, station equations. Each helper
      // returns null when the alignment lacks that part, and then no child is added for it.
      node.Children.AddIfNotNull(CreateHorizontalAlignmentComponentNode(context, alignment));
      node.Children.AddIfNotNull(CreateVerticalAlignmentComponentNode(context, alignment));
      node.Children.AddIfNotNull(CreateStationEquationsAligmentComponentNode(context, alignment));
      return node;
    }

    /// <summary>
    /// Creates the cross section template node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="crossSection">The cross section.</param>
    /// <returns>The cross section node view model.</returns>
    private static NodeViewModel<CrossSectionTemplateGridViewModel> CreateCrossSectionTemplateNode(object context,
                                                                                                   object crossSection)
    {
      // Templates get no children and no explicit image key, unlike alignments and roads.
      return new NodeViewModel<CrossSectionTemplateGridViewModel>(
        new CrossSectionTemplateGridViewModel((DomainItemViewModelContext)context, (CrossSectionTemplate)crossSection));
    }

    /// <summary>
    /// Creates the horizontal alignment node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="alignment">The alignment.</param>
    /// <returns>The alignment component node view model.</returns>
    private static NodeViewModel<AlignmentComponentGridViewModel> CreateHorizontalAlignmentComponentNode(object context,
                                                                                                          object alignment)
    {
      // No horizontal component means no node. CreateAligmentNode then adds nothing for it.
      if (((Alignment)alignment).Horizontal == null)
      {
        return null;
      }

      // The id is the alignment id followed by "HorizontalAlignment", which keeps it distinct from
      // the vertical and station-equation nodes of the same alignment.
      NodeViewModel<AlignmentComponentGridViewModel> node = new NodeViewModel<AlignmentComponentGridViewModel>(
        string.Concat(((Alignment)alignment).Id, "HorizontalAlignment"),
        new AlignmentComponentGridViewModel((DomainItemViewModelContext)context, (IAlignment)alignment, ((Alignment)alignment).Horizontal),
        HorizontalAlignmentImageKey);

      double previousDeltaStartDistanceAlong = 0d;
      double startDistanceAlong = ((Alignment)alignment).StartDistanceAlong;
      for (int i = 0; i < ((Alignment)alignment).Horizontal.Segments.Count; i++)
      {
        // Segments are cast to the concrete HorizontalAlignmentSegment, so every entry in Segments
        // must be of that type.
        HorizontalAlignmentSegment segment = (HorizontalAlignmentSegment)((Alignment)alignment).Horizontal.Segments[i];
        // The display name is the translated segment kind and the image key comes from the segment
        // itself. Both are reused for the start row and the segment row.
        string name = EnumTranslationProvider.GetTranslation(HorizontalAlignmentSegmentBuilder.GetSegmentKind(segment));
        string imageKey = EntityRepresentationProvider.GetImageKeyForHorizontalAlignmentSegment(segment);

        // The first segment also produces an extra Start row before its own row. Three segments
        // therefore give four children: Start, then rows 0, 1 and 2. With no segments the node has
        // no children.
        if (i == 0)
        {
          node.Children.Add(
            new NodeViewModel<HorizontalAlignmentSegmentGridViewModel>(
              new HorizontalAlignmentSegmentGridViewModel(
                (DomainItemViewModelContext)context,
                (IAlignment)alignment,
                segment,
                name,
                string.Empty,
                imageKey,
                i,
                HorizontalAlignmentSegmentKind.Start /* the built row computes its own distance along (097) */)));
        }

        if (!MathPrecision.AlmostEqual(previousDeltaStartDistanceAlong, segment.DeltaStartDistanceAlong))
        {
          startDistanceAlong = ((Alignment)alignment).StartDistanceAlong + segment.DeltaStartDistanceAlong;
          previousDeltaStartDistanceAlong = segment.DeltaStartDistanceAlong;
        }

        // The regular row uses the default HorizontalAlignmentSegmentKind, while the extra first
        // row uses Start.
        HorizontalAlignmentSegmentGridViewModel segmentViewModel = new HorizontalAlignmentSegmentGridViewModel(
          (DomainItemViewModelContext)context,
          (IAlignment)alignment,
          segment,
          name,
          string.Empty,
          imageKey,
          i,
          default(HorizontalAlignmentSegmentKind) /* the built row computes its own distance along (097) */);
        startDistanceAlong += segmentViewModel.Length;
        node.Children.Add(new NodeViewModel<HorizontalAlignmentSegmentGridViewModel>(segmentViewModel));
      }

      return node;
    }

    /// <summary>
    /// Creates the road element node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="road">The road.</param>
    /// <param name="roadElement">The roadElement.</param>
    /// <param name="index">The index.</param>
    /// <returns>The road element node view model.</returns>
    private static NodeViewModel<RoadElementGridViewModel> CreateRoadElementNode(object context, object road,
                                                                                 object roadElement, int index)
    {
      // The id joins the road id, "RoadElement" and the index. For a road with id R and index 2
      // this gives "R" + "RoadElement" + "2", unique per element within one road.
      NodeViewModel<RoadElementGridViewModel> node = new NodeViewModel<RoadElementGridViewModel>(((Road)road).Id + "RoadElement" + index,
                                                                                                 new RoadElementGridViewModel(
                                                                                                   (DomainItemViewModelContext)
                                                                                                   context, (IRoad)road,
                                                                                                   (IRoadElement)roadElement, index),
                                                                                                 RoadElementImageKey);
      // roadElement is the same object as RoadElements[index] when called from CreateRoadNode. The
      // loop bound and the indexed lookup below therefore refer to one component list.
      for (int j = 0; j < ((IRoadElement)roadElement).Components.Count; j++)
      {
        IRoadElementComponent roadElementComponent = ((Road)road).RoadElements[index].Components[j];
        IFeature roadElementComponentFeature = roadElementComponent.Feature;
        // Component rows get both the element index and the component index j. No explicit id or
        // image key is given here.
        node.Children.Add(new NodeViewModel<RoadElementComponentGridViewModel>(new RoadElementComponentGridViewModel((DomainItemViewModelContext)context, (IRoad)road, (IRoadElement)roadElement, roadElementComponent, roadElementComponentFeature, index, j)));
      }

      return node;
    }

    /// <summary>
    /// Creates the road node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="road">The road.</param>
    /// <returns>The road node view model.</returns>
    private static NodeViewModel<RoadGridViewModel> CreateRoadNode(object context, object road)
    {
      // Surfaces are resolved once through the document context's resolver. The same list feeds
      // the road grid model and the surface children at the end.
      List<ISurface> surfaces = ((IRoad)road).Surfaces(((DomainItemViewModelContext)context).DocumentContext.Resolver);
      NodeViewModel<RoadGridViewModel> node = new NodeViewModel<RoadGridViewModel>(new RoadGridViewModel((DomainItemViewModelContext)context, (Road)road, surfaces), RoadImageKey);

      // Alignments under a road are built by the same helper as top-level ones, with the
      // centerline flag taken from the road.
      foreach (IAlignment alignment in ((IRoad)road).Alignments())
      {
        NodeViewModel<AlignmentGridViewModel> alignmentNode = CreateAligmentNode(context, (Alignment)alignment, ((IRoad)road).IsCenterline(alignment));
        // Sorting groups order the road's children: alignments 0, road elements 2, surfaces 3.
        alignmentNode.Value.SortingGroup = 0;
        node.Children.Add(alignmentNode);
      }

      // The cross-section assignments node is only added when the road has at least one cross
      // section, so a road without any shows no empty folder.
      if (((Road)road).CrossSections.Count > 0)
      {
        NodeViewModel<CrossSectionAsignmentsGridViewModel> node2 = new NodeViewModel<CrossSectionAsignmentsGridViewModel>(
          string.Concat(((Road)road).Id, "CrossSectionAsignment"),
          new CrossSectionAsignmentsGridViewModel((IRoad)road, Resources.CrossSectionAssignments, "Borderless Error Blue", 1),
          CrossSectionAssignmentsImageKey);

        for (int j = 0; j < ((Road)road).CrossSections.Count; j++)
        {
          // Each assignment row receives its index j within the road's CrossSections list.
          node2.Children.Add(new NodeViewModel<CrossSectionGridViewModel>(new CrossSectionGridViewModel((DomainItemViewModelContext)context, (IRoad)road, ((Road)road).CrossSections[j], j)));
        }

        node.Children.Add(node2);
      }

      // Road elements follow the cross-section node in insertion order, with sorting group 2.
      for (int i = 0; i < ((Road)road).RoadElements.Count; i++)
      {
        NodeViewModel<RoadElementGridViewModel> roadElementNode = CreateRoadElementNode(context, road, ((Road)road).RoadElements[i], i);
        roadElementNode.Value.SortingGroup = 2;
        node.Children.Add(roadElementNode);
      }

      // foreach with an explicit Surface type casts each ISurface, so every resolved surface must
      // be a Surface.
      foreach (Surface surface in surfaces)
      {
        // Surfaces are shown as plain DomainItemViewModel rows wrapped in a BaseViewModel node,
        // not as a dedicated grid model.
        DomainItemViewModel tempNode = new DomainItemViewModel((DomainItemViewModelContext)context, (IDomainObject)surface);
        tempNode.SortingGroup = 3; // set node to 4. group                
        node.Children.Add(new NodeViewModel<BaseViewModel>(tempNode));
      }

      return node;
    }

    /// <summary>
    /// Creates the station equation aligment component node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="alignment">The alignment.</param>
    /// <returns>The alignment component node view model.</returns>
    private static NodeViewModel<AlignmentComponentGridViewModel> CreateStationEquationsAligmentComponentNode(object context, object alignment)
    {
      Alignment cAlignment = (Alignment)alignment;

      // A null or empty list yields no node, so alignments without station equations show no empty
      // folder.
      if (cAlignment.StationEquations == null || cAlignment.StationEquations.Count == 0)
      {
        return null;
      }

      // This grid model is built from the context alone, without the alignment, unlike the
      // horizontal and vertical component nodes.
      NodeViewModel<AlignmentComponentGridViewModel> node = new NodeViewModel<AlignmentComponentGridViewModel>(
        string.Concat(((Alignment)alignment).Id, "StationEquation"),
        new AlignmentComponentGridViewModel((DomainItemViewModelContext)context), "Borderless RelocatedChainage");

      for (int i = 0; i < cAlignment.StationEquations.Count; i++)
      {
        // Child ids append the index to the parent id. For an alignment with id A1, the parent is
        // "A1StationEquation" and the children are "A1StationEquation0", "A1StationEquation1" and
        // so on.
        node.Children.Add(
          new NodeViewModel<StationEquationsGridViewModel>(
            string.Concat(((Alignment)alignment).Id, "StationEquation" + i),
            new StationEquationsGridViewModel((DomainItemViewModelContext)context, (IAlignment)alignment, cAlignment.StationEquations[i], i)));
      }

      return node;
    }

    /// <summary>
    /// Creates the vertical alignment node.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="alignment">The alignment.</param>
    /// <returns>NodeViewModel{AlignmentComponentGridViewModel}.</returns>
    private static NodeViewModel<AlignmentComponentGridViewModel> CreateVerticalAlignmentComponentNode(object context,
                                                                                                        object alignment)
    {
      // No vertical component means no node, mirroring the horizontal case.
      if (((Alignment)alignment).Vertical == null)
      {
        return null;
      }

      NodeViewModel<AlignmentComponentGridViewModel> node = new NodeViewModel<AlignmentComponentGridViewModel>(
        string.Concat(((Alignment)alignment).Id, "VerticalAlignment"),
        new AlignmentComponentGridViewModel((DomainItemViewModelContext)context, (IAlignment)alignment, ((Alignment)alignment).Vertical),
        VerticalAlignmentImageKey);

      // As on the horizontal side, segment 0 adds an extra Start row, so N segments give N + 1
      // children.
      for (int i = 0; i < ((Alignment)alignment).Vertical.Segments.Count; i++)
      {
        IVerticalAlignmentSegment segment = ((Alignment)alignment).Vertical.Segments[i];
        string name = EnumTranslationProvider.GetTranslation(VerticalAlignmentSegmentBuilder.GetSegmentKind(segment));
        string imageKey = EntityRepresentationProvider.GetImageKeyForVerticalAlignmentSegment(segment);

        if (i == 0)
        {
          // The start row's label comes from the project's infrastructure settings only when the
          // document context is a ProjectDocumentContext.
          ProjectDocumentContext projectDocumentContext = ((DomainItemViewModelContext)context).DocumentContext as ProjectDocumentContext;
          // If the context is not a project context, or the settings return null, the ?? falls
          // back to the translated segment kind name.
          string firstPointName = projectDocumentContext?.InfrastructureSettings.Current
                                    .GetVerticalPointOfInterestAbbreviation(PointOfInterest.POB)
                                  ?? name;

          node.Children.Add(
            new NodeViewModel<VerticalAlignmentSegmentGridViewModel>(
              new VerticalAlignmentSegmentGridViewModel(
                (DomainItemViewModelContext)context,
                (IAlignment)alignment,
                segment,
                firstPointName,
                string.Empty,
                imageKey,
                i,VerticalAlignmentSegmentKind.Start)));
        }

        // The regular row uses the translated kind name and the default
        // VerticalAlignmentSegmentKind. Only the extra first row uses the point-of-interest label
        // and Start.
        node.Children.Add(
          new NodeViewModel<VerticalAlignmentSegmentGridViewModel>(
            new VerticalAlignmentSegmentGridViewModel(
              (DomainItemViewModelContext)context,
              (IAlignment)alignment,
              segment,
              name,
              string.Empty,
              imageKey,
              i,
              default(VerticalAlignmentSegmentKind))));
      }

      return node;
    }
  }
}
