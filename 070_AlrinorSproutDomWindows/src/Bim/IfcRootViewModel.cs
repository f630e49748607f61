namespace Alrinor.Sprout.Dom.Windows.Bim
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;


    /// <summary>
    /// This is a generated class and not meant to be modified manually.
    /// </summary>
    [MetadataType(typeof(IfcRootMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class IfcRootViewModel : SproutDomainViewModel, IIfcRoot, IEquatable<IIfcRoot>
    {
        #region Construction and destruction
        /// <summary>
        /// Default constructor. 
        /// </summary>
        protected IfcRootViewModel()
        {
        }
        #endregion

        #region Fields
        private string name;
        private string description;
        #endregion

        #region Properties

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (!Equals(value, name))
                {
                    name = value;
                    RaisePropertyChangedEvent("Name");

                }
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (!Equals(value, description))
                {
                    description = value;
                    RaisePropertyChangedEvent("Description");

                }
            }
        }
        #endregion

        #region Methods
        public bool Equals(IIfcRoot other)
        {
            return IfcRootMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
