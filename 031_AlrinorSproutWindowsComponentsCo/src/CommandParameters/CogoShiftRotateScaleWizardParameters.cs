using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameter for the IFC entity label arrangement command.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "WPF Converter is only accessible via this type.")]
    public sealed class CogoShiftRotateScaleWizardParameters : BaseCommandParameters
    {
        /// <summary>
        /// The entities.
        /// </summary>
        private readonly List<ObjectProvider<IEntity>> entities;

        /// <summary>
        /// The IFC objects.
        /// </summary>
        private readonly List<ObjectProvider<IIfcObject>> ifcObjects;

        /// <summary>
        /// The converter
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// The converter.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogoShiftRotateScaleWizardParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="entities">The entities.</param>
        public CogoShiftRotateScaleWizardParameters(IDocumentContext documentContext, IList<ObjectProvider<IEntity>> entities)
            : base(documentContext)
        {
            // Both lists are always created, even when only one kind of object is given, so
            // Entities and IfcObjects are never null, only empty.
            this.entities = new List<ObjectProvider<IEntity>>();
            this.ifcObjects = new List<ObjectProvider<IIfcObject>>();

            // A null list is accepted and leaves Entities empty instead of throwing.
            if (entities != null)
            {
                // The items are copied, so later changes to the caller's list do not reach this
                // parameter object.
                this.entities.AddRange(entities);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogoShiftRotateScaleWizardParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="ifcObjects">The IFC objects.</param>
        public CogoShiftRotateScaleWizardParameters(IDocumentContext documentContext, IList<ObjectProvider<IIfcObject>> ifcObjects)
            : base(documentContext)
        {
            this.entities = new List<ObjectProvider<IEntity>>();
            this.ifcObjects = new List<ObjectProvider<IIfcObject>>();

            if (ifcObjects != null)
            {
                this.ifcObjects.AddRange(ifcObjects);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogoShiftRotateScaleWizardParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="entities">The entities.</param>
        /// <param name="ifcObjects">The IFC objects.</param>
        public CogoShiftRotateScaleWizardParameters(IDocumentContext documentContext, IList<ObjectProvider<IEntity>> entities, IList<ObjectProvider<IIfcObject>> ifcObjects)
            : base(documentContext)
        {
            this.entities = new List<ObjectProvider<IEntity>>();
            this.ifcObjects = new List<ObjectProvider<IIfcObject>>();

            if (entities != null)
            {
                this.entities.AddRange(entities);
            }

            if (ifcObjects != null)
            {
                this.ifcObjects.AddRange(ifcObjects);
            }
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        /// <remarks>
        /// <value>An <see cref="Object"/> representing an <see cref="IValueConverter"/> that can
        /// convert an ObjectProvider to a list of IEntityObjects.</value>
        /// </remarks>
        public static object Converter
        {
            get { return converter; }
        }

        /// <summary>
        /// Gets the entities.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList<ObjectProvider<IEntity>> Entities
        {
            get { return entities; }
        }

        /// <summary>
        /// Gets the IFC objects.
        /// </summary>
        public IEnumerable<ObjectProvider<IIfcObject>> IfcObjects
        {
            get { return this.ifcObjects; }
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The source.</param>
        /// <returns>
        /// A <see cref="CogoShiftRotateScaleWizardParameters" /> parameters created from values specified.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument can be null")]
        private static object Convert(object[] values)
        {
            // The document context must come first and the selection second; a selection that is
            // not an IEnumerable of reference types, such as a bare single item, gives null.
            if (values.Length == 2)
            {
                IDocumentContext documentContext = values[0] as IDocumentContext;

                if (documentContext != null)
                {
                    IEnumerable<object> entityValues = values[1] as IEnumerable<object>;

                    if (entityValues != null)
                    {
                        List<ObjectProvider<IEntity>> providers;
                        List<ObjectProvider<IIfcObject>> ifcObjects;
                        // Each selected value is sorted into exactly one of the two lists, or
                        // dropped if it fits neither.
                        Convert(entityValues, out providers, out ifcObjects);

                        // we got some entities to perform our magic on ...
                        if (providers.Count > 0 || ifcObjects.Count > 0)
                        {
                            // Null is returned when the selection holds nothing usable, so a
                            // selection of only unrelated objects gives the command no parameter
                            // at all.
                            return new CogoShiftRotateScaleWizardParameters(documentContext, providers, ifcObjects);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="entities">The entities.</param>
        /// <param name="ifcObjects">The IFC objects.</param>
        private static void Convert(IEnumerable<object> values, out List<ObjectProvider<IEntity>> entities, out List<ObjectProvider<IIfcObject>> ifcObjects)
        {
            entities = new List<ObjectProvider<IEntity>>();
            ifcObjects = new List<ObjectProvider<IIfcObject>>();

            foreach (object value in values)
            {
                // A value usable as a general entity always goes to the entity list, even if it
                // would also qualify as an IFC object.
                ObjectProvider<IEntity> op = ObjectProvider<IEntity>.TryCreate(value);
                if (op != null)
                {
                    entities.Add(op);
                }
                else
                {
                    IObjectReference reference = value as IObjectReference;
                    if (reference != null)
                    {
                        // Only references whose root is an IEntity and whose leaf is an
                        // IIfcObject are taken; other references are skipped silently.
                        if (typeof(IEntity).IsAssignableFrom(reference.RootType) && typeof(IIfcObject).IsAssignableFrom(reference.LeafType))
                        {
                            // TryCreate can still return null after the type check passes, so the
                            // result is tested again before it is added.
                            ObjectProvider<IIfcObject> p = ObjectProvider<IIfcObject>.TryCreate(reference);
                            if (p != null)
                            {
                                ifcObjects.Add(p);
                            }
                        }
                    }
                }
            }
        }
    }
}
