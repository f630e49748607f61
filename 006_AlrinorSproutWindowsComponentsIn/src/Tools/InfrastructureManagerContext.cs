/*
 * Holds the state of one infrastructure editing session for a project document. On construction
 * and on Reset, Initialize takes the first object reference from InfrastructureParameters for the
 * parameters' kind and looks up its root entity in the document's query cache. It keeps the cached
 * entity as OldEntity and a writable clone as NewEntity, plus the leaf domain object the reference
 * designates in each. The Get and GetOrCreate methods read and, for alignments, extend the clone,
 * which the shared view-model context, mediator and producer work alongside. The entities are also
 * copied to the InfrastructureToolGovernor singleton, and the events tell listeners about
 * position, station-equation and reload changes.
 */
using System;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Properties;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools
{
	public sealed class InfrastructureManagerContext
	{
		/// <summary>
		/// Raised by the PositionOnBar setter only when the new value differs from the stored one
		/// beyond MathPrecision's tolerance.
		/// </summary>
		public event EventHandler PositionOnBarChanged;

		/// <summary>
		/// Raised only through RaiseStationEquationsChanged; no member of this class changes
		/// station equations itself.
		/// </summary>
		public event EventHandler StationEquationsChanged;

		/// <summary>
		/// Raised through RaiseUpdatedEvent, including at the end of Reset once the entities have
		/// been reloaded.
		/// </summary>
		public event EventHandler Updated;

		/// <summary>
		/// Null when no IGraphicsControlFactory export is registered, because the constructor takes
		/// the first export or nothing.
		/// </summary>
		public IGraphicsControlFactory GraphicsControlFactory
		{
			get
			{
				return this.graphicsControlFactory;
			}
		}

		/// <summary>
		/// Calls TryCheckOut on every read, so each access asks the license manager again instead
		/// of reusing an earlier answer.
		/// </summary>
		public bool IsLicenseAvailable
		{
			get
			{
				return LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Infrastructure);
			}
		}

		public double PositionOnBar
		{
			get
			{
				return this.positionOnBar;
			}
			set
			{
				// A value within MathPrecision's tolerance of the current one is dropped entirely,
				// so neither the field changes nor the event fires for it.
				if (!MathPrecision.AlmostEqual(this.positionOnBar, value))
				{
					this.positionOnBar = value;
					// The handler is copied to a local first, so a listener unsubscribing between
					// the null check and the call cannot make the invocation hit null.
					EventHandler positionOnBarChanged = this.PositionOnBarChanged;
					if (positionOnBarChanged != null)
					{
						positionOnBarChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		internal ValidatingDomainItemViewModelContext DomainItemViewModelContext
		{
			get
			{
				return this.domainItemViewModelContext;
			}
		}

		internal IEventAggregator EventAggregator
		{
			get
			{
				return this.eventAggregator;
			}
		}

		internal InfrastructureDataMediator InfrastructureDataMediator
		{
			get
			{
				return this.infrastructureDataMediator;
			}
		}

		internal InfrastructureDataProducer InfrastructureDataProducer
		{
			get
			{
				return this.infrastructureDataProducer;
			}
		}

		internal InfrastructureParameters InfrastructureParameters
		{
			get
			{
				return this.infrastructureParameters;
			}
		}

		internal IInfrastructureSettings InfrastructureSettings
		{
			get
			{
				InfrastructureSettings current;
				// When the perspective has no current infrastructure settings, the shared
				// read-only default is returned instead, so callers get a settings object and not
				// null.
				if ((current = this.Perspective.InfrastructureSettings.Current) == null)
				{
					current = InfrastructureManagerContext.DefaultInfrastructureSettings;
				}
				return current;
			}
		}

		internal IEntity NewEntity
		{
			get
			{
				return this.newEntity;
			}
			private set
			{
				this.newEntity = value;
			}
		}

		internal IEntity OldEntity
		{
			get
			{
				return this.oldEntity;
			}
			private set
			{
				this.oldEntity = value;
			}
		}

		internal OrdinateProvider OrdinateProvider
		{
			get
			{
				// Delegates to the perspective, so it needs the document's perspective to be a
				// ProjectPerspective.
				return this.Perspective.OrdinateProvider;
			}
		}

		internal InfrastructureParametersKind ParametersKind
		{
			get
			{
				return this.parametersKind;
			}
			private set
			{
				this.parametersKind = value;
			}
		}

		internal ProjectPerspective Perspective
		{
			get
			{
				// The as cast yields null when the document's perspective is of another type;
				// Initialize checks for null before loading anything.
				return this.ProjectDocumentContext.Perspective as Alrinor.Sprout.Workspace.Project.ProjectPerspective;
			}
		}

		internal ProjectDocumentContext ProjectDocumentContext
		{
			get
			{
				return this.projectDocumentContext;
			}
		}

		internal IUnitSettings UnitSettings
		{
			get
			{
				// Same fallback as InfrastructureSettings: missing unit settings are replaced by
				// the shared read-only default.
				object obj = this.Perspective.ProjectSettings.Current.UnitSettings;
				if (obj == null)
				{
					obj = InfrastructureManagerContext.DefaultUnitSettings;
				}
				return (IUnitSettings)obj;
			}
		}

		internal ValidationContext ValidationContext
		{
			get
			{
				ValidatingDomainItemViewModelContext domainItemViewModelContext = this.DomainItemViewModelContext;
				if (domainItemViewModelContext == null)
				{
					return null;
				}
				return domainItemViewModelContext.ValidationContext;
			}
		}

		static InfrastructureManagerContext()
		{
			// The defaults are built once per type and wrapped with AsReadOnly, since the same
			// instances are handed to every context that falls back to them.
			InfrastructureManagerContext.DefaultInfrastructureSettings = new InfrastructureSettings().AsReadOnly<InfrastructureSettings>();
			InfrastructureManagerContext.DefaultUnitSettings = new UnitSettings().AsReadOnly<UnitSettings>();
		}

		/// <summary>
		/// Loads the entity that the parameters name, with its own validating view-model context, mediator and producer.
		/// </summary>
		internal InfrastructureManagerContext(ProjectDocumentContext projectDocumentContext, InfrastructureParameters infrastructureParameters)
		{
			this.projectDocumentContext = projectDocumentContext ?? throw new ArgumentNullException(nameof(projectDocumentContext));
			this.infrastructureParameters = infrastructureParameters ?? throw new ArgumentNullException(nameof(infrastructureParameters));
			// The graphics factory is optional and left null when no export exists, while the
			// event aggregator export is read through Value directly.
			this.graphicsControlFactory = Core.Modularity.ServiceProvider.Current.GetExports<IGraphicsControlFactory>().FirstOrDefault()?.Value;
			this.eventAggregator = Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;
			// Each context gets its own ValidationContext; Reset later disables it and clears its
			// rules.
			this.domainItemViewModelContext = new ValidatingDomainItemViewModelContext(projectDocumentContext, new ValidationContext());
			this.infrastructureDataMediator = new InfrastructureDataMediator();
			// The producer is given the same view-model context and mediator held here, so work
			// done through either property acts on this one set of objects.
			this.infrastructureDataProducer = new InfrastructureDataProducer(this.domainItemViewModelContext, this.infrastructureDataMediator);
			// Runs last because it reads the parameters and document context assigned above.
			this.Initialize();
		}

		/// <summary>
		/// For the Road kind, finds the road's centerline and returns the first cross section
		/// located along it, matching by identity; the old cross section is the one in OldEntity
		/// with identical metadata. For CrossSection and CrossSectionElement kinds it returns the
		/// leaf objects Initialize resolved. Any other kind returns null, with both out values
		/// null.
		/// </summary>
		internal ICrossSection GetCrossSection(out IRoad road, out ICrossSection oldCrossSection)
		{
			road = null;
			oldCrossSection = null;
			InfrastructureParametersKind parametersKind = this.ParametersKind;
			if (parametersKind == InfrastructureParametersKind.Road)
			{
				road = this.NewEntity as IRoad;
				if (road == null)
				{
					return null;
				}
				IAlignment alignment;
				IRoad alignmentRoad;
				int indexAlignment;
				bool isCreated;
				// This call can add a new centerline alignment to the cloned road, so reading a
				// cross section may change NewEntity.
				this.GetOrCreateHorizontalAlignment(out alignment, out alignmentRoad, out indexAlignment, out isCreated);
				// The horizontal lookup reads the same NewEntity, so it must hand back this same
				// road instance; any other road ends the call with an exception.
				if (road != alignmentRoad)
				{
					throw new InvalidOperationException();
				}
				if (alignment == null)
				{
					return null;
				}
				ICrossSection crossSection = road.CrossSections.FirstOrDefault((ICrossSection cs) => IdentityComparer.Instance.Equals(cs.LocatedAlong, alignment));
				if (crossSection != null)
				{
					IRoad oldRoad = this.OldEntity as IRoad;
					if (oldRoad != null)
					{
						// The old road is a different object graph from the clone, so the match
						// uses IsIdentical on metadata instead of reference equality.
						oldCrossSection = oldRoad.CrossSections.FirstOrDefault((ICrossSection cs) => ((IMetadataProvider)cs).IsIdentical((IMetadataProvider)crossSection));
					}
				}
				return crossSection;
			}
			if (parametersKind == InfrastructureParametersKind.CrossSection || parametersKind == InfrastructureParametersKind.CrossSectionElement)
			{
				road = this.NewEntity as IRoad;
				oldCrossSection = this.oldDomainObject as ICrossSection;
				return this.newDomainObject as ICrossSection;
			}
			return null;
		}

		/// <summary>
		/// Only the CrossSectionTemplate kind yields a template; the new and old values are the
		/// leaf objects Initialize resolved in the clone and the original.
		/// </summary>
		internal ICrossSectionTemplate GetCrossSectionTemplate(out ICrossSectionTemplate oldCrossSectionTemplate)
		{
			oldCrossSectionTemplate = null;
			if (this.ParametersKind == InfrastructureParametersKind.CrossSectionTemplate)
			{
				oldCrossSectionTemplate = this.oldDomainObject as ICrossSectionTemplate;
				return this.newDomainObject as ICrossSectionTemplate;
			}
			return null;
		}

		/// <summary>
		/// Checks road, then template, then alignment, and returns the first name found; an
		/// alignment reports its FeatureId, and an empty or other entity gives an empty string.
		/// </summary>
		internal string GetEntityName()
		{
			IRoad road = this.NewEntity as IRoad;
			if (road != null)
			{
				return road.Name;
			}
			ICrossSectionTemplate crossSectionTemplate = this.NewEntity as ICrossSectionTemplate;
			if (crossSectionTemplate != null)
			{
				return crossSectionTemplate.Name;
			}
			IAlignment alignment = this.NewEntity as IAlignment;
			if (alignment != null)
			{
				return alignment.FeatureId;
			}
			return string.Empty;
		}

		/// <summary>
		/// Finds the alignment that fits the parameters' kind, creates a centerline for a road that
		/// has none, and returns its horizontal alignment, deriving one from the 3D shape when it
		/// is missing. isCreated is true when either the centerline or the horizontal alignment was
		/// created here. indexAlignment is the alignment's position in road.Alignments, or -1.
		/// </summary>
		internal IHorizontalAlignment GetOrCreateHorizontalAlignment(out IAlignment alignment, out IRoad road, out int indexAlignment, out bool isCreated)
		{
			road = null;
			indexAlignment = -1;
			alignment = null;
			isCreated = false;
			// Marks a road without a centerline; only the Road kind can set it, so only that kind
			// creates a new alignment.
			bool flag = false;
			switch (this.ParametersKind)
			{
				case InfrastructureParametersKind.Road:
					road = (this.NewEntity as IRoad);
					if (road != null)
					{
						alignment = road.Centerline;
						// Index by reference in road.Alignments; -1 when the centerline is not in
						// that list.
						indexAlignment = InfrastructureManagerContext.GetAlignmentIndex(alignment, road);
					}
					flag = (alignment == null);
					break;
				case InfrastructureParametersKind.Alignment:
				case InfrastructureParametersKind.HorizontalAlignment:
				case InfrastructureParametersKind.VerticalAlignment:
				case InfrastructureParametersKind.StationEquation:
					alignment = (this.NewEntity as IAlignment);
					break;
				case InfrastructureParametersKind.CrossSection:
				case InfrastructureParametersKind.CrossSectionElement:
				{
					ICrossSection crossSection = this.newDomainObject as ICrossSection;
					if (crossSection != null)
					{
						alignment = crossSection.LocatedAlong;
						road = (this.NewEntity as IRoad);
						// road comes from an as cast and may be null, in which case
						// GetAlignmentIndex returns -1.
						indexAlignment = InfrastructureManagerContext.GetAlignmentIndex(alignment, road);
					}
					break;
				}
			}
			// The new alignment is named after the road, marked as user entered, and shares one
			// timestamp with its horizontal part.
			if (flag && road != null)
			{
				isCreated = true;
				DateTime now = DateTime.Now;
				Alignment alignment2 = new Alignment();
				alignment2.FeatureId = road.Name;
				alignment2.Horizontal = new HorizontalAlignment
				{
					Name = Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_HorizontalAlignment,
					DateTime = now
				};
				alignment2.DataSource = DataSource.UserEntered;
				alignment2.DateTime = now;
				road.Centerline = alignment2;
				alignment = alignment2;
				// Taken before the Add, so the count equals the new item's index; a road with two
				// alignments gives index 2.
				indexAlignment = road.Alignments.Count;
				road.Alignments.Add(alignment);
				// Only road elements with no LocatedBy are attached to the new centerline;
				// elements already located keep their alignment.
				foreach (IRoadElement roadElement in road.RoadElements.Where((IRoadElement re) => re.LocatedBy == null))
				{
					roadElement.LocatedBy = alignment;
				}
			}
			// An existing horizontal alignment is returned as is, and isCreated keeps whatever the
			// centerline step set.
			IHorizontalAlignment horizontalAlignment = (alignment != null) ? alignment.Horizontal : null;
			if (horizontalAlignment != null)
			{
				return horizontalAlignment;
			}
			ICurve shape = (alignment != null && alignment.Alignment3D != null) ? alignment.Alignment3D.Shape : null;
			if (shape == null)
			{
				return null;
			}
			// When the alignment exists but lacks a horizontal part, one is built from its 3D
			// shape and stored on the alignment; a null result leaves the alignment unchanged.
			horizontalAlignment = InfrastructureBuilder.CreateHorizontalAlignment(alignment.Alignment3D.Shape);
			if (horizontalAlignment == null)
			{
				return null;
			}
			horizontalAlignment.Name = Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_HorizontalAlignment;
			alignment.Horizontal = horizontalAlignment;
			isCreated = true;
			return horizontalAlignment;
		}

		/// <summary>
		/// Road and cross-section kinds find the alignment through GetOrCreateHorizontalAlignment,
		/// which for the Road kind may create a centerline first. Alignment kinds use NewEntity
		/// directly. The vertical alignment is returned as found, built from the 3D shape, or
		/// created empty.
		/// </summary>
		internal IVerticalAlignment GetOrCreateVerticalAlignment(out IAlignment alignment, out IRoad road, out int indexAlignment, out bool isCreated)
		{
			road = null;
			indexAlignment = -1;
			alignment = null;
			isCreated = false;
			switch (this.ParametersKind)
			{
				case InfrastructureParametersKind.Road:
				case InfrastructureParametersKind.CrossSection:
				case InfrastructureParametersKind.CrossSectionElement:
					road = (this.NewEntity as IRoad);
					if (road != null)
					{
						bool flag;
						// The horizontal step's isCreated is discarded, so isCreated here covers
						// only the vertical alignment, even when this call also created a
						// centerline.
						this.GetOrCreateHorizontalAlignment(out alignment, out road, out indexAlignment, out flag);
					}
					break;
				case InfrastructureParametersKind.Alignment:
				case InfrastructureParametersKind.HorizontalAlignment:
				case InfrastructureParametersKind.VerticalAlignment:
				case InfrastructureParametersKind.StationEquation:
					alignment = (this.NewEntity as IAlignment);
					break;
			}
			IVerticalAlignment verticalAlignment = (alignment != null) ? alignment.Vertical : null;
			if (verticalAlignment != null)
			{
				return verticalAlignment;
			}
			ICurve shape = (alignment != null && alignment.Alignment3D != null) ? alignment.Alignment3D.Shape : null;
			if (shape != null)
			{
				double startDistanceAlong = alignment.StartDistanceAlong;
				IAlignment3D alignment3D = alignment.Alignment3D;
				// The profile is built from the 3D shape, starting at the alignment's
				// StartDistanceAlong.
				verticalAlignment = InfrastructureBuilder.CreateVerticalAlignment(startDistanceAlong, (alignment3D != null) ? alignment3D.Shape : null);
				if (verticalAlignment != null)
				{
					verticalAlignment.Name = Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_VerticalAlignment;
					// The derived profile is linked to the alignment's current horizontal part and
					// stored both on the alignment and on its 3D alignment.
					verticalAlignment.MeasuredAlong = alignment.Horizontal;
					alignment.Vertical = verticalAlignment;
					alignment.Alignment3D.Vertical = verticalAlignment;
					isCreated = true;
					return verticalAlignment;
				}
			}
			// An empty profile has to be measured along a horizontal alignment, so without one
			// nothing is created and null is returned.
			if (alignment == null || alignment.Horizontal == null)
			{
				return null;
			}
			verticalAlignment = new VerticalAlignment
			{
				Name = Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_VerticalAlignment,
				MeasuredAlong = alignment.Horizontal,
				DateTime = DateTime.Now
			};
			alignment.Vertical = verticalAlignment;
			if (alignment.Alignment3D == null)
			{
				// A 3D alignment is created on demand so the new vertical alignment can be
				// attached to it as well as to the alignment.
				alignment.Alignment3D = new Alignment3D();
			}
			alignment.Alignment3D.Vertical = verticalAlignment;
			isCreated = true;
			return verticalAlignment;
		}

		/// <summary>
		/// Works only when NewEntity is the concrete Road class; returns the first surface the
		/// perspective's resolver finds for it, or null.
		/// </summary>
		internal ISurface GetTargetSurface()
		{
			Road road = this.NewEntity as Road;
			if (road == null)
			{
				return null;
			}
			return road.Surfaces(this.Perspective.Resolver).FirstOrDefault<ISurface>();
		}

		internal void RaiseStationEquationsChanged()
		{
			EventHandler stationEquationsChanged = this.StationEquationsChanged;
			if (stationEquationsChanged != null)
			{
				stationEquationsChanged(this, EventArgs.Empty);
			}
		}

		internal void RaiseUpdatedEvent()
		{
			EventHandler updated = this.Updated;
			if (updated == null)
			{
				return;
			}
			updated(this, EventArgs.Empty);
		}

		/// <summary>
		/// Resets the mediator, disables validation and clears its rules before Initialize reloads
		/// the entities from the cache, then raises Updated. A fresh clone replaces NewEntity, so
		/// edits made to the old clone are no longer reachable from this context.
		/// </summary>
		internal void Reset()
		{
			this.InfrastructureDataMediator.Reset();
			this.ValidationContext.DisableValidation();
			this.ValidationContext.ValidationRules.Clear();
			this.Initialize();
			this.RaiseUpdatedEvent();
		}

		/// <summary>
		/// Compares by reference, not Equals, and returns -1 when either argument is null or the
		/// alignment is not in the road's list; a non-null road must be an IRoad for the cast to
		/// succeed.
		/// </summary>
		private static int GetAlignmentIndex(object alignment, object road)
		{
			if (alignment == null || road == null)
			{
				return -1;
			}
			int i = 0;
			while (i < ((IRoad)road).Alignments.Count)
			{
				if ((object)((IRoad)road).Alignments[i] == alignment)
				{
					return i;
				}
				i++;
			}
			return -1;
		}

		/// <summary>
		/// Clears both entities and both leaf objects first, so a kind without a case, a missing
		/// reference or a cache miss leaves them all null. Only the first provider of each list is
		/// used.
		/// </summary>
		private void Initialize()
		{
			this.OldEntity = null;
			this.NewEntity = null;
			this.oldDomainObject = null;
			this.newDomainObject = null;
			this.ParametersKind = this.InfrastructureParameters.Kind;
			// A missing or disposed perspective skips loading, so the entities stay null.
			if (this.Perspective != null && !this.Perspective.IsDisposed)
			{
				switch (this.ParametersKind)
				{
					case InfrastructureParametersKind.Road:
					{
						ObjectProvider<IRoad> objectProvider = this.InfrastructureParameters.Roads.FirstOrDefault<ObjectProvider<IRoad>>();
						IObjectReference objectReference;
						if (objectProvider == null)
						{
							objectReference = null;
						}
						else
						{
							objectReference = objectProvider.GetObjectReference();
						}
						this.Initialize<Road>(objectReference, this.ProjectDocumentContext.QueryCache.Roads);
						break;
					}
					case InfrastructureParametersKind.Alignment:
						this.Initialize<Alignment>(this.InfrastructureParameters.Alignments.FirstOrDefault<ObjectProvider<IAlignment>>()?.GetObjectReference(), this.ProjectDocumentContext.QueryCache.Alignments);
						break;
					case InfrastructureParametersKind.CrossSectionTemplate:
					{
						ObjectProvider<ICrossSectionTemplate> objectProvider2 = this.InfrastructureParameters.CrossSectionTemplates.FirstOrDefault<ObjectProvider<ICrossSectionTemplate>>();
						IObjectReference objectReference2;
						if (objectProvider2 == null)
						{
							objectReference2 = null;
						}
						else
						{
							objectReference2 = objectProvider2.GetObjectReference();
						}
						this.Initialize<CrossSectionTemplate>(objectReference2, this.ProjectDocumentContext.QueryCache.CrossSectionTemplates);
						break;
					}
					case InfrastructureParametersKind.HorizontalAlignment:
					{
						ObjectProvider<IHorizontalAlignment> objectProvider3 = this.InfrastructureParameters.HorizontalAlignments.FirstOrDefault<ObjectProvider<IHorizontalAlignment>>();
						IObjectReference objectReference3;
						if (objectProvider3 == null)
						{
							objectReference3 = null;
						}
						else
						{
							objectReference3 = objectProvider3.GetObjectReference();
						}
						// When no horizontal alignment reference is given, the first alignment
						// reference is used; the vertical and station-equation cases fall back the
						// same way.
						if (objectReference3 == null)
						{
							ObjectProvider<IAlignment> objectProvider4 = this.InfrastructureParameters.Alignments.FirstOrDefault<ObjectProvider<IAlignment>>();
							objectReference3 = ((objectProvider4 != null) ? objectProvider4.GetObjectReference() : null);
						}
						this.Initialize<Alignment>(objectReference3, this.ProjectDocumentContext.QueryCache.Alignments);
						break;
					}
					case InfrastructureParametersKind.VerticalAlignment:
					{
						ObjectProvider<IVerticalAlignment> objectProvider5 = this.InfrastructureParameters.VerticalAlignments.FirstOrDefault<ObjectProvider<IVerticalAlignment>>();
						IObjectReference objectReference4;
						if (objectProvider5 == null)
						{
							objectReference4 = null;
						}
						else
						{
							objectReference4 = objectProvider5.GetObjectReference();
						}
						if (objectReference4 == null)
						{
							ObjectProvider<IAlignment> objectProvider6 = this.InfrastructureParameters.Alignments.FirstOrDefault<ObjectProvider<IAlignment>>();
							objectReference4 = ((objectProvider6 != null) ? objectProvider6.GetObjectReference() : null);
						}
						this.Initialize<Alignment>(objectReference4, this.ProjectDocumentContext.QueryCache.Alignments);
						break;
					}
					case InfrastructureParametersKind.CrossSection:
					case InfrastructureParametersKind.CrossSectionElement:
					{
						ObjectProvider<ICrossSection> objectProvider7 = this.InfrastructureParameters.CrossSections.FirstOrDefault<ObjectProvider<ICrossSection>>();
						IObjectReference objectReference5;
						if (objectProvider7 == null)
						{
							objectReference5 = null;
						}
						else
						{
							objectReference5 = objectProvider7.GetObjectReference();
						}
						// Cross-section references are resolved against the roads cache, so
						// NewEntity becomes the road and the cross section becomes the leaf
						// object.
						this.Initialize<Road>(objectReference5, this.ProjectDocumentContext.QueryCache.Roads);
						break;
					}
					case InfrastructureParametersKind.StationEquation:
					{
						ObjectProvider<IStationEquation> objectProvider8 = this.InfrastructureParameters.StationEquations.FirstOrDefault<ObjectProvider<IStationEquation>>();
						IObjectReference objectReference6;
						if (objectProvider8 == null)
						{
							objectReference6 = null;
						}
						else
						{
							objectReference6 = objectProvider8.GetObjectReference();
						}
						if (objectReference6 == null)
						{
							ObjectProvider<IAlignment> objectProvider9 = this.InfrastructureParameters.Alignments.FirstOrDefault<ObjectProvider<IAlignment>>();
							objectReference6 = ((objectProvider9 != null) ? objectProvider9.GetObjectReference() : null);
						}
						this.Initialize<Alignment>(objectReference6, this.ProjectDocumentContext.QueryCache.Alignments);
						break;
					}
				}
			}
			// The governor singleton receives the entities even when they are null, so it also
			// reflects a cleared state.
			InfrastructureToolGovernor.Instance.OldEntity = this.OldEntity;
			InfrastructureToolGovernor.Instance.NewEntity = this.NewEntity;
		}

		/// <summary>
		/// Shared fallback for InfrastructureSettings, made read-only in the static constructor.
		/// </summary>
		private static readonly InfrastructureSettings DefaultInfrastructureSettings;

		private static readonly UnitSettings DefaultUnitSettings;

		/// <summary>
		/// Object inside NewEntity designated by the reference's leaf; null when the leaf cannot be
		/// resolved or is not a DomainObject.
		/// </summary>
		private IDomainObject newDomainObject;

		/// <summary>
		/// Object at the same leaf position inside OldEntity, used as the old counterpart of
		/// newDomainObject.
		/// </summary>
		private IDomainObject oldDomainObject;

		private double positionOnBar;

		private readonly IGraphicsControlFactory graphicsControlFactory;

		private readonly ValidatingDomainItemViewModelContext domainItemViewModelContext;

		private readonly IEventAggregator eventAggregator;

		private readonly InfrastructureDataMediator infrastructureDataMediator;

		private readonly InfrastructureDataProducer infrastructureDataProducer;

		private readonly InfrastructureParameters infrastructureParameters;

		/// <summary>
		/// Writable clone of the cached entity that the GetOrCreate methods modify.
		/// </summary>
		private IEntity newEntity;

		/// <summary>
		/// Entity as found in the query cache; kept for comparison with the clone.
		/// </summary>
		private IEntity oldEntity;

		private InfrastructureParametersKind parametersKind;

		private readonly ProjectDocumentContext projectDocumentContext;

		/// <summary>
		/// Looks up the root entity by the reference's RootId and returns early on a missing
		/// reference or a cache miss, leaving the nulls Initialize set. The leaf is resolved
		/// separately in the clone and in the original, so newDomainObject and oldDomainObject are
		/// matching objects from the two graphs.
		/// </summary>
		private void Initialize<TValue>(IObjectReference objectReference, ICollectionCacheRule<TValue> collectionCacheRule) where TValue : Entity
		{
			if (objectReference == null)
			{
				return;
			}
			Entity entity = collectionCacheRule.Find(objectReference.RootId);
			if (entity == null)
			{
				return;
			}
			this.OldEntity = entity;
			// Edits go to this clone, while OldEntity stays the cached instance for lookups such
			// as the old cross section in GetCrossSection.
			this.NewEntity = entity.CreateWritableClone<Entity>();
			IMetadataProvider newLeaf;
			if (objectReference.TryGetLeaf<IMetadataProvider>((Identifyable)this.NewEntity, out newLeaf))
			{
				this.newDomainObject = (newLeaf as DomainObject);
			}
			else
			{
				this.newDomainObject = null;
			}
			IMetadataProvider oldLeaf;
			if (objectReference.TryGetLeaf<IMetadataProvider>((Identifyable)this.OldEntity, out oldLeaf))
			{
				this.oldDomainObject = (oldLeaf as DomainObject);
				return;
			}
			this.oldDomainObject = null;
		}
	}
}
