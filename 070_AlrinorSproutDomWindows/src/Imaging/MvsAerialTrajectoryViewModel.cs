namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Windows.Properties;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(MvsAerialTrajectoryMetadata))]
    public class MvsAerialTrajectoryViewModel : MvsTrajectoryViewModel, IValidationRuleProvider, IMvsAerialTrajectory, IMvsTrajectory, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IMvsTrajectory>, IEquatable<IMvsAerialTrajectory>
    {
        private List<IGNSSTrack> tracks;

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple<string>(this, () => this.Name, new Func<string>(this.ValidateName));
        }

        private string ValidateName()
        {
            if (string.IsNullOrEmpty(Name))
            {
                return Resources.ToolTip_Field_Name_Is_Empty;
            }
            return string.Empty;
        }

        public MvsAerialTrajectoryViewModel(MvsAerialTrajectory boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Loc.Msg(0x92));
            }
            base.BoxedObject = boxedObject;
        }

        protected MvsAerialTrajectoryViewModel()
        {
            this.tracks = new List<IGNSSTrack>();
        }

        public List<IGNSSTrack> Tracks
        {
            get => 
                this.tracks;
            private set
            {
                if (!object.Equals(value, this.tracks))
                {
                    this.tracks = value;
                    base.RaisePropertyChangedEvent(Loc.Msg(0x96E0));
                }
            }
        }

        public bool Equals(IMvsAerialTrajectory other) => 
            MvsAerialTrajectoryMetadata.AreEqual(this, other);
    }
}
