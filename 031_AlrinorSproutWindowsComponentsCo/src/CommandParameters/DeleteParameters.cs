namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Represents a command parameters for deletion of domain objects.
    /// </summary>
    public sealed class DeleteParameters : BaseCommandParameters
    {
        /// <summary>
        /// Set once by the static constructor and exposed through Converter; the same converter
        /// instance is shared by every binding that uses it.
        /// </summary>
        private static readonly object converter;
        private static readonly System.Lazy<object> converterField = new System.Lazy<object>(() => new GenericOneWayConverter(Convert));
        private IEnumerable<ObjectProvider<Entity>> objectProviders;
        private IEnumerable<IObjectReference> objectReferences;

        #region CONSTRUCTORS

        static DeleteParameters()
        {
            // Forcing the lazy value here means Converter never returns null once the type is
            // initialized.
            converter = converterField.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public DeleteParameters(IDocumentContext documentContext)
            : base(documentContext)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="domainObjectProviders">The domain objects.</param>
        /// <param name="objectReferences">The object references.</param>
        public DeleteParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<Entity>> domainObjectProviders, IEnumerable<IObjectReference> objectReferences)
            : base(documentContext)
        {
            // Either collection may be null; the two-argument constructors pass null for the one
            // they do not take.
            this.ObjectProviders = domainObjectProviders;
            this.ObjectReferences = objectReferences;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="domainObjectProviders">The domain objects.</param>
        public DeleteParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<Entity>> domainObjectProviders)
            : this(documentContext, domainObjectProviders, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="objectReferences">The object references.</param>
        public DeleteParameters(IDocumentContext documentContext, IEnumerable<IObjectReference> objectReferences)
            : this(documentContext, null, objectReferences)
        {
        }

        #endregion // CONSTRUCTORS

        #region PROPERTIES

        /// <summary>
        /// Gets the converter.
        /// </summary>
        public static object Converter
        {
            get
            {
                return converter;
            }
        }

        /// <summary>
        /// Gets an enumeration of domain objects to delete.
        /// </summary>
        public IEnumerable<ObjectProvider<Entity>> ObjectProviders
        {
            get
            {
                return this.objectProviders;
            }

            set
            {
                this.objectProviders = value;
            }
        }

        /// <summary>
        /// Gets an enumeration of object references to delete.
        /// </summary>
        public IEnumerable<IObjectReference> ObjectReferences
        {
            get
            {
                return this.objectReferences;
            }

            set
            {
                this.objectReferences = value;
            }
        }

        #endregion // PROPERTIES

        #region METHODS

        /// <summary>
        /// Builds parameters from bound values: one value gives a context-only instance, two values
        /// add the selected items. Any other count, a missing context, a non-enumerable selection,
        /// or a selection with no convertible entities yields null.
        /// </summary>
        private static object Convert(object[] values)
        {
            switch (values.Length)
            {
                case 1:
                    var documentContext1 = values[0] as IDocumentContext;
                    if (documentContext1 == null)
                    {
                        return null;
                    }

                    return new DeleteParameters(documentContext1);
                case 2:
                    var documentContext2 = values[0] as IDocumentContext;
                    if (documentContext2 == null)
                    {
                        return null;
                    }

                    // A single selected object that is not a collection also yields null, so the
                    // selection must be bound as a list.
                    var domainObjects = values[1] as IEnumerable<object>;
                    if (domainObjects == null)
                    {
                        return null;
                    }

                    // Items that ObjectProvider<Entity>.TryCreate cannot wrap are dropped; for
                    // example, three selected items of which one converts give a list of one.
                    var objectProviders = domainObjects.Select(ObjectProvider<Entity>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
                    // Returning null rather than an empty parameter object lets a command treat a
                    // selection with nothing deletable as no parameter.
                    if (objectProviders.Count == 0)
                    {
                        return null;
                    }

                    return new DeleteParameters(documentContext2, objectProviders);
                default:
                    return null;
            }
        }

        #endregion // METHODS
    }
}
