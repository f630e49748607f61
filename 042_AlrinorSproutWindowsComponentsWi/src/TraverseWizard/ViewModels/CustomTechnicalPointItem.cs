/*
 * A view model for one technical point row in a traverse wizard. It shows the point's first two
 * ordinates from an extended position and a height that can be typed in or copied from another
 * technical point. It also carries deltas, standard deviations, reliability and ellipse values
 * that callers set through public setters. Setting ThirdOrdinate writes the height into the shared
 * position and recomputes DeltaThirdOrdinate against the preliminary position's orthometric
 * height. A flyout handles height selection: OnSelectHeightSource opens and activates it, accept
 * copies the chosen point's height into ThirdOrdinate and closes it, and cancel only closes it.
 */
using System;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class CustomTechnicalPointItem : DomainItemViewModel
    {
        /// <summary>
        /// FirstOrdinate and SecondOrdinate read from this extended position, so those two values
        /// change only when it does, and no change notification is raised for them.
        /// </summary>
        private readonly ExtendedPosition extendedPosition;
        /// <summary>
        /// The shared position that height edits write through to. ThirdOrdinate sets its Z, so a
        /// new height reaches whoever else holds this object.
        /// </summary>
        private readonly IPosition        position;

        /// <summary>
        /// Reference for the height delta. When it is null, every height change sets
        /// DeltaThirdOrdinate to 0.0 instead of a difference.
        /// </summary>
        private readonly ExtendedPosition        preliminaryExtendedPosition;
        private double                           absoluteEllipseOrientation;
        private double                           absoluteEllipseSdHeight;
        private double                           absoluteEllipseSemiMajorAxis;
        private double                           absoluteEllipseSemiMinorAxis;
        private DateTime                         dateTime;
        private double                           deltaFirstOrdinate;
        private double                           deltaSecondOrdinate;
        private double                           deltaThirdOrdinate;
        private double                           externalReliabilityFirstOrdinate;
        private double                           externalReliabilityHeight;
        private double                           externalReliabilitySecondOrdinate;
        /// <summary>
        /// Tri-state tolerance flags: ValuesAreInTolerance treats null as undecided, true as
        /// passing and false as failing.
        /// </summary>
        private bool?                            isDeltaFirstOrdinateInTolerance;
        private bool?                            isDeltaSecondOrdinateInTolerance;
        private bool?                            isDeltaThirdOrdinateInTolerance;
        private bool                             isSelectHeightSourceFlyoutOpen;
        /// <summary>
        /// Lazily built display values, assigned only in SetTechnicalPoint when a point is
        /// supplied. The null branch there leaves them as they were.
        /// </summary>
        private FastLazy<string>                 pointImageKey;
        private FastLazy<string>                 pointTooltip;
        private double                           standardDeviationFirstOrdinate;
        private double                           standardDeviationSecondOrdinate;
        private double                           standardDeviationThirdOrdinate;
        private double                           thirdOrdinate;
        private ICommand                         acceptSelectHeightSourceCommand;
        private ICommand                         cancelSelectHeightSourceCommand;
        private string                           pointId;

        /// <summary>
        /// Flyout listing technical points to take a height from. It is driven by the select,
        /// accept and cancel handlers below.
        /// </summary>
        private readonly SelectTechnicalPointFlyoutViewModel selectHeightSourceFlyout;

        /// <summary>
        /// Delegates to the four-argument constructor, passing null as its last argument.
        /// </summary>
        public CustomTechnicalPointItem(DomainItemViewModelContext context, TechnicalPoint technicalPoint, IPosition position)
            : this(context, technicalPoint, position, null)
        {
        }

        public double AbsoluteEllipseOrientation
        {
            get
            {
                return absoluteEllipseOrientation;
            }
            set
            {
                absoluteEllipseOrientation = value;
                NotifyOfPropertyChange("AbsoluteEllipseOrientation");
            }
        }

        public double AbsoluteEllipseSdHeight
        {
            get
            {
                return absoluteEllipseSdHeight;
            }
            set
            {
                absoluteEllipseSdHeight = value;
                NotifyOfPropertyChange();
            }
        }

        public double AbsoluteEllipseSemiMajorAxis
        {
            get
            {
                return absoluteEllipseSemiMajorAxis;
            }
            set
            {
                absoluteEllipseSemiMajorAxis = value;
                NotifyOfPropertyChange();
            }
        }

        public double AbsoluteEllipseSemiMinorAxis
        {
            get
            {
                return absoluteEllipseSemiMinorAxis;
            }
            set
            {
                absoluteEllipseSemiMinorAxis = value;
                NotifyOfPropertyChange();
            }
        }

        public ICommand AcceptSelectHeightSourceCommand
        {
            get
            {
                return acceptSelectHeightSourceCommand;
            }
            private set
            {
                acceptSelectHeightSourceCommand = value;
            }
        }

        public ICommand CancelSelectHeightSourceCommand
        {
            get
            {
                return cancelSelectHeightSourceCommand;
            }
            private set
            {
                cancelSelectHeightSourceCommand = value;
            }
        }

        /// <summary>
        /// Holds the point's timestamp from SetTechnicalPoint, or DateTime.MinValue when no point
        /// was given.
        /// </summary>
        public override DateTime DateTime
        {
            get
            {
                return dateTime;
            }
        }

        public double DeltaFirstOrdinate
        {
            get
            {
                return deltaFirstOrdinate;
            }
            set
            {
                deltaFirstOrdinate = value;
                NotifyOfPropertyChange("DeltaFirstOrdinate");
            }
        }

        public double DeltaSecondOrdinate
        {
            get
            {
                return deltaSecondOrdinate;
            }
            set
            {
                deltaSecondOrdinate = value;
                NotifyOfPropertyChange();
            }
        }

        public double DeltaThirdOrdinate
        {
            get
            {
                return deltaThirdOrdinate;
            }
            set
            {
                deltaThirdOrdinate = value;
                NotifyOfPropertyChange();
            }
        }

        public double ExternalReliabilityFirstOrdinate
        {
            get
            {
                return externalReliabilityFirstOrdinate;
            }
            set
            {
                externalReliabilityFirstOrdinate = value;
                NotifyOfPropertyChange();
            }
        }

        public double ExternalReliabilityHeight
        {
            get
            {
                return externalReliabilityHeight;
            }
            set
            {
                externalReliabilityHeight = value;
                NotifyOfPropertyChange();
            }
        }

        public double ExternalReliabilitySecondOrdinate
        {
            get
            {
                return externalReliabilitySecondOrdinate;
            }
            set
            {
                externalReliabilitySecondOrdinate = value;
                NotifyOfPropertyChange();
            }
        }

        public double FirstOrdinate
        {
            get
            {
                return extendedPosition.FirstValue;
            }
        }

        public bool? IsDeltaFirstOrdinateInTolerance
        {
            get
            {
                return isDeltaFirstOrdinateInTolerance;
            }
            set
            {
                isDeltaFirstOrdinateInTolerance = value;
                NotifyOfPropertyChange();
            }
        }

        public bool? IsDeltaSecondOrdinateInTolerance
        {
            get
            {
                return isDeltaSecondOrdinateInTolerance;
            }
            set
            {
                isDeltaSecondOrdinateInTolerance = value;
                NotifyOfPropertyChange();
            }
        }

        public bool? IsDeltaThirdOrdinateInTolerance
        {
            get
            {
                return isDeltaThirdOrdinateInTolerance;
            }
            set
            {
                isDeltaThirdOrdinateInTolerance = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsSelectHeightSourceFlyoutOpen
        {
            get
            {
                return isSelectHeightSourceFlyoutOpen;
            }
            set
            {
                // Skips the notification when the value is unchanged, so repeated open or close
                // calls from the handlers raise no redundant events.
                if (isSelectHeightSourceFlyoutOpen == value)
                {
                    return;
                }

                isSelectHeightSourceFlyoutOpen = value;
                NotifyOfPropertyChange();
            }
        }

        public string PointId
        {
            get
            {
                return pointId;
            }
            // Unlike most setters here, this one raises no change notification, so a bound view
            // only sees values present when it reads the property.
            set
            {
                pointId = value;
            }
        }

        public string PointImageKey
        {
            get
            {
                // The first read runs the factory built in SetTechnicalPoint, and later reads
                // return the cached string.
                return pointImageKey.Value;
            }
        }

        public string PointTooltip
        {
            get
            {
                return pointTooltip.Value;
            }
        }

        public double SecondOrdinate
        {
            get
            {
                return extendedPosition.SecondValue;
            }
        }

        public SelectTechnicalPointFlyoutViewModel SelectHeightSourceFlyout
        {
            get
            {
                return selectHeightSourceFlyout;
            }
        }

        public double StandardDeviationFirstOrdinate
        {
            get
            {
                return standardDeviationFirstOrdinate;
            }
            set
            {
                standardDeviationFirstOrdinate = value;
                NotifyOfPropertyChange();
            }
        }

        public double StandardDeviationSecondOrdinate
        {
            get
            {
                return standardDeviationSecondOrdinate;
            }
            set
            {
                standardDeviationSecondOrdinate = value;
                NotifyOfPropertyChange();
            }
        }

        public double StandardDeviationThirdOrdinate
        {
            get
            {
                return standardDeviationThirdOrdinate;
            }
            set
            {
                standardDeviationThirdOrdinate = value;
                NotifyOfPropertyChange();
            }
        }

        public double ThirdOrdinate
        {
            get
            {
                return thirdOrdinate;
            }
            set
            {
                // Values within MathPrecision's tolerance of the current height are ignored. The
                // position, the delta and listeners are then left untouched, which also stops tiny
                // rounding differences from re-triggering updates.
                if (MathPrecision.AlmostEqual(thirdOrdinate, value))
                {
                    return;
                }

                thirdOrdinate = value;
                // Writes the new height into the shared position before the delta is recomputed.
                position.Z = value;
                // Example: a new height of 102.35 against a preliminary orthometric height of
                // 102.30 gives a delta of about 0.05. The DeltaThirdOrdinate setter then raises
                // its own notification.
                DeltaThirdOrdinate = preliminaryExtendedPosition != null ? thirdOrdinate - preliminaryExtendedPosition.OrthometricHeight : 0.0;
                NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Walks context, document context and unit settings governor in turn, returning null as
        /// soon as any link is missing or the document context is not an IDocumentContext.
        /// </summary>
        public UnitSettings UnitSettings
        {
            get
            {
                if (Context == null)
                {
                    return null;
                }

                var documentContext = Context.DocumentContext as IDocumentContext;
                if (documentContext == null)
                {
                    return null;
                }

                var unitSettingGovernor = documentContext.UnitSettings;
                return unitSettingGovernor?.Current;
            }
        }

        /// <summary>
        /// Combines the three flags: all true gives true, and any false gives false. Otherwise the
        /// result is null. For example, true, null, true yields null, while true, false, null
        /// yields false because a single failure decides.
        /// </summary>
        public bool? ValuesAreInTolerance
        {
            get
            {
                if (IsDeltaFirstOrdinateInTolerance == true && IsDeltaSecondOrdinateInTolerance == true && IsDeltaThirdOrdinateInTolerance == true)
                {
                    return true;
                }

                return IsDeltaFirstOrdinateInTolerance == false || IsDeltaSecondOrdinateInTolerance == false || IsDeltaThirdOrdinateInTolerance == false
                           ? (bool?)false
                           : null;
            }
        }

        /// <summary>
        /// Acts on the item passed in, not on this instance, and does nothing when the argument is
        /// not a CustomTechnicalPointItem or has no flyout. The open flag is set before activation
        /// so the view shows the flyout as it activates.
        /// </summary>
        public void OnSelectHeightSource(object o)
        {
            var item = o as CustomTechnicalPointItem;

            if (item == null)
            {
                return;
            }

            var flyout = item.SelectHeightSourceFlyout;

            if (flyout == null)
            {
                return;
            }

            item.IsSelectHeightSourceFlyoutOpen = true;
            ((IActivate)flyout).Activate();
        }

        /// <summary>
        /// With no point selected, the height stays as it was, but the flyout is still closed. A
        /// selection goes through the ThirdOrdinate setter, so the position, the delta and the
        /// almost-equal check all apply.
        /// </summary>
        private void OnAcceptSelectHeightSource(object sender)
        {
            if (SelectHeightSourceFlyout.SelectedTechnicalPoint != null)
            {
                // The height is taken as orthometric in the document's current perspective,
                // matching the preliminary position's OrthometricHeight used for the delta.
                ThirdOrdinate = SelectHeightSourceFlyout.SelectedTechnicalPoint.GetOrthometricHeight(Context.DocumentContext.Perspective);
            }

            // Deactivate(true) asks Caliburn.Micro to close the flyout view model, not merely
            // deactivate it.
            IsSelectHeightSourceFlyoutOpen = false;
            ((IDeactivate)SelectHeightSourceFlyout)?.Deactivate(true);
        }

        private void OnCancelSelectHeightSource(object sender)
        {
            // The flag is cleared before the null check, so the view closes even when there is no
            // flyout to deactivate.
            IsSelectHeightSourceFlyoutOpen = false;

            var flyout = SelectHeightSourceFlyout;

            if (flyout == null)
            {
                return;
            }

            ((IDeactivate)flyout).Deactivate(true);
        }

        /// <summary>
        /// Copies identity data from the domain point. A null point resets the timestamp to
        /// DateTime.MinValue and the identifier to an empty string, then returns before the lazy
        /// values are rebuilt.
        /// </summary>
        private void SetTechnicalPoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                dateTime = DateTime.MinValue;
                PointId  = string.Empty;
                return;
            }

            dateTime = technicalPoint.DateTime;
            PointId = technicalPoint.PointId();

            // The closure captures technicalPoint, and the representation lookup runs at the first
            // PointImageKey read. It uses whatever perspective the document has at that moment.
            pointImageKey       = new FastLazy<string>(() => Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(technicalPoint).ImageKey);
            // The tooltip is the translated text of the point's role, supplied as a lazy value by
            // the translation provider.
            pointTooltip        = EnumTranslationProvider.GetLazyTranslation(technicalPoint.PointRole);
        }
    }
}
