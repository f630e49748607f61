/*
 * Shows one measured foresight application, together with the instrument setup it belongs to, as a
 * read-only grid row. The constructor passes both objects to SetForesightApplication. That method
 * copies the scalar values (standard deviations, reduced orientation, date, backsight, instrument
 * type and serial number) into fields. It wraps the setup method, the technical-point position and
 * the object reference in FastLazy objects, whose Value the getters read. OpenWizard sends that
 * object reference and the document context to the "OpenTPSMeasureForesightWizard" command, and
 * CanOpenWizard reports only the license flag given to the constructor.
 */
using System;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    internal sealed class ForesightApplicationGridViewModel : DomainItemViewModel<TPSMeasureForesightApplication>, IWizardItem
    {
        #region Private Fields

        /// <summary>
        /// Set once by the constructor and read only by CanOpenWizard.
        /// </summary>
        private readonly bool hasLicense;
        private DateTime dateTime;
        /// <summary>
        /// Built from the setup's technical point and the document's perspective; FirstOrdinate,
        /// SecondOrdinate and ThirdOrdinate all read this one instance.
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;
        private TPSMeasureForesightApplication measureForesightApplication;
        /// <summary>
        /// Holds a reference that locates this application inside the setup by its list index, not
        /// by identity.
        /// </summary>
        private FastLazy<IObjectReference> objectReference;
        /// <summary>
        /// The six standard deviations are copied once from the domain object and have no setters,
        /// so they keep the values read during construction.
        /// </summary>
        private double sdAvgHorizontalAngle;
        private double sdAvgSlopeDistance;
        private double sdAvgVerticalAngle;
        private double sdHorizontalAngle;
        private double sdSlopeDistance;
        private double sdVerticalAngle;
        private FastLazy<string> setupMethod;
        private string backsight;
        private string instrumentSerialNumber;
        private ITPSInstrumentSetup instrumentSetup;
        private string instrumentType;
        private double reducedOrientation;
        private int setCounts;
        private int targetsCount;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ForesightApplicationGridViewModel" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="instrumentSetup"></param>
        public ForesightApplicationGridViewModel(DomainItemViewModelContext context, TPSMeasureForesightApplication domainObject, ITPSInstrumentSetup instrumentSetup, bool hasLicense) : base(context, domainObject)
        {
            this.hasLicense = hasLicense;
            // Dereferences both domainObject and instrumentSetup, so neither may be null.
            SetForesightApplication(domainObject, instrumentSetup);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets the backsight
        /// </summary>
        public string Backsight
        {
            get { return backsight; }
            private set
            {
                backsight = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can open wizard.
        /// </summary>
        /// <value><c>true</c> if this instance can open wizard; otherwise, <c>false</c>.</value>
        public bool CanOpenWizard
        {
            get { return hasLicense; }
            // Assigning always throws, so the value can only come from the license flag passed to
            // the constructor.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        public override DateTime DateTime
        {
            get { return dateTime; }
        }

        /// <summary>
        /// Gets the reference.
        /// </summary>
        /// <value>
        /// The reference.
        /// </value>
        public override IObjectReference ERef
        {
            // The same reference is handed to the wizard in OpenWizard.
            get { return objectReference.Value; }
        }

        /// <summary>
        /// Gets the First Ordinate
        /// </summary>
        public double FirstOrdinate
        {
            // Each ordinate getter reads through extendedPosition.Value, so all three share one
            // ExtendedPosition.
            get { return extendedPosition.Value.FirstValue; }
        }

        /// <summary>
        /// Gets the Instrument Serial Number
        /// </summary>
        public string InstrumentSerialNumber
        {
            get { return instrumentSerialNumber; }
            private set
            {
                instrumentSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets the instrument setup
        /// </summary>
        public ITPSInstrumentSetup InstrumentSetup
        {
            get { return instrumentSetup; }
            private set
            {
                instrumentSetup = value;
            }
        }

        /// <summary>
        /// Gets the Instrument Type
        /// </summary>
        public string InstrumentType
        {
            get { return instrumentType; }
            private set
            {
                instrumentType = value;
            }
        }

        /// <summary>
        /// Gets the Reduced Orientation
        /// </summary>
        public double ReducedOrientation
        {
            get { return reducedOrientation; }
            private set
            {
                reducedOrientation = value;
            }
        }

        /// <summary>
        /// Gets  SdAvgHorizontalAngle
        /// </summary>
        public double SdAvgHorizontalAngle
        {
            get { return sdAvgHorizontalAngle; }
        }

        /// <summary>
        /// Gets SdAvgSlopeDistance
        /// </summary>
        public double SdAvgSlopeDistance
        {
            get { return sdAvgSlopeDistance; }
        }

        /// <summary>
        /// Gets  SdAvgVerticalAngle
        /// </summary>
        public double SdAvgVerticalAngle
        {
            get { return sdAvgVerticalAngle; }
        }

        /// <summary>
        /// Gets SdHorizontalAngle
        /// </summary>
        public double SdHorizontalAngle
        {
            get { return sdHorizontalAngle; }
        }

        /// <summary>
        /// Gets SdSlopeDistance
        /// </summary>
        public double SdSlopeDistance
        {
            get { return sdSlopeDistance; }
        }

        /// <summary>
        /// Gets SdVerticalAngle
        /// </summary>
        public double SdVerticalAngle
        {
            get { return sdVerticalAngle; }
        }

        /// <summary>
        /// Gets the  Second Ordinate
        /// </summary>
        public double SecondOrdinate
        {
            get { return extendedPosition.Value.SecondValue; }
        }

        /// <summary>
        /// Gets the set counts
        /// </summary>
        public int SetCounts
        {
            get { return setCounts; }
            private set
            {
                setCounts = value;
            }
        }

        /// <summary>
        /// Gets the Setup Method
        /// </summary>
        public string SetupMethod
        {
            get { return setupMethod.Value; }
        }

        /// <summary>
        /// Gets the count of  targets.
        /// </summary>
        public int TargetsCount
        {
            get { return targetsCount; }
            // SetForesightApplication never assigns this, so it stays 0 unless a caller sets it.
            set
            {
                targetsCount = value;
            }
        }

        /// <summary>
        /// Gets the third ordinate
        /// </summary>
        public double ThirdOrdinate
        {
            get { return extendedPosition.Value.ThirdValue; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Opens the wizard.
        /// </summary>
        public void OpenWizard()
        {
            // The wizard gets the document context and ERef, which identifies this application by
            // its index in the setup's MeasureForesightApplications list.
            CommandProvider.Instance.ExecuteCommand("OpenTPSMeasureForesightWizard", new Contracts.CommandParameters.TPSMeasureForesightApplicationParameters(Context.DocumentContext, ERef));
        }

        #endregion Public Methods

        #region Private Methods

        private void SetForesightApplication(TPSMeasureForesightApplication tpsMeasureForesightApplication, ITPSInstrumentSetup tpsInstrumentSetup)
        {
            // Captured by the objectReference delegate below, so the position found at
            // construction is the one the reference uses.
            int index;
            measureForesightApplication = tpsMeasureForesightApplication;
            InstrumentSetup = tpsInstrumentSetup;
            // Count() enumerates Sets once here, and the result is not refreshed afterwards.
            SetCounts = measureForesightApplication.Sets.Count();
            // When the azimuth was entered by the user or taken from the previous setup, the
            // azimuth source itself is shown. For example, EnteredUserAzimuth is translated
            // directly. Any other source falls through to the setup application's own method.
            if (InstrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.EnteredUserAzimuth || InstrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.FromPreviousSetup)
            {
                setupMethod = EnumTranslationProvider.GetLazyTranslation(InstrumentSetup.OrientationAzimuthSource);
            }
            else
            {
                // A setup without a setup application shows the translation of
                // default(TPSSetupMethod), the enum's zero value. A non-null application that does
                // not implement ITPSSetupApplication throws InvalidCastException here.
                setupMethod = EnumTranslationProvider.GetLazyTranslation(InstrumentSetup.SetupApplication == null ? default(TPSSetupMethod) : ((ITPSSetupApplication)InstrumentSetup.SetupApplication).SetupMethod);
            }
            sdAvgHorizontalAngle = measureForesightApplication.SdAvgHorizontalAngle;
            sdAvgVerticalAngle = measureForesightApplication.SdAvgVerticalAngle;
            sdAvgSlopeDistance = measureForesightApplication.SdAvgSlopeDistance;
            sdHorizontalAngle = measureForesightApplication.SdHorizontalAngle;
            sdVerticalAngle = measureForesightApplication.SdVerticalAngle;
            sdSlopeDistance = measureForesightApplication.SdSlopeDistance;
            ReducedOrientation = measureForesightApplication.ReducedOrientation;
            // The delegate reads InstrumentSetup and Context.DocumentContext.Perspective through
            // this instance when it runs, not as copies taken here.
            extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(InstrumentSetup.TechnicalPoint, Context.DocumentContext.Perspective));
            // Missing instrument info yields empty strings for both type and serial number rather
            // than null.
            InstrumentType = InstrumentSetup.InstrumentInfo == null ? string.Empty : InstrumentSetup.InstrumentInfo.Type;
            InstrumentSerialNumber = InstrumentSetup.InstrumentInfo == null ? string.Empty : InstrumentSetup.InstrumentInfo.SerialNumber;
            // Backsight is stored as the point id text returned by the PointId extension.
            Backsight = measureForesightApplication.Backsight.PointId();
            // IndexOf returns -1 when the application is not in the setup's list. If the list is
            // later reordered, the stored index still names the old position.
            index = InstrumentSetup.MeasureForesightApplications.IndexOf(measureForesightApplication);
            objectReference = new FastLazy<IObjectReference>(() =>
            {
                // ObjectReference.Create is given the concrete TPSInstrumentSetup, so any other
                // ITPSInstrumentSetup implementation throws InvalidCastException when this
                // delegate runs.
                var tpsInstrumentSetups = (TPSInstrumentSetup)InstrumentSetup;
                return ObjectReference.Create(tpsInstrumentSetups, g => g.MeasureForesightApplications[index]);
            });
            // Backs the overridden DateTime property, which has no setter.
            dateTime = measureForesightApplication.DateTime;
        }

        #endregion Private Methods
    }
}
