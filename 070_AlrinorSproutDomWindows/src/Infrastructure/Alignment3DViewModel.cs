namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// Represents a 3D alignment.
    /// </summary>
    [MetadataType(typeof(Alignment3DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class Alignment3DViewModel : SproutDomainViewModel, IAlignment3D
    {
        #region construction / destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="Alignment3DViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// The <see cref="Alignment3D"/> object to wrap.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Occurs if the passed object is null.
        /// </exception>
        public Alignment3DViewModel(Alignment3D boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alignment3DViewModel"/> class.
        /// </summary>
        protected Alignment3DViewModel()
        {
            stateViewModel = new Lazy<EnumViewModel>(CreateStateViewModel);
        }

        #endregion construction / destruction

        #region properties

        /// <summary>
        /// Gets or sets the description of the alignment.
        /// </summary>
        /// <remarks>
        /// This is a description for a user to identify the alignment.
        /// </remarks>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (Object.Equals(value, description))
                    return;

                description = value;
                RaisePropertyChangedEvent("Description");
            }
        }

        /// <summary>
        /// The type of state.
        /// </summary>
        public EnumViewModel StateViewModel
        {
            get { return stateViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the type of state.
        /// </summary>
        public AlignmentState State
        {
            get
            {
                return state;
            }

            set
            {
                state = value;
                RaisePropertyChangedEvent("State");

                if (stateViewModel.IsValueCreated)
                    stateViewModel.Value.Value = state;
            }
        }

        /// <summary>
        /// Gets or sets the shape of the transition including tangential and circular part. 
        /// </summary>
        /// <remarks>
        /// In case of an entity vertical this is a single vertical element with the full stationing.
        /// </remarks>
        public ICurve Shape
        {
            get
            {
                return shape;
            }

            set
            {
                if (object.Equals(value, shape))
                    return;

                shape = value;
                RaisePropertyChangedEvent("Shape");
            }
        }

        /// <summary>
        /// Gets or sets the geometry of the corresponding vertical. Normally vertical elements are defined with a local stationing with
        /// with the horizontal start as an absolute origin. In the dom the stationing of the vertical starts at the origin of the axis and
        /// not at the horizontal start, so the alignment stationing is equal to the alignment vertical stationing.
        /// </summary>
        public IVerticalAlignment Vertical
        {
            get
            {
                return vertical;
            }

            set
            {
                if (value == vertical)
                    return;

                vertical = value;

                RaisePropertyChangedEvent("Vertical");
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Indicates whether the current object is equal to a specified object.
        /// </summary>
        /// <param name="other">The other alignment.</param>
        /// <returns>
        /// <c>true</c> if this object and <paramref name="other"/> have the same value; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IAlignment3D other)
        {
            return Alignment3DMetadata.AreEqual(this, other);
        }

        private void UpdateState(object sender, PropertyChangedEventArgs e)
        {
            state = (AlignmentState) stateViewModel.Value.Value;
            RaisePropertyChangedEvent("State");
        }

        private EnumViewModel CreateStateViewModel()
        {
            var enumViewModel = new EnumViewModel(typeof(AlignmentState), state);
            enumViewModel.PropertyChanged += UpdateState;

            return enumViewModel;
        }

        #endregion methods

        #region fields

        private string description;

        private Lazy<EnumViewModel> stateViewModel;

        private AlignmentState state;

        private ICurve shape;

        private IVerticalAlignment vertical;

        #endregion fields
    }
}
