using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Workspace;
using ICrossSection = Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection;
using ICrossSectionTemplate = Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionTemplate;
using IRoad = Alrinor.Sprout.Dom.Infrastructure.Road.IRoad;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Specifies the parameters of commands in the <see cref="CommandCategories.Infrastructure"/> category.
    /// </summary>
    public sealed class InfrastructureParameters : GenericCommandParameters
    {
        /// <summary>
        /// The converter is built once per type and wraps the static Convert method, so every
        /// binding that uses Converter shares this one instance.
        /// </summary>
        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Reading Value here forces the Lazy during type initialization, so Converter never
        /// returns null once the type is in use.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// These lists are created once and never replaced. The public properties hand them out as
        /// IEnumerable, so callers read the same instances that the constructors filled.
        /// </summary>
        private readonly List<ObjectProvider<IAlignment>> alignments = new List<ObjectProvider<IAlignment>>();
        private readonly List<ObjectProvider<ICrossSection>> crossSections = new List<ObjectProvider<ICrossSection>>();
        private readonly List<ObjectProvider<ICrossSectionTemplate>> crossSectionTemplates = new List<ObjectProvider<ICrossSectionTemplate>>();
        private readonly List<ObjectProvider<IHorizontalAlignment>> horizontalAlignments = new List<ObjectProvider<IHorizontalAlignment>>();
        private readonly List<ObjectProvider<IRoad>> roads = new List<ObjectProvider<IRoad>>();
        private readonly List<ObjectProvider<IStationEquation>> stationEquations = new List<ObjectProvider<IStationEquation>>();
        private readonly List<ObjectProvider<IVerticalAlignment>> verticalAlignments = new List<ObjectProvider<IVerticalAlignment>>();

        private InfrastructureParametersKind kind;

        /// <summary>
        /// NaN means no position is known. Only the road-with-chainage constructor sets a value, so
        /// every instance built by the converter keeps NaN.
        /// </summary>
        private readonly double chainagePosition = double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="kind">
        /// The kind of infrastructure parameters passed to the command(s).
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, InfrastructureParametersKind kind)
            : base(documentContext)
        {
            this.Kind = kind;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="road">
        /// The infrastructure road object.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<IRoad> road)
            : this(documentContext, InfrastructureParametersKind.Road)
        {
            // The chained constructor has already set Kind to Road before this null check runs. A
            // null road still throws, so no instance escapes without a road.
            if (road == null) throw new ArgumentNullException("road");
            this.roads.Add(road);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="road">
        /// The infrastructure road object.
        /// </param>
        /// <param name="chainagePosition">
        /// Postion of a point along a <see cref="IRoad"/> measured along its vertical alignment, meters.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<IRoad> road, double chainagePosition)
            : this(documentContext, InfrastructureParametersKind.Road)
        {
            // The same rule applies as in the road-only constructor, and the given position is
            // stored unchecked. A NaN passed here cannot be told apart from "unknown".
            if (road == null) throw new ArgumentNullException("road");
            this.roads.Add(road);
            this.chainagePosition = chainagePosition;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="alignment">
        /// The infrastructure alignment object.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<IAlignment> alignment)
            : this(documentContext, InfrastructureParametersKind.Alignment)
        {
            // The single-object constructors each fill exactly one list, so the other collections
            // stay empty and never null.
            if (alignment == null) throw new ArgumentNullException("alignment");
            this.alignments.Add(alignment);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="crossSectionTemplate">
        /// The infrastructure cross-section template object.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<ICrossSectionTemplate> crossSectionTemplate)
            : this(documentContext, InfrastructureParametersKind.CrossSectionTemplate)
        {
            if (crossSectionTemplate == null) throw new ArgumentNullException("crossSectionTemplate");
            this.crossSectionTemplates.Add(crossSectionTemplate);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="horizontalAlignment">
        /// The infrastructure horizontalAlignment object.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<IHorizontalAlignment> horizontalAlignment)
            : this(documentContext, InfrastructureParametersKind.HorizontalAlignment)
        {
            if (horizontalAlignment == null) throw new ArgumentNullException("horizontalAlignment");
            this.horizontalAlignments.Add(horizontalAlignment);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="verticalAlignment">
        /// The infrastructure verticalAlignment object.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<IVerticalAlignment> verticalAlignment)
            : this(documentContext, InfrastructureParametersKind.VerticalAlignment)
        {
            if (verticalAlignment == null) throw new ArgumentNullException("verticalAlignment");
            this.verticalAlignments.Add(verticalAlignment);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="crossSection">
        /// The infrastructure crossSection object.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<ICrossSection> crossSection)
            : this(documentContext, InfrastructureParametersKind.CrossSection)
        {
            if (crossSection == null) throw new ArgumentNullException("crossSection");
            this.crossSections.Add(crossSection);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureParameters"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context for the commands.
        /// </param>
        /// <param name="stationEquation">
        /// The infrastructure station equation object.
        /// </param>
        public InfrastructureParameters(IDocumentContext documentContext, ObjectProvider<IStationEquation> stationEquation)
            : this(documentContext, InfrastructureParametersKind.StationEquation)
        {
            if (stationEquation == null) throw new ArgumentNullException("stationEquation");
            this.stationEquations.Add(stationEquation);
        }

        /// <summary>
        /// Only Convert calls this constructor. The incoming collections are copied into this
        /// instance's own lists, so later changes to the caller's lists have no effect here.
        /// </summary>
        private InfrastructureParameters(
            IDocumentContext documentContext,
            IReadOnlyCollection<ObjectProvider<IRoad>> roads,
            IReadOnlyCollection<ObjectProvider<IAlignment>> alignments,
            IReadOnlyCollection<ObjectProvider<ICrossSectionTemplate>> crossSectionTemplates,
            IReadOnlyCollection<ObjectProvider<IHorizontalAlignment>> horizontalAlignments,
            IReadOnlyCollection<ObjectProvider<IVerticalAlignment>> verticalAlignments,
            IReadOnlyCollection<ObjectProvider<ICrossSection>> crossSections,
            IReadOnlyCollection<ObjectProvider<IStationEquation>> stationEquations)
            : base(documentContext)
        {
            // Kind follows a fixed precedence: roads win over everything, then alignments,
            // cross-section templates, horizontal alignments, vertical alignments, cross-sections
            // and station equations. Every non-empty group is still copied, so Kind names only the
            // first group found while later groups stay reachable through their own properties.
            // For example, one road and two alignments give Kind Road with both alignment lists
            // filled.
            if (roads.Count > 0)
            {
                this.roads.AddRange(roads);
                this.Kind = InfrastructureParametersKind.Road;
            }

            if (alignments.Count > 0)
            {
                this.alignments.AddRange(alignments);
                // This check expects Kind to still be Undefined when no earlier group was added.
                // Assigning Kind before these blocks would stop the later groups from ever setting
                // it.
                if (this.Kind == InfrastructureParametersKind.Undefined)
                     this.Kind = InfrastructureParametersKind.Alignment;
            }

            if (crossSectionTemplates.Count > 0)
            {
                this.crossSectionTemplates.AddRange(crossSectionTemplates);
                if (this.Kind == InfrastructureParametersKind.Undefined)
                    this.Kind = InfrastructureParametersKind.CrossSectionTemplate;
            }

            if (horizontalAlignments.Count > 0)
            {
                this.horizontalAlignments.AddRange(horizontalAlignments);
                if (this.Kind == InfrastructureParametersKind.Undefined)
                    this.Kind = InfrastructureParametersKind.HorizontalAlignment;
            }

            if (verticalAlignments.Count > 0)
            {
                this.verticalAlignments.AddRange(verticalAlignments);
                if (this.Kind == InfrastructureParametersKind.Undefined)
                    this.Kind = InfrastructureParametersKind.VerticalAlignment;
            }

            if (crossSections.Count > 0)
            {
                this.crossSections.AddRange(crossSections);
                if (this.Kind == InfrastructureParametersKind.Undefined)
                    this.Kind = InfrastructureParametersKind.CrossSection;
            }

            if (stationEquations.Count > 0)
            {
                this.stationEquations.AddRange(stationEquations);
                if (this.Kind == InfrastructureParametersKind.Undefined)
                    this.Kind = InfrastructureParametersKind.StationEquation;
            }
        }

        /// <summary>
        /// Converts command parameter such that it is of the form (documentContext, parametersOfKindAndGuid) into 
        /// an instance of type <see cref="InfrastructureParameters"/>.
        /// </summary>
        public static object Converter => converter;

        /// <summary>
        /// Gets the collection of selected <see cref="IRoad"/> object(s).
        /// </summary>
        public IEnumerable<ObjectProvider<IRoad>> Roads => 
            this.roads;

        /// <summary>
        /// Gets the collection of selected <see cref="IAlignment"/> object(s).
        /// </summary>
        public IEnumerable<ObjectProvider<IAlignment>> Alignments => 
            this.alignments;

        /// <summary>
        /// Gets the collection of selected <see cref="ICrossSectionTemplate"/> object(s).
        /// </summary>
        public IEnumerable<ObjectProvider<ICrossSectionTemplate>> CrossSectionTemplates => 
            this.crossSectionTemplates;

        /// <summary>
        /// Gets the collection of selected <see cref="IHorizontalAlignment"/> object(s).
        /// </summary>
        public IEnumerable<ObjectProvider<IHorizontalAlignment>> HorizontalAlignments => 
            this.horizontalAlignments;

        /// <summary>
        /// Gets the collection of selected <see cref="IVerticalAlignment"/> object(s).
        /// </summary>
        public IEnumerable<ObjectProvider<IVerticalAlignment>> VerticalAlignments => 
            this.verticalAlignments;

        /// <summary>
        /// Gets the collection of selected <see cref="ICrossSection"/> object(s).
        /// </summary>
        public IEnumerable<ObjectProvider<ICrossSection>> CrossSections => 
            this.crossSections;

        /// <summary>
        /// Gets the collection of selected <see cref="IStationEquation"/> object(s).
        /// </summary>
        public IEnumerable<ObjectProvider<IStationEquation>> StationEquations => 
            this.stationEquations;

        /// <summary>
        /// Gets the chainage position along the road, meters.
        /// </summary>
        /// <remarks>
        /// If <see cref="Kind"/> is <see cref="InfrastructureParametersKind.Road"/>, <see cref="ChainagePosition"/> might store extra position information  
        /// along the road's vertical alignment (optional). If it is not known, the value of <see cref="ChainagePosition"/>  is <see cref="Double.NaN"/>.
        /// </remarks>
        public double ChainagePosition => this.chainagePosition;

        /// <summary>
        /// Gets the kind of infrastructure parameters.
        /// </summary>
        public InfrastructureParametersKind Kind
        {
            get { return this.kind; }
            // The setter has no validation, so Kind can later be changed to disagree with the
            // filled collections.
            set
            {
                this.kind = value;
            }
        }

        private static object Convert(object[] values) 
        {
            // An empty binding result gives null rather than an exception. This lets the binding
            // yield null while its sources are still unset.
            if (values.Length == 0) return null;

            IDocumentContext documentContext = values[0] as IDocumentContext;
            // The document context must come first. Any other value in slot 0 gives null.
            if (documentContext == null) return null;

            // When a kind sits in the second slot, the result carries only that kind and every
            // collection is empty. Any object providers after it are ignored.
            if (values.Length > 1 && values[1] is InfrastructureParametersKind)
                return new InfrastructureParameters(documentContext, (InfrastructureParametersKind)values[1]);

            List<ObjectProvider<IAlignment>> alignments;
            List<ObjectProvider<ICrossSection>> crossSections;
            List<ObjectProvider<ICrossSectionTemplate>> crossSectionTemplates;
            List<ObjectProvider<IHorizontalAlignment>> horizontalAlignments;
            List <ObjectProvider<IRoad>> roads;
            List <ObjectProvider<IVerticalAlignment>> verticalAlignments;
            List <ObjectProvider<IStationEquation>> stationEquations;

            // Skip(1) drops the document context, so only the remaining values are sorted by
            // provider type.
            if (!TryConvert(
                values.Skip(1).ToArray(),
                out alignments,
                out crossSections,
                out crossSectionTemplates,
                out horizontalAlignments,
                out roads,
                out verticalAlignments,
                out stationEquations))
            {
                // Null is returned when no value is a recognized object provider. The binding then
                // yields no parameters rather than an instance whose Kind is Unknown.
                return null;
            }

            return new InfrastructureParameters(
                documentContext,
                roads,
                alignments,
                crossSectionTemplates,
                horizontalAlignments,
                verticalAlignments,
                crossSections,
                stationEquations);
        }

        /// <summary>
        /// Sorts the bound values into one list per provider type. Each out list is always created,
        /// even when the method returns false.
        /// </summary>
        private static bool TryConvert(
            IEnumerable<object> values,
            out List<ObjectProvider<IAlignment>> alignments,
            out List<ObjectProvider<ICrossSection>> crossSections,
            out List<ObjectProvider<ICrossSectionTemplate>> crossSectionTemplates,
            out List<ObjectProvider<IHorizontalAlignment>> horizontalAlignments,
            out List<ObjectProvider<IRoad>> roads,
            out List<ObjectProvider<IVerticalAlignment>> verticalAlignments,
            out List<ObjectProvider<IStationEquation>> stationEquations)
        {
            alignments = new List<ObjectProvider<IAlignment>>();
            crossSections = new List<ObjectProvider<ICrossSection>>();
            crossSectionTemplates = new List<ObjectProvider<ICrossSectionTemplate>>();
            horizontalAlignments = new List<ObjectProvider<IHorizontalAlignment>>();
            roads = new List<ObjectProvider<IRoad>>();
            verticalAlignments = new List<ObjectProvider<IVerticalAlignment>>();
            stationEquations = new List<ObjectProvider<IStationEquation>>();

            // Values of any other type, including null, are skipped without error. A value that
            // matches a type is added to the list for that type, and the checks run in the order
            // written.
            foreach (var value in values)
            {
                var road = value as ObjectProvider<IRoad>;
                if (road != null)
                {
                    roads.Add(road);
                    continue;
                }
                var alignment = value as ObjectProvider<IAlignment>;
                if (alignment != null)
                {
                    alignments.Add(alignment);
                    continue;
                }
                var crossSectionTemplate = value as ObjectProvider<ICrossSectionTemplate>;
                if (crossSectionTemplate != null)
                {
                    crossSectionTemplates.Add(crossSectionTemplate);
                    continue;
                }
                var horizontalAlignment = value as ObjectProvider<IHorizontalAlignment>;
                if (horizontalAlignment != null)
                {
                    horizontalAlignments.Add(horizontalAlignment);
                    continue;
                }
                var verticalAlignment = value as ObjectProvider<IVerticalAlignment>;
                if (verticalAlignment != null)
                {
                    verticalAlignments.Add(verticalAlignment);
                    continue;
                }
                var crossSection = value as ObjectProvider<ICrossSection>;
                if (crossSection != null)
                {
                    crossSections.Add(crossSection);
                }
                var stationEquation = value as ObjectProvider<IStationEquation>;
                if (stationEquation != null)
                {
                    stationEquations.Add(stationEquation);
                }
            }

            // The result is true only if at least one provider of any kind was found. For example,
            // a context followed by a string and null gives false.
            return alignments.Count > 0 || crossSections.Count > 0 || crossSectionTemplates.Count > 0
                   || horizontalAlignments.Count > 0 || roads.Count > 0 || verticalAlignments.Count > 0
                   || stationEquations.Count > 0;
        }
    }
}
