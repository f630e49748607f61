namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///     Defines a General Export Options object which provides properties
    ///     that can be set when the ExportOptionsStatement custom config property is set to General Export Options.
    /// </summary>
    [MetadataType(typeof(GeneralExportOptionsMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GeneralExportOptions : DomainObject, IGeneralExportOptions, IEquatable<IGeneralExportOptions>, IEquatable<GeneralExportOptions>
    {
        private static readonly EqualsBuilder<GeneralExportOptions> EqualsBuilder;

        private static readonly HashCodeBuilder<GeneralExportOptions> HashCodeBuilder;

        /// <summary>
        ///     The create a subdirectory for each export result.
        ///     <para>Default value is <c>false</c>.</para>
        ///     <para>When set to true, the Job export creates a subdirectory instead of storing export results in the export target
        ///         directory.
        ///         <para />
        ///     </para>
        ///     <para>Nullable: <c>False</c>.</para>
        /// </summary>
        [DataMember(Name = "cs")]
        private bool createSubdirectory;

        /// <summary>
        ///     The create an export archive for all export results.
        ///     <para>Default value is <c>false</c>.</para>
        ///     <para>When set to true, the job export creates an archive of all export results after job export is complete.</para>
        ///     <para>Nullable: <c>False</c>.</para>
        /// </summary>
        [DataMember(Name = "ca")]
        private bool createArchive;

        static GeneralExportOptions()
        {
            EqualsBuilder = new EqualsBuilder<GeneralExportOptions>()
                .Include<bool>((a) => a.CreateSubdirectory)
                .Include<bool>((a) => a.CreateArchive)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<GeneralExportOptions>()
                .Include<bool>((a) => a.CreateSubdirectory)
                .Include<bool>((a) => a.CreateArchive)
                .Compile();
        }

        /// <summary>Initializes a new instance of the <see cref="GeneralExportOptions" /> class.</summary>
        public GeneralExportOptions()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="GeneralExportOptions" /> class.</summary>
        /// <param name="other">The other object to copy from.</param>
        public GeneralExportOptions(GeneralExportOptions other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the job's export creates a subdirectory instead of storing
        ///     export results in the export target directory
        /// </summary>
        /// <value>
        ///     Default value is <c>false</c>.
        ///     When set to true, job's export creates a subdirectory instead of storing export results in
        ///     the export target directory.
        /// </value>
        public bool CreateSubdirectory
        {
            get => this.createSubdirectory;

            set
            {
                this.ThrowIfReadOnly();

                this.createSubdirectory = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the job export creates an archive of all export results
        /// </summary>
        /// <value>
        ///     Default value is <c>false</c>.
        ///     When set to true, the job export creates an archive of all export results after job export is complete.
        /// </value>
        public bool CreateArchive
        {
            get => this.createArchive;

            set
            {
                this.ThrowIfReadOnly();

                this.createArchive = value;
            }
        }

        /// <summary>Compares the current GeneralExportOptions object to the specified GeneralExportOptions object.</summary>
        /// <param name="other"><c>null</c> or the GeneralExportOptions object to compare to the current instance.</param>
        /// <returns>
        ///     A Boolean value indicating whether the current GeneralExportOptions is equivalent to the specified
        ///     GeneralExportOptions.
        /// </returns>
        /// <remarks>
        ///     Note, that a clone of a GeneralExportOptions object compares equal to the original object.
        /// </remarks>
        /// <exclude />
        public bool Equals(GeneralExportOptions other)
        {
            return other != null && this.GetType() == other.GetType()
                                 && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>Compares the current GeneralExportOptions object to the specified object.</summary>
        /// <param name="obj">
        ///     <c>null</c> or the object to compare to the current GeneralExportOptions object. If this object is
        ///     not of type GeneralExportOptions, the return value is <c>false</c>.
        /// </param>
        /// <returns>
        ///     A Boolean value indicating whether the current GeneralExportOptions object is of the same type as the parameter
        ///     <c>obj</c> and equivalent to the parameter <c>obj</c>.
        /// </returns>
        /// <remarks>
        ///     Note, that a clone of a GeneralExportOptions object compares equal to the original object.
        /// </remarks>
        /// <exclude />
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GeneralExportOptions);
        }

        /// <summary>Compares the current GeneralExportOptions object to the specified IGeneralExportOptions object.</summary>
        /// <param name="other">
        ///     <c>null</c> or the IGeneralExportOptions object to compare to the current GeneralExportOptions
        ///     object.
        /// </param>
        /// <returns>
        ///     A Boolean value indicating whether the current GeneralExportOptions object is equivalent to the parameter
        ///     <c>other</c>.
        /// </returns>
        /// <remarks>
        ///     Note, that a clone of a GeneralExportOptions object compares equal to the original object.
        ///     <para> Implemented in <see cref="GeneralExportOptionsMetadata" />.</para>
        /// </remarks>
        /// <exclude />
        public bool Equals(IGeneralExportOptions other)
        {
            return GeneralExportOptionsMetadata.AreEqual(this, other);
        }

        /// <summary>Gets the hash code for the current GeneralExportOptions object.</summary>
        /// <returns>An integer value that specifies the hash code for the current GeneralExportOptions object.</returns>
        /// <remarks>
        ///     The hash code is computed using all properties except read-only properties.
        ///     <para> Properties that are read-only by design are: ReadOnly.</para>
        /// </remarks>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>Makes the GeneralExportOptions object read-only.</summary>
        /// <returns>The same GeneralExportOptions object, now read-only.</returns>
        public GeneralExportOptions AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>Makes the GeneralExportOptions object constant.</summary>
        /// <returns>The same GeneralExportOptions object, now constant.</returns>
        public GeneralExportOptions AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        // class GeneralExportOptions
    }
}
