namespace Alrinor.Sprout.Windows.Components.ViewModels
{
   #region Directives

   using System;
   using System.Collections.Generic;
   using System.Linq.Expressions;

   using Alrinor.Sprout.ComponentModel.Validation;
   using Alrinor.Sprout.Dom.Infrastructure;
   using Alrinor.Sprout.Dom.Infrastructure.Road;
   using Alrinor.Sprout.Dom.Persistence.Settings;
   using Alrinor.Sprout.Geomatics.Infrastructure;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Math.Units;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Utility;
   using Alrinor.Sprout.Windows.Components.Contracts;
   using Alrinor.Sprout.Windows.Components.Properties;
   using Alrinor.Sprout.Workspace.Project;

   #endregion

   public sealed class StationEquationGridViewModel : ValidatingGridViewModel, IValidationRuleProvider, IStationEquationData
   {
      #region Private Fields
      /// <summary>
      /// These defaults are shared by every row and are only read through the settings properties.
      /// </summary>
      private static readonly InfrastructureSettings DefaultInfrastructureSettings = new InfrastructureSettings();
      private static readonly UnitSettings DefaultUnitSettings = new UnitSettings();

      private FastLazy<double> endChainageHorizontalAlignment;
      private FastLazy<IObjectReference> objectReference;
      private IStationEquation stationEquation;
      private readonly IAlignment alignment;
      private int index;
      private readonly int indexAlignment;
      private readonly InfrastructureDataMediator infrastructureDataMediator;
      private string message;
      private string messageImageKey;
      private readonly IRoad road;
      #endregion

      #region Constructors

      /// <summary>
      ///    Initializes a new instance of the class.
      /// </summary>
      /// <param name="context"></param>
      /// <param name="road"></param>
      /// <param name="indexAlignment"></param>
      /// <param name="index"></param>
      /// <param name="alignment"></param>
      /// <param name="stationEquation"></param>
      /// <param name="data"></param>
      public StationEquationGridViewModel(DomainItemViewModelContext context, IRoad road, int indexAlignment, int index, IAlignment alignment,
         IStationEquation stationEquation, InfrastructureDataMediator data)
         : base(context, (IDomainObject)stationEquation)
      {
         this.road = road;
         this.indexAlignment = indexAlignment;
         this.index = index;
         this.alignment = alignment;
         this.stationEquation = stationEquation;
         infrastructureDataMediator = data;
         // The reference resolves through the road when there is one, otherwise through the
         // alignment alone. The index is captured here, so UpdateIndex must rebuild the reference
         // whenever the row moves.
         objectReference = new FastLazy<IObjectReference>(
               () => road == null ? ObjectReference.Create<Alignment, IStationEquation>(
                  (Alignment) alignment, alignment1 => alignment1.StationEquations[index])
                  : ObjectReference.Create<Road, IStationEquation>(
                     (Road) road,
                     r => r.Alignments[indexAlignment].StationEquations[index]));
      }

      #endregion

      #region Event Handling

      /// <summary>
      /// The empty delegate means the event can be raised without a null check even when nobody
      /// subscribes.
      /// </summary>
      public event EventHandler<EventArgs> StationEquationChanged = delegate { };
      #endregion

      #region Public Properties

      /// <summary>
      ///    Gets the parent alignment.
      /// </summary>
      public IAlignment Alignment
      {
         get
         {
            return alignment;
         }
      }

      /// <summary>
       ///    Gets or sets the distance.
       /// </summary>
       /// <value> The distance of the station equation. </value>
      public double Distance
      {
         get
         {
            return stationEquation == null ? double.NaN : stationEquation.Distance;
         }
         set
         {
            // A missing equation or a value within MathPrecision tolerance of the current one is
            // ignored, so edits that do not change the value raise no notifications or events.
            if(stationEquation == null || MathPrecision.AlmostEqual(stationEquation.Distance, value))
            {
               return;
            }

            stationEquation.Distance = value;
            // IsValidating is raised before the change notifications, so validation triggered by
            // them runs while it is set.
            IsValidating = true;
            NotifyOfPropertyChange(nameof(Distance));
            NotifyOfErrorChange(nameof(Distance));
            // When validation reports errors, the status message is not refreshed and
            // StationEquationChanged is not raised, so listeners only ever see valid values.
            if (HasErrors)
            {
               return;
            }
            IsValidating = false;
            UpdateNotifications();
            StationEquationChanged(this, EventArgs.Empty);
         }
      }

      /// <summary>
       ///    Gets or sets the distance ahead.
       /// </summary>
       /// <value> The distance ahead of the station equation. </value>
      public double DistanceAhead
      {
         get
         {
            return stationEquation == null ? double.NaN : stationEquation.DistanceAhead;
         }
         set
         {
            // The same rule applies to the ahead chainage: it is ignored when there is no equation
            // or the change is within tolerance.
            if(stationEquation == null || MathPrecision.AlmostEqual(stationEquation.DistanceAhead, value))
            {
               return;
            }
            
            stationEquation.DistanceAhead = value;
            IsValidating = true;
            NotifyOfPropertyChange(nameof(DistanceAhead));
            NotifyOfErrorChange(nameof(DistanceAhead));
            if (HasErrors)
            {
               return;
            }
            IsValidating = false;
            UpdateNotifications();
            StationEquationChanged(this, EventArgs.Empty);
         }
      }

      /// <summary>
      ///    Gets a system unique reference to the underlying data represented by this view model.
      /// </summary>
      public override IObjectReference ERef
      {
         get
         {
            return objectReference.Value;
         }
      }

      /// <summary>
       ///    Gets the index.
       /// </summary>
       /// <value> The index. </value>
      public int Index
      {
         get
         {
            return index;
         }
         private set
         {
            index = value;
         }
      }

      /// <summary>
      ///    Gets the index of the alignment.
      /// </summary>
      /// <value> The alignment index. </value>
      public int IndexAlignment
      {
         get
         {
            return indexAlignment;
         }
      }

      /// <summary>
      ///    Gets the infrastructure data mediator.
      /// </summary>
      public InfrastructureDataMediator InfrastructureDataMediator
      {
         get
         {
            return infrastructureDataMediator;
         }
      }

      /// <summary>
      ///    Gets the infrastructure settings.
      /// </summary>
      public InfrastructureSettings InfrastructureSettings
      {
         get
         {
            // Without a document context or a project perspective, or once the perspective is
            // disposed, the shared defaults are used, so this property never returns null from the
            // fallback path.
            var perspective = Context is null
                                 ? null
                                 : Context.DocumentContext is null
                                    ? null
                                    : Context.DocumentContext.Perspective as ProjectPerspective;
            return perspective is null || perspective.IsDisposed
                      ? DefaultInfrastructureSettings
                      : perspective.InfrastructureSettings.Current;
         }
      }

      /// <summary>
       ///    Gets the message text.
       /// </summary>
       /// <value> The message. </value>
      public string Message
      {
         get
         {
            return message;
         }
         private set
         {
            message = value;
         }
      }

      /// <summary>
       ///    Gets the message image.
       /// </summary>
       /// <value> The message. </value>
      public string MessageImageKey
      {
         get
         {
            return messageImageKey;
         }
         private set
         {
            messageImageKey = value;
         }
      }

      /// <summary>
      ///    Gets the parent road.
      /// </summary>
      public IRoad Road
      {
         get
         {
            return road;
         }
      }

      /// <summary>
      ///   Gets the root entity.
      /// </summary>
      public override IEntity Root
      {
         get
         {
            // With a road, the road is the root entity; otherwise the alignment stands alone as
            // the root.
            if (Road != null)
            {
               return (IEntity)Road;
            }
            else
            {
               return (IEntity)Alignment;
            }
         }
      }

      /// <summary>
       ///    Gets the unit settings.
       /// </summary>
      public UnitSettings UnitSettings
      {
         get
         {
            var documentContext = Context?.DocumentContext;
            if (documentContext == null)
            {
               return DefaultUnitSettings;
            }

            // A document context may still carry no current unit settings, in which case the
            // defaults apply.
            var result = documentContext.UnitSettings.Current;
            if (result == null)
            {
               result = DefaultUnitSettings;
            }
            return result;
         }
      }
      #endregion

      #region IValidationRuleProvider Members

      /// <summary>
      ///    Gets an IEnumerable that defines the rules in this instance.
      /// </summary>
      /// <returns> Enumerable that defines the rules </returns>
      public IEnumerable<ValidationRuleContainer> GetValidationRules()
      {
         // Each rule binds a property to its validator, so errors are reported against
         // DistanceAhead and Distance by name.
         yield return ValidationRuleContainer.Simple(this, () => this.DistanceAhead, this.ValidateDistanceAhead);
         yield return ValidationRuleContainer.Simple(this, () => this.Distance, this.ValidateDistance);
      }
      #endregion

      #region Public Methods

      /// <summary>
      ///    Update the index.
      /// </summary>
      /// <param name="index"> </param>
      public void UpdateIndex(int index)
      {
         Index = index;
         if (Road == null)
         {
            // The lambda captures the parameter index rather than the field, so the reference
            // points at the new position even if Index changes again later.
            objectReference = new FastLazy<IObjectReference>(
               () => ObjectReference.Create<Alignment, IStationEquation>(
                  (Alignment) Alignment, alignment1 => alignment1.StationEquations[index]));
            return;
         }
         objectReference = new FastLazy<IObjectReference>(
            () => ObjectReference.Create<Road, IStationEquation>(
               (Road) Road,
               r => r.Alignments[IndexAlignment].StationEquations[index]));
      }

      /// <summary>
      ///    Updates the notifications.
      /// </summary>
      /// <param name="reset"> Reset notifications. </param>
      public void UpdateNotifications(bool reset = false)
      {
         Message = string.Empty;
         // The end chainage is computed only once unless reset is requested, so a changed
         // alignment length is not seen until a reset.
         if (endChainageHorizontalAlignment == null || reset)
         {
            SetEndChainage();
         }
         var endChainage = endChainageHorizontalAlignment.Value;
         // Comparisons with NaN are always false, so a NaN distance or a NaN end chainage produces
         // no range message and shows the check mark icon.
         if (Distance < Alignment.StartDistanceAlong || Distance > endChainage)
         {
            Message = string.Format(Resources.StationChainage_Back_Valid_Range, Alrinor.Sprout.Geomatics.Infrastructure.Conversion.ToStationLabelString(Alignment.StartDistanceAlong, InfrastructureSettings, UnitSettings.DistanceUnit), Alrinor.Sprout.Geomatics.Infrastructure.Conversion.ToStationLabelString(endChainage, InfrastructureSettings, UnitSettings.DistanceUnit));
         }
         // The icon follows the message: the check mark means the back chainage lies within range,
         // and the warning icon means a range message is shown.
         MessageImageKey = string.IsNullOrEmpty(Message) ? "Assets/Images/WhiteCheckMarkIcon.png" : "Assets/Images/WarningIcon.png";
         // Message and MessageImageKey have private setters that do not notify, so the change is
         // announced here for both.
         NotifyOfPropertyChange(nameof(Message));
         NotifyOfPropertyChange(nameof(MessageImageKey));
      }
      #endregion

      #region Private Methods

      /// <summary>
      ///    Validates the value.
      /// </summary>
      /// <param name="value"> The value. </param>
      /// <returns> </returns>
      private static string ValidateValueNotEmpty(double value)
      {
         // NaN stands for an empty cell, and an empty string means the value is valid.
         return double.IsNaN(value) ? Resources.Value_must_not_be_empty : string.Empty;
      }

      /// <summary>
      ///    Validates the distance ahead.
      /// </summary>
      private string ValidateDistanceAhead()
      {
         return ValidateValueNotEmpty(DistanceAhead);
      }

      /// <summary>
      ///    Validates the distance.
      /// </summary>
      private string ValidateDistance()
      {
         return ValidateValueNotEmpty(Distance);
      }

      /// <summary>
      ///    Compares the station equation based on the chainage index.
      ///    The list of station equations in an alignment is sorted slightly differently
      ///    than the StationEquationGridViewModel version of index.
      /// </summary>
      /// <param name="other"> The other. </param>
      /// <returns> </returns>
      private int CompareTo(StationEquationGridViewModel other)
      {
         // Rows are ordered by their grid index, not by chainage.
         return Index.CompareTo(other.Index);
      }

      /// <summary>
      ///    Resets he notifications.
      /// </summary>
      private void Reset()
      {
         Message = string.Empty;
         MessageImageKey = "Assets/Images/WhiteCheckMarkIcon.png";
      }

      /// <summary>
      ///    Sets the end chainage.
      /// </summary>
      private void SetEndChainage()
      {
         // The end chainage is computed on first use and then cached until UpdateNotifications is
         // called with reset. The mediator's horizontal range is tried first. Next comes the
         // alignment start plus the horizontal shape length, e.g. start 1000 and length 250 give
         // 1250. Then the 3D shape length, and otherwise NaN.
         endChainageHorizontalAlignment = new FastLazy<double>(
            () =>
            {
               var startDistance = 0.0;
               var endDistance = double.NaN;
               if (InfrastructureDataMediator != null)
               {
                  InfrastructureDataMediator.GetRangeHorizontalAlignment(out startDistance, out endDistance);
               }
               // The mediator leaves endDistance as NaN when it supplies no range, so NaN here
               // means fall through to the alignment geometry.
               if (!double.IsNaN(endDistance))
               {
                  return endDistance;
               }
               var alignmentStart = Alignment.StartDistanceAlong;
               var horizontalLength = (Alignment.Horizontal as IHorizontalAlignment)?.Shape?.GetLength();
               if (horizontalLength.HasValue)
               {
                  return alignmentStart + horizontalLength.Value;
               }
               var length3D = (Alignment.Alignment3D as IAlignment3D)?.Shape?.GetLength();
               return length3D ?? double.NaN;
            });
      }

      /// <exception cref="System.ArgumentNullException"> </exception>
      private void SetStationEquation(IStationEquation newStationEquation)
      {
         if (newStationEquation == null)
         {
            // A null equation is rejected before any state changes, so the row always keeps a
            // usable equation after this call.
            throw new ArgumentNullException(Resources
               .StationEquationGridViewModel_SetStationEquation_StationEquation_cannot_be_null_);
         }
         stationEquation = newStationEquation;
         // Reset clears the message and icon before they are recomputed for the new equation.
         Reset();
         UpdateNotifications();
      }
      #endregion
   }
}
