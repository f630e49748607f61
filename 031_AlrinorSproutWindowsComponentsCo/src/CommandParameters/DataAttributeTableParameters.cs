/*
 * Bundles a code identifier, its code kind and an optional data source with the document context
 * for a command that works on attribute data. All three values are set once at construction and
 * exposed read-only.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class DataAttributeTableParameters : GenericCommandParameters
    {
        private readonly string codeId;

        private readonly CodeKind codeKind;

        private readonly IDataSource dataSource;

        public string CodeId
        {
            get
            {
                return codeId;
            }
        }

        public CodeKind CodeKind
        {
            get
            {
                return codeKind;
            }
        }

        public IDataSource DataSource
        {
            get
            {
                return dataSource;
            }
        }

        public DataAttributeTableParameters(IDocumentContext documentContext, string codeId, CodeKind codeKind)
            : this(documentContext, codeId, codeKind, null)
        {
        }

        /// <summary>
        /// The three-argument constructor passes null here, so DataSource may be null. The codeId
        /// check runs only after the base constructor has finished.
        /// </summary>
        public DataAttributeTableParameters(IDocumentContext documentContext, string codeId, CodeKind codeKind, IDataSource dataSource)
            : base(documentContext)
        {
            // An empty string is rejected the same way as null, and both throw
            // ArgumentNullException.
            if (string.IsNullOrEmpty(codeId))
            {
                throw new ArgumentNullException("codeId");
            }

            this.codeId = codeId;
            this.codeKind = codeKind;
            this.dataSource = dataSource;
        }
    }
}
