/*
 * Carries a selected road and cross-section template for commands, built either directly or by the
 * static one-way Converter from a value array. The constructors chain so that the road constructor
 * runs before the three-argument one sets the template, and every provider argument is
 * null-checked. Convert picks a constructor from the array's length and from the types found in
 * its slots.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Workspace;

    public sealed class CrossSectionTemplateParameters : BaseCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() =>
            new GenericOneWayConverter(Convert));

        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Both stay null when only the document context is given, so SelectedRoad and
        /// SelectedCrossSectionTemplate can return null.
        /// </summary>
        private readonly ObjectProvider<ICrossSectionTemplate> selectedCrossSectionTemplate;
        private readonly ObjectProvider<IRoad> selectedRoad;

        public CrossSectionTemplateParameters(IDocumentContext documentContext)
            : base(documentContext)
        {
        }

        public CrossSectionTemplateParameters(IDocumentContext documentContext, ObjectProvider<IRoad> road)
            : this(documentContext)
        {
            if (road is null)
            {
                throw new ArgumentNullException(nameof(road));
            }

            this.selectedRoad = road;
            this.selectedCrossSectionTemplate = null;
        }

        public CrossSectionTemplateParameters(
            IDocumentContext documentContext,
            ObjectProvider<ICrossSectionTemplate> crossSectionTemplate)
            : this(documentContext)
        {
            if (crossSectionTemplate is null)
            {
                throw new ArgumentNullException(nameof(crossSectionTemplate));
            }

            this.selectedCrossSectionTemplate = crossSectionTemplate;
        }

        public CrossSectionTemplateParameters(
            IDocumentContext documentContext,
            ObjectProvider<IRoad> road,
            ObjectProvider<ICrossSectionTemplate> crossSectionTemplate)
            : this(documentContext, road)
        {
            if (crossSectionTemplate is null)
            {
                throw new ArgumentNullException(nameof(crossSectionTemplate));
            }

            // Replaces the null stored by the road constructor, which runs first through the
            // this(...) chain.
            this.selectedCrossSectionTemplate = crossSectionTemplate;
        }

        public static object Converter => converter;

        public ObjectProvider<ICrossSectionTemplate> SelectedCrossSectionTemplate => this.selectedCrossSectionTemplate;

        public ObjectProvider<IRoad> SelectedRoad => this.selectedRoad;

        private static object Convert(object values)
        {
            // Fewer than two values gives null, even when slot 0 holds a context.
            if (((Array)values).Length < 2)
            {
                return null;
            }

            var documentContext = ((object[])values)[0] as IDocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            var road = ((object[])values)[1] as ObjectProvider<IRoad>;
            if (road is null)
            {
                // A slot 1 that is not a road provider falls back to context-only parameters
                // whatever the length, so {context, "x", template} yields neither road nor
                // template.
                return new CrossSectionTemplateParameters(documentContext);
            }

            if (((Array)values).Length == 2)
            {
                return new CrossSectionTemplateParameters(documentContext, road);
            }

            // Arrays longer than three give null, and so does a slot 2 that is not a template
            // provider, unlike the road fallback above.
            if (((Array)values).Length != 3)
            {
                return null;
            }

            var crossSectionTemplate = ((object[])values)[2] as ObjectProvider<ICrossSectionTemplate>;
            if (crossSectionTemplate is null)
            {
                return null;
            }

            return new CrossSectionTemplateParameters(documentContext, road, crossSectionTemplate);
        }
    }
}
