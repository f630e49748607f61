namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;


    /// <summary>
    /// This is a generated class and not meant to be modified manually.
    /// </summary>
    [MetadataType(typeof(CogoApplicationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class CogoApplicationViewModel : ApplicationEntityViewModel, ICogoApplication, IEquatable<ICogoApplication>
    {
        #region Construction and destruction

        protected CogoApplicationViewModel()
        {
            applicationSourceViewModel = new Lazy<EnumViewModel>(CreateApplicationSourceViewModel);
        }

        public CogoApplicationViewModel(CogoApplication boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = (CogoApplication)boxedObject;

        }
        #endregion

        #region Fields
        private Lazy<EnumViewModel> applicationSourceViewModel;
        private CogoApplicationSource applicationSource;
        private ICogoParameter parameter;
        private List<ICogoResult> results;
        #endregion

        #region Properties

        public EnumViewModel ApplicationSourceViewModel
        {
            get
            {
                return applicationSourceViewModel.Value;
            }
        }

        public CogoApplicationSource ApplicationSource
        {
            get
            {
                return applicationSource;
            }
            set
            {
                applicationSource = value;
                RaisePropertyChangedEvent("ApplicationSource");

                if (applicationSourceViewModel.IsValueCreated)
                    applicationSourceViewModel.Value.Value = applicationSource;
            }
        }

        public ICogoParameter Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                if (value != parameter)
                {
                    parameter = value;
                    RaisePropertyChangedEvent("Parameter");

                }
            }
        }

        public List<ICogoResult> Results
        {
            get
            {
                return results;
            }
            private set
            {
                if (!Equals(value, results))
                {
                    results = value;
                    RaisePropertyChangedEvent("Results");
                }
            }
        }
        #endregion

        #region Methods
        public bool Equals(ICogoApplication other)
        {
            return CogoApplicationMetadata.AreEqual(this, other);
        }

        #region UpdateApplicationSource
        private void UpdateApplicationSource(object sender, PropertyChangedEventArgs e)
        {
            applicationSource = (CogoApplicationSource)this.applicationSourceViewModel.Value.Value;
            RaisePropertyChangedEvent("ApplicationSource");
        }
        #endregion
        #region ApplicationSourceViewModel Factory methods
        private EnumViewModel CreateApplicationSourceViewModel()
        {
            var viewModel = new EnumViewModel(typeof(CogoApplicationSource), this.applicationSource);
            viewModel.PropertyChanged += UpdateApplicationSource;
            return viewModel;
        }
        #endregion
        #endregion
    }
}
