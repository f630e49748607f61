namespace Alrinor.Sprout.Dom.Windows.Features
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// A class that represents an available line style.
    /// </summary>
    [MetadataType(typeof(LineStyleMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class LineStyleViewModel : GroupableViewModel, ILineStyle
    {
        #region Member Variables
        /// <summary>
        /// The name of the line style.
        /// </summary>
        private string name;

        /// <summary>
        /// The description of the line style.
        /// </summary>
        private string description;

        /// <summary>
        /// The definition of the line style.
        /// </summary>
        private string definition;

        /// <summary>
        /// The shape files used for text type line styles.
        /// </summary>
        private IDictionary<string, byte[]> shapeFiles;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the LineStyleViewModel class with specified boxed object.
        /// </summary>
        /// <param name="boxedObject">Specifies the boxed object.</param>
        public LineStyleViewModel(LineStyle boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the LineStyleViewModel class.
        /// </summary>
        protected LineStyleViewModel()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the name of the line style.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (object.Equals(value, name))
                {
                    return;
                }

                name = value;
                this.RaisePropertyChangedEvent("Name");
            }
        }

        /// <summary>
        /// Gets or sets the description of the line style.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (object.Equals(value, description))
                {
                    return;
                }

                description = value;
                this.RaisePropertyChangedEvent("Description");
            }
        }

        /// <summary>
        /// Gets or sets the definition of the line style.
        /// </summary>
        public string Definition
        {
            get
            {
                return definition;
            }

            set
            {
                if (object.Equals(value, definition))
                {
                    return;
                }

                definition = value;
                this.RaisePropertyChangedEvent("Definition");
            }
        }

        /// <summary>
        /// Gets or sets the shape files used for text type line styles.
        /// </summary>
        public IDictionary<string, byte[]> ShapeFiles
        {
            get
            {
                return shapeFiles;
            }

            set
            {
                if (object.Equals(value, shapeFiles))
                {
                    return;
                }

                shapeFiles = value;
                this.RaisePropertyChangedEvent("ShapeFiles");
            }
        }
        #endregion
        #region IEquatable Members
        /// <summary>
        /// Indicates whether the current line style instance is equal to another line style instance.
        /// </summary>
        /// <param name="other">The other line style.</param>
        /// <returns>True if the other line style is equal to the current line style instance; 
        /// otherwise false.</returns>
        public bool Equals(ILineStyle other)
        {
            return LineStyleMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
