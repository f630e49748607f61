using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [MetadataType(typeof(FeatureCodingSettingsMetadata))]
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public partial class FeatureCodingSettings:
        PersistenceSettings,
        IFeatureCodingSettings,
        IMetadataProvider,
        IEquatable<IFeatureCodingSettings>,
        IEquatable<FeatureCodingSettings>
    {
        //
        // static fields
        //
        private static readonly Dictionary<LineworksRole, Func<IFeatureCodingSettings, string>> LineworksMap = new Dictionary<LineworksRole, Func<IFeatureCodingSettings, string>>();
        private static readonly FeatureCodingSettings vp = new FeatureCodingSettings().AsReadOnly();
        private static readonly FeatureCodingSettings vq = CreateLocalizedDefaults();
        private static EqualsBuilder<FeatureCodingSettings> EqualsBuilder =
            new EqualsBuilder<FeatureCodingSettings>()
                .Include( s => s.BeginAreaDisplay )
                .Include( s => s.BeginCurveDisplay )
                .Include( s => s.BeginLineDisplay )
                .Include( s => s.BeginSplineDisplay )
                .Include( s => s.BeginThreePtCurveDisplay )
                .Include( s => s.CenterAreaDisplay )
                .Include( s => s.CloseAreaDisplay )
                .Include( s => s.ContinueAreaDisplay )
                .Include( s => s.ContinueCurveDisplay )
                .Include( s => s.ContinueLineDisplay )
                .Include( s => s.ContinueSplineDisplay )
                .Include( s => s.ContinueThreePtCurveDisplay )
                .Include( s => s.EndCurveDisplay )
                .Include( s => s.EndLineDisplay )
                .Include( s => s.EndSplineDisplay )
                .Include( s => s.EndThreePtCurveDisplay )
                .Include( s => s.NoneDisplay )
                .Include( s => s.ReopenLastAreaDisplay )
                .Include( s => s.ReopenLastLineDisplay )
                .Include( s => s.CloseLineDisplay ).Compile();
        private static HashCodeBuilder<FeatureCodingSettings> HashCodeBuilder =
            new HashCodeBuilder<FeatureCodingSettings>()
                .Include( s => s.BeginAreaDisplay )
                .Include( s => s.BeginCurveDisplay )
                .Include( s => s.BeginLineDisplay )
                .Include( s => s.BeginSplineDisplay )
                .Include( s => s.BeginThreePtCurveDisplay )
                .Include( s => s.CenterAreaDisplay )
                .Include( s => s.CloseAreaDisplay )
                .Include( s => s.ContinueAreaDisplay )
                .Include( s => s.ContinueCurveDisplay )
                .Include( s => s.ContinueLineDisplay )
                .Include( s => s.ContinueSplineDisplay )
                .Include( s => s.ContinueThreePtCurveDisplay )
                .Include( s => s.EndCurveDisplay )
                .Include( s => s.EndLineDisplay )
                .Include( s => s.EndSplineDisplay )
                .Include( s => s.EndThreePtCurveDisplay )
                .Include( s => s.NoneDisplay )
                .Include( s => s.ReopenLastAreaDisplay )
                .Include( s => s.ReopenLastLineDisplay )
                .Include( s => s.CloseLineDisplay ).Compile();

        //
        // static properties
        //
        public static FeatureCodingSettings Default
        {
            get { return vp; }
        }

        public static FeatureCodingSettings LocalizedDefaults
        {
            get { return vq; }
        }

        static FeatureCodingSettings()
        {
            LoadMap();
        }

        public bool IsLocalizedDefault
        {
            get { return
                ( (MetadataObject)Metadata ).AreInterfaceEqual(
                        this,
                        LocalizedDefaults ); }
        }

        public override string SettingsKey
        {
            get { return "feature.coding.settings"; }
        }

        //
        // instance attributes
        //
        [DataMember( Name = "ba" )]                           private string beginAreaDisplay;
        [DataMember( Name = "bc" )]                           private string beginCurveDisplay;
        [DataMember( Name = "bl" )]                           private string beginLineDisplay;
        [DataMember( Name = "bs" )]                           private string beginSplineDisplay;
        [DataMember( Name = "b3" )]                           private string beginThreePtCurveDisplay;
        [DataMember( Name = "ca" )]                           private string centerAreaDisplay;
        [DataMember( Name = "cla" )]                          private string closeAreaDisplay;
        [DataMember( Name = "cta" )]                          private string continueAreaDisplay;
        [DataMember( Name = "ctc" )]                          private string continueCurveDisplay;
        [DataMember( Name = "ctl" )]                          private string continueLineDisplay;
        [DataMember( Name = "cts" )]                          private string continueSplineDisplay;
        [DataMember( Name = "ct3" )]                          private string continueThreePtCurveDisplay;
        [DataMember( Name = "ec" )]                           private string endCurveDisplay;
        [DataMember( Name = "el" )]                           private string endLineDisplay;
        [DataMember( Name = "es" )]                           private string endSplineDisplay;
        [DataMember( Name = "e3" )]                           private string endThreePtCurveDisplay;
        [DataMember( Name = "n" )]                            private string noneDisplay;
        [DataMember( Name = "ra" )]                           private string reopenLastAreaDisplay;
        [DataMember( Name = "rl" )]                           private string reopenLastLineDisplay;
        [DataMember( Name = "cl" )]                           private string closeLineDisplay;

        //
        // instance properties
        //
        public string BeginAreaDisplay
        {
            get { return beginAreaDisplay; }
            set { ThrowIfReadOnly();
                  beginAreaDisplay = value; }
        }

        public string BeginCurveDisplay
        {
            get { return beginCurveDisplay; }
            set { ThrowIfReadOnly();
                  beginCurveDisplay = value; }
        }

        public string BeginLineDisplay
        {
            get { return beginLineDisplay; }
            set { ThrowIfReadOnly();
                  beginLineDisplay = value; }
        }

        public string BeginSplineDisplay
        {
            get { return beginSplineDisplay; }
            set { ThrowIfReadOnly();
                  beginSplineDisplay = value; }
        }

        public string BeginThreePtCurveDisplay
        {
            get { return beginThreePtCurveDisplay; }
            set { ThrowIfReadOnly();
                  beginThreePtCurveDisplay = value; }
        }

        public string CenterAreaDisplay
        {
            get { return centerAreaDisplay; }
            set { ThrowIfReadOnly();
                  centerAreaDisplay = value; }
        }

        public string CloseAreaDisplay
        {
            get { return closeAreaDisplay; }
            set { ThrowIfReadOnly();
                  closeAreaDisplay = value; }
        }

        public string ContinueAreaDisplay
        {
            get { return continueAreaDisplay; }
            set { ThrowIfReadOnly();
                  continueAreaDisplay = value; }
        }

        public string ContinueCurveDisplay
        {
            get { return continueCurveDisplay; }
            set { ThrowIfReadOnly();
                  continueCurveDisplay = value; }
        }

        public string ContinueLineDisplay
        {
            get { return continueLineDisplay; }
            set { ThrowIfReadOnly();
                  continueLineDisplay = value; }
        }

        public string ContinueSplineDisplay
        {
            get { return continueSplineDisplay; }
            set { ThrowIfReadOnly();
                  continueSplineDisplay = value; }
        }

        public string ContinueThreePtCurveDisplay
        {
            get { return continueThreePtCurveDisplay; }
            set { ThrowIfReadOnly();
                  continueThreePtCurveDisplay = value; }
        }

        public string EndCurveDisplay
        {
            get { return endCurveDisplay; }
            set { ThrowIfReadOnly();
                  endCurveDisplay = value; }
        }

        public string EndLineDisplay
        {
            get { return endLineDisplay; }
            set { ThrowIfReadOnly();
                  endLineDisplay = value; }
        }

        public string EndSplineDisplay
        {
            get { return endSplineDisplay; }
            set { ThrowIfReadOnly();
                  endSplineDisplay = value; }
        }

        public string EndThreePtCurveDisplay
        {
            get { return endThreePtCurveDisplay; }
            set { ThrowIfReadOnly();
                  endThreePtCurveDisplay = value; }
        }

        public string NoneDisplay
        {
            get { return noneDisplay; }
            set { ThrowIfReadOnly();
                  noneDisplay = value; }
        }

        public string ReopenLastAreaDisplay
        {
            get { return reopenLastAreaDisplay; }
            set { ThrowIfReadOnly();
                  reopenLastAreaDisplay = value; }
        }

        public string ReopenLastLineDisplay
        {
            get { return reopenLastLineDisplay; }
            set { ThrowIfReadOnly();
                  reopenLastLineDisplay = value; }
        }

        public string CloseLineDisplay
        {
            get { return closeLineDisplay; }
            set { ThrowIfReadOnly();
                  closeLineDisplay = value; }
        }

        //
        // instance methods
        //
        public string GetDisplayLineworksRole( Alrinor.Sprout.Geometry.Contracts.IPoint3 point, Alrinor.Sprout.Dom.Features.IFeature feature, int index = -1 )
        {
            if( point == null ) throw new ArgumentNullException( "point" );
            if( feature == null ) throw new ArgumentNullException( "feature" );

            var role = point.LineworkRole( feature, index );
            if( LineworksMap.TryGetValue( role, out var roleLookup ) == true )
            {
                return roleLookup.Invoke( this );
            }

            return NoneDisplay;
        }

        public string GetDisplayLineworksRole( LineworksRole role  )
        {
            if ( LineworksMap.TryGetValue( role, out var roleLookup ) == true )
            {
                return roleLookup.Invoke( this );
            }

            return NoneDisplay;
        }

        private static FeatureCodingSettings CreateLocalizedDefaults()
        {
            var ret = new FeatureCodingSettings();

            ret.BeginAreaDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.BeginArea );
            ret.BeginCurveDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.BeginCurve );
            ret.BeginLineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.BeginLine );
            ret.BeginSplineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.BeginSpline );
            ret.BeginThreePtCurveDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.BeginThreePtCurve );
            ret.CenterAreaDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.CenterArea );
            ret.CloseAreaDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.CloseArea );
            ret.ContinueAreaDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.ContinueArea );
            ret.ContinueCurveDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.ContinueCurve );
            ret.ContinueLineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.ContinueLine );
            ret.ContinueSplineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.ContinueSpline );
            ret.ContinueThreePtCurveDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.ContinueThreePtCurve );
            ret.EndCurveDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.EndCurve );
            ret.EndLineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.EndLine );
            ret.EndSplineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.EndSpline );
            ret.EndThreePtCurveDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.EndThreePtCurve );
            ret.NoneDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.None );
            ret.ReopenLastAreaDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.ReopenLastArea );
            ret.ReopenLastLineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.ReopenLastLine );
            ret.CloseLineDisplay = EnumTranslationProvider.GetTranslation( LineworksRole.CloseLine );

            return (FeatureCodingSettings)ret.AsReadOnly();
        }

        private static void LoadMap()
        {
            LineworksMap[LineworksRole.BeginArea] = s => s.BeginAreaDisplay;
            LineworksMap[LineworksRole.BeginLine] = s => s.BeginLineDisplay;
            LineworksMap[LineworksRole.BeginCurve] = s => s.BeginCurveDisplay;
            LineworksMap[LineworksRole.BeginSpline] = s => s.BeginSplineDisplay;
            LineworksMap[LineworksRole.BeginThreePtCurve] = s => s.BeginThreePtCurveDisplay;
            LineworksMap[LineworksRole.CenterArea] = s => s.CenterAreaDisplay;
            LineworksMap[LineworksRole.CloseArea] = s => s.CloseAreaDisplay;
            LineworksMap[LineworksRole.ReopenLastArea] = s => s.ReopenLastAreaDisplay;
            LineworksMap[LineworksRole.ReopenLastLine] = s => s.ReopenLastLineDisplay;
            LineworksMap[LineworksRole.ContinueArea] = s => s.ContinueAreaDisplay;
            LineworksMap[LineworksRole.ContinueLine] = s => s.ContinueLineDisplay;
            LineworksMap[LineworksRole.ContinueCurve] = s => s.ContinueCurveDisplay;
            LineworksMap[LineworksRole.ContinueSpline] = s => s.ContinueSplineDisplay;
            LineworksMap[LineworksRole.ContinueThreePtCurve] = s => s.ContinueThreePtCurveDisplay;
            LineworksMap[LineworksRole.None] = s => s.NoneDisplay;
            LineworksMap[LineworksRole.EndLine] = s => s.EndLineDisplay;
            LineworksMap[LineworksRole.EndCurve] = s => s.EndCurveDisplay;
            LineworksMap[LineworksRole.EndSpline] = s => s.EndSplineDisplay;
            LineworksMap[LineworksRole.EndThreePtCurve] = s => s.EndThreePtCurveDisplay;
            LineworksMap[LineworksRole.CloseLine] = s => s.CloseLineDisplay;
        }
    }
}
