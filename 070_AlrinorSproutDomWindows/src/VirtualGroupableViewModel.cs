namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Dom.Extended;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GroupableMetadata))]
    public class VirtualGroupableViewModel : SproutDomainViewModel, IContainsExtendedDomainObject, IGroupable
    {
        private IDataSource dataSource;
        private ExtendedDomainObjectProvider extendedDomainObjectProvider;

        #region Constructors

        public VirtualGroupableViewModel(VirtualGroupable boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new System.ArgumentNullException(nameof(boxedObject));
            BoxedObject = boxedObject;
        }

        protected VirtualGroupableViewModel()
        {
        }

        #endregion
        #region Properties

        public IDataSource DataSource
        {
            get
            {
                return dataSource;
            }

            set
            {
                if (value != dataSource)
                {
                    dataSource = value;
                    base.RaisePropertyChangedEvent("DataSource");
                }
            }
        }

        /// <summary>
        /// Gets the 'parent' object for all extended domain objects that have
        /// been attached to the current <see cref="VirtualGroupableViewModel" />. 
        /// </summary>
        public ExtendedDomainObject Extended
        {
            get { return this.ExtendedDomainObjectProvider.Extended; }
        }

        /// <summary>
        /// Gets the extended domain object container.
        /// </summary>
        private ExtendedDomainObjectProvider ExtendedDomainObjectProvider
        {
            get { return extendedDomainObjectProvider ?? (extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this)); }
        }

        /// <summary>
        /// Gets or sets the ExtendedDomainObject factory delegate that is used to create the (type-specific) <see cref="ExtendedDomainObject" />-derived instances.
        /// </summary>
        public Func<ExtendedDomainObject> ExtendedDomainObjectFactory
        {
            get { return this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory; }
            set { this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value; }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Creates an extended object of the given type associated with the current 'parent'.
        /// </summary>
        public T CreateExtended<T>(IPerspective perspective) where T : ExtendedDomainObject
        {
            return this.ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
        }

        /// <summary>
        /// Prepares all extensions attached to this <see cref="VirtualGroupableViewModel" />
        /// for use in the specified <see cref="IPerspective" />.
        /// </summary>
        public void PrepareExtended(IPerspective perspective)
        {
            this.ExtendedDomainObjectProvider.PrepareExtended(perspective);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IGroupable"/> 
        /// is equal to the current <see cref="VirtualGroupableViewModel"/>.
        /// </summary>
        /// <param name="other">The other <see cref="IGroupable"/> to compare 
        /// with the current <see cref="VirtualGroupableViewModel"/>.</param>
        /// <returns><c>true</c> if the parameter and the current 
        /// <see cref="VirtualGroupableViewModel"/> are both null or both valid 
        /// instances and equal to each other; otherwise, 
        /// <c>false</c>.</returns>
        public bool Equals(IGroupable other)
        {
            return GroupableMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
