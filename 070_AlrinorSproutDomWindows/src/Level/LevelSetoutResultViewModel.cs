using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Level
{
    [MetadataType(typeof(LevelSetoutResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class LevelSetoutResultViewModel : SproutDomainViewModel, ILevelSetoutResult, IMetadataProvider, IEquatable<ILevelSetoutResult>
    {
        private Lazy<EnumViewModel> deltaKindViewModel;

        private SetoutResultDeltaKind deltaKind;

        private double deltaHeight;

        private double deltaHeightDifference;

        private double deltaDistance;

        [ExcludeFromCodeCoverage]
        public LevelSetoutResultViewModel(LevelSetoutResult boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            base.BoxedObject = boxedObject;
        }

        [ExcludeFromCodeCoverage]
        protected LevelSetoutResultViewModel()
        {
            deltaHeight = Double.NaN;
            deltaHeightDifference = Double.NaN;
            deltaDistance = Double.NaN;
            deltaKindViewModel = new Lazy<EnumViewModel>(CreateDeltaKindViewModel);
        }

        public EnumViewModel DeltaKindViewModel
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return deltaKindViewModel.Value;
            }
        }

        public SetoutResultDeltaKind DeltaKind
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return deltaKind;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                deltaKind = value;
                RaisePropertyChangedEvent(nameof(DeltaKind));
                if (deltaKindViewModel.IsValueCreated)
                {
                    deltaKindViewModel.Value.Value = deltaKind;
                }
            }
        }

        public double DeltaHeight
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return deltaHeight;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, deltaHeight))
                {
                    return;
                }
                deltaHeight = value;
                RaisePropertyChangedEvent(nameof(DeltaHeight));
            }
        }

        public double DeltaHeightDifference
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return deltaHeightDifference;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, deltaHeightDifference))
                {
                    return;
                }
                deltaHeightDifference = value;
                RaisePropertyChangedEvent(nameof(DeltaHeightDifference));
            }
        }

        public double DeltaDistance
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return deltaDistance;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, deltaDistance))
                {
                    return;
                }
                deltaDistance = value;
                RaisePropertyChangedEvent(nameof(DeltaDistance));
            }
        }

        [ExcludeFromCodeCoverage]
        public bool Equals(ILevelSetoutResult other)
        {
            return LevelSetoutResultMetadata.AreEqual(this, other);
        }

        [ExcludeFromCodeCoverage]
        private void UpdateDeltaKind(object sender, PropertyChangedEventArgs e)
        {
            deltaKind = (SetoutResultDeltaKind)deltaKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(DeltaKind));
        }

        [ExcludeFromCodeCoverage]
        private EnumViewModel CreateDeltaKindViewModel()
        {
            var result = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(SetoutResultDeltaKind), Value = deltaKind };
            result.PropertyChanged += UpdateDeltaKind;
            return result;
        }
    }
}
