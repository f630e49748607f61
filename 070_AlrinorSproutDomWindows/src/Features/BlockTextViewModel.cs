/*
 * Abstract base view model for block text kinds, holding a tag, an owning feature and a
 * BlockAttributeMode. The mode is mirrored into an EnumViewModel that is built only on the first
 * read of ModeViewModel. After that, code-side writes to Mode are pushed into it, and its own
 * PropertyChanged events are fed back through UpdateMode. The block attribute and attribute
 * definition view models derive from it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    /// <summary>
    /// Represents the viewmodel portion of a block text.
    /// </summary>
    /// <remarks>
    /// <para>Changes should be done in a derived class to prevent merging conflicts</para>
    /// </remarks>
    [MetadataType(typeof(BlockTextMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "CodeGen is OK")]
    public abstract class BlockTextViewModel : SproutDomainViewModel, IBlockText, IEquatable<IBlockText>
    {
        #region Fields

        private string tag;
        private IFeature feature;
        private Lazy<EnumViewModel> modeViewModel;
        private BlockAttributeMode mode;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected BlockTextViewModel()
        {
            // Deferring creation means no EnumViewModel or event subscription exists until
            // ModeViewModel is read.
            modeViewModel = new Lazy<EnumViewModel>(CreateModeViewModel);
        }

        #endregion

        #region Public Properties

        public string Tag
        {
            get { return tag; }
            set
            {
                if (Equals(value, tag)) return;
                tag = value;
                RaisePropertyChangedEvent("Tag");
            }
        }

        public IFeature Feature
        {
            get { return feature; }
            set
            {
                // IFeature is an interface, so == compares references: a different but equal
                // instance still counts as a change.
                if (value == feature) return;
                feature = value;
                RaisePropertyChangedEvent("Feature");
            }
        }

        public EnumViewModel ModeViewModel
        {
            get { return modeViewModel.Value; }
        }

        public BlockAttributeMode Mode
        {
            get { return mode; }
            set
            {
                // No equality check here, so every assignment raises Mode, even when the value is
                // the same.
                mode = value;
                RaisePropertyChangedEvent("Mode");
                // Before the lazy view model exists nothing needs syncing: if Mode is set and
                // ModeViewModel is read afterwards, CreateModeViewModel seeds the new view model
                // with that stored value.
                if (modeViewModel.IsValueCreated) modeViewModel.Value.Value = mode;
            }
        }
        #endregion

        #region IEquatable

        public bool Equals(IBlockText other)
        {
            return BlockTextMetadata.AreEqual(this, other);
        }

        #endregion

        /// <summary>Executes when the mode is changed from the ui.</summary>
        private void UpdateMode(object sender, PropertyChangedEventArgs e)
        {
            // The field is written directly rather than through Mode, whose setter would write the
            // value back into the enum view model.
            mode = (BlockAttributeMode)modeViewModel.Value.Value;
            RaisePropertyChangedEvent("Mode");
        }

        private EnumViewModel CreateModeViewModel()
        {
            // Seeded with the current field value, so a mode set before the first read is not
            // lost.
            var viewModel = new EnumViewModel(typeof(BlockAttributeMode), mode);
            viewModel.PropertyChanged += UpdateMode;
            return viewModel;
        }
    }
}
