using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Windows.Coding
{
    [MetadataType(typeof(CodeMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CodeViewModel : SproutDomainViewModel, IContainsExtendedDomainObject, ICode, IMetadataProvider, IEquatable<ICode>
    {
        #region Implement IContainsExtendedDomainObject

        private ExtendedDomainObjectProvider extendedDomainObjectProvider;
        private ExtendedDomainObjectProvider ExtendedDomainObjectProvider
            => extendedDomainObjectProvider ?? (extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this));

        public ExtendedDomainObject Extended => ExtendedDomainObjectProvider.Extended;

        /// <summary>
        /// This function will be used to create an instance of an ExtendedDomainObject for a respective data type
        /// </summary>
        public Func<ExtendedDomainObject> ExtendedDomainObjectFactory
        {
            get => ExtendedDomainObjectProvider.ExtendedDomainObjectFactory;
            set => ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value;
        }

        public T CreateExtended<T>(IPerspective perspective) where T : ExtendedDomainObject
        {
            return ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
        }

        /// <summary>
        /// Call this method to ensure that an extended domain object of appropriate type is present and associated with given perspective.
        /// </summary>
        /// <param name="perspective">The perspective for which to retrieve the extended object.</param>
        public void PrepareExtended(IPerspective perspective)
        {
            ExtendedDomainObjectProvider.PrepareExtended(perspective);
        }

        #endregion

        public CodeViewModel(Alrinor.Sprout.Dom.Coding.Code boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        protected CodeViewModel()
        {
            blockReferences = new List<IBlockReference>();
            attributes = new List<ICodeAttribute>();
            codeKindViewModel = new Lazy<EnumViewModel>((Func<EnumViewModel>) CreateCodeKindViewModel);
            stringableCodeViewModel = new Lazy<EnumViewModel>((Func<EnumViewModel>) CreateStringableCodeViewModel);
            styleSourceViewModel = new Lazy<EnumViewModel>((Func<EnumViewModel>) CreateStyleSourceViewModel);
        }

        #region property Name

        private string name;

        public string Name
        {
            get => name;
            set
            {
                if (object.Equals(value, name)) return;
                name = value;
                RaisePropertyChangedEvent("Name");
            }
        }
        #endregion

        #region property Description

        private string description;

        public string Description
        {
            get => description;
            set
            {
                if (object.Equals(value, description)) return;
                description = value;
                RaisePropertyChangedEvent("Description");
            }
        }
        #endregion

        #region property QuickCode

        private string quickCode;

        public string QuickCode
        {
            get => quickCode;
            set
            {
                if (object.Equals(value, quickCode)) return;
                quickCode = value;
                RaisePropertyChangedEvent("QuickCode");
            }
        }
        #endregion

        #region property CodeKindViewModel

        private Lazy<EnumViewModel> codeKindViewModel;
        public EnumViewModel CodeKindViewModel => codeKindViewModel.Value;

        #endregion

        #region property CodeKind

        private CodeKind codeKind;

        public CodeKind CodeKind
        {
            get => codeKind;
            set
            {
                codeKind = value;
                RaisePropertyChangedEvent("CodeKind");
                if (codeKindViewModel.IsValueCreated)
                    codeKindViewModel.Value.Value = codeKind;
            }
        }

        private void UpdateCodeKind(object sender, PropertyChangedEventArgs e)
        {
            codeKind = (CodeKind)codeKindViewModel.Value.Value;
            RaisePropertyChangedEvent("CodeKind");
        }

        private EnumViewModel CreateCodeKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof (Alrinor.Sprout.Dom.Coding.CodeKind), codeKind);
            viewModel.PropertyChanged += UpdateCodeKind;
            return viewModel;
        }
        #endregion

        #region property StringableCodeViewModel

        private Lazy<EnumViewModel> stringableCodeViewModel;
        public EnumViewModel StringableCodeViewModel => stringableCodeViewModel.Value;

        #endregion

        #region property StringableCode

        private StringableCode stringableCode;

        public StringableCode StringableCode
        {
            get => stringableCode;
            set
            {
                stringableCode = value;
                RaisePropertyChangedEvent("StringableCode");
                if (stringableCodeViewModel.IsValueCreated)
                    stringableCodeViewModel.Value.Value = stringableCode;
            }
        }

        private void UpdateStringableCode(object sender, PropertyChangedEventArgs e)
        {
            stringableCode = (StringableCode)(object)stringableCodeViewModel.Value.Value;
            RaisePropertyChangedEvent("StringableCode");
        }

        private EnumViewModel CreateStringableCodeViewModel()
        {
            var viewModel = new EnumViewModel(typeof (Alrinor.Sprout.Dom.Coding.StringableCode), stringableCode);
            viewModel.PropertyChanged += UpdateStringableCode;
            return viewModel;
        }
        #endregion

        #region property IncludeInSurface

        private bool includeInSurface;

        public bool IncludeInSurface
        {
            get => includeInSurface;
            set
            {
                if (!object.Equals(value, includeInSurface))
                {
                    includeInSurface = value;
                    RaisePropertyChangedEvent("IncludeInSurface");
                }
            }
        }
        #endregion

        #region property BreaklineInSurface

        private bool breaklineInSurface;

        public bool BreaklineInSurface {
            get => breaklineInSurface;
            set
            {
                if (object.Equals(value, breaklineInSurface)) return;
                breaklineInSurface = value;
                RaisePropertyChangedEvent("BreaklineInSurface");
            }
        }
        #endregion

        #region property StyleSourceViewModel

        private Lazy<EnumViewModel> styleSourceViewModel;
        public EnumViewModel StyleSourceViewModel => styleSourceViewModel.Value;

        #endregion

        #region property StyleSource

        private FeatureStyleSource styleSource;

        public FeatureStyleSource StyleSource
        {
            get => styleSource;
            set
            {
                styleSource = value;
                RaisePropertyChangedEvent("StyleSource");
                if (styleSourceViewModel.IsValueCreated)
                    styleSourceViewModel.Value.Value = styleSource;
            }
        }

        private void UpdateStyleSource(object sender, PropertyChangedEventArgs e)
        {
            styleSource = (FeatureStyleSource)styleSourceViewModel.Value.Value;
            RaisePropertyChangedEvent("StyleSource");
        }

        private EnumViewModel CreateStyleSourceViewModel()
        {
            var viewModel = new EnumViewModel(typeof (Alrinor.Sprout.Dom.Features.FeatureStyleSource), styleSource);
            viewModel.PropertyChanged += UpdateStyleSource;
            return viewModel;
        }
        #endregion

        #region property Style

        private IFeatureStyle style;

        public IFeatureStyle Style
        {
            get => style;
            set
            {
                if (value != style)
                {
                    style = value;
                    RaisePropertyChangedEvent("Style");
                }
            }
        }
        #endregion

        #region property Layer

        private ILayer layer;

        public ILayer Layer
        {
            get => layer;
            set
            {
                if (value != layer)
                {
                    layer = value;
                    RaisePropertyChangedEvent("Layer");
                }
            }
        }
        #endregion

        #region property BlockReferences

        private List<IBlockReference> blockReferences;

        /// <summary>
        /// contains references to blocks including this code
        /// </summary>
        public List<IBlockReference> BlockReferences
        {
            get => blockReferences;
            private set
            {
                if (!object.Equals(value, blockReferences))
                {
                    blockReferences = value;
                    RaisePropertyChangedEvent("BlockReferences");
                }
            }
        }
        #endregion

        #region property Attributes

        private List<ICodeAttribute> attributes;

        /// <summary>
        /// contains the attributes set for this code
        /// </summary>
        public List<ICodeAttribute> Attributes
        {
            get => attributes;
            private set
            {
                if (!object.Equals(value, attributes))
                {
                    attributes = value;
                    RaisePropertyChangedEvent("Attributes");
                }
            }
        }
        #endregion

        public bool Equals(ICode other) => CodeMetadata.AreEqual(this, other);
    }
}
