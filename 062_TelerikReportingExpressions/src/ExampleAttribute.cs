using System;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// This attribute is used to describe function's functionality with an example.
    /// </summary>     
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method , AllowMultiple = true)]
    public class ExampleAttribute : Attribute
    {
        #region Constructors and Destructor
        /// <summary>
        /// The default constructor. You need to set at leat the Text property 
        /// of the attribute if you decide to use this constructor.
        /// </summary>
        public ExampleAttribute()
        {
        }


        /// <summary>
        /// Initializes the attribute with a sample text.
        /// </summary>
        /// <param name="text">A function usage sample.</param>
        public ExampleAttribute(string text) : this()
        {
            this.Text = text;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The piece of text that denotes a usage example.
        /// </summary>
        public string Text { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns True if the reciever attribute is the default one, otherwise false.
        /// </summary>
        /// <returns>True if the reciever is the defaul atttribute, otherwise false.</returns>
        public override bool IsDefaultAttribute()
        {
            // Default is built by the parameterless constructor, so an instance counts as default
            // exactly when its Text is null.
            return this.Equals(Default);
        }


        /// <summary>
        /// Determines whether the reciever is equal to the passed object.
        /// </summary>
        /// <param name="obj">
        /// Object to test for equality.
        /// </param>
        /// <returns>
        /// True if the recievies and the parameter have the same type and
        /// the public property values. False otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // An object of any other type becomes null here, so the result is false.
            return this.Equals(obj as ExampleAttribute);
        }


        /// <summary>
        /// Only Text is compared, ordinal and case-sensitive. A derived attribute with the same
        /// Text is equal too, and so is a different function's example.
        /// </summary>
        bool Equals(ExampleAttribute attr)
        {
            if (attr == null)
                return false;
            if (object.ReferenceEquals(this, attr))
                return true;
            return string.Equals(this.Text, attr.Text);
        }


        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            int hash = 17;
            // The hash uses only Text, matching Equals, so equal attributes hash alike. A null
            // Text is hashed as an empty one.
            hash = hash * 23 + (this.Text ?? "").GetHashCode();
            return hash;
        }
        #endregion

        #region Public Static Properties
        /// <summary>
        /// Represents the default reciever.
        /// </summary>
        public readonly static ExampleAttribute Default = new ExampleAttribute();
        #endregion

        
    }
}
