namespace Alrinor.Sprout.Dom.Windows
{
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Windows;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GroupableMetadata))]
    public abstract class GroupableViewModel : EntityViewModel, IGroupable
    {
        private IDataSource dataSource;

        #region Constructors

        protected GroupableViewModel()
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

        #endregion
        #region Methods

        /// <summary>
        /// Determines whether the specified <see cref="IGroupable"/> 
        /// is equal to the current <see cref="GroupableViewModel"/>.
        /// </summary>
        /// <param name="other">The other <see cref="IGroupable"/> to compare 
        /// with the current <see cref="GroupableViewModel"/>.</param>
        /// <returns><c>true</c> if the parameter and the current 
        /// <see cref="GroupableViewModel"/> are both null or both valid 
        /// instances and equal to each other; otherwise, 
        /// <c>false</c>.</returns>
        public bool Equals(IGroupable other)
        {
            return GroupableMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
