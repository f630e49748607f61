/*
 * Holds a reference surface provider and a target surface provider for a command, with the
 * document context kept by the base class. Both providers are optional and fixed at construction.
 * The shorter constructors chain to the full one and pass null for any provider they lack. A
 * static converter, built in the static constructor, creates an instance from an array of values
 * through Convert.
 */
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class CreateCutFillMapParameters : GenericCommandParameters
    {
        private static readonly Lazy<object> ConverterField;

        private static readonly object converter;

        private readonly ObjectProvider<ISurface> referenceSurface;

        private readonly ObjectProvider<ISurface> targetSurface;

        public static object Converter
        {
            get
            {
                return converter;
            }
        }

        public ObjectProvider<ISurface> ReferenceSurface
        {
            get
            {
                return referenceSurface;
            }
        }

        public ObjectProvider<ISurface> TargetSurface
        {
            get
            {
                return targetSurface;
            }
        }

        public CreateCutFillMapParameters(IDocumentContext documentContext)
            : this(documentContext, null, null)
        {
        }

        public CreateCutFillMapParameters(IDocumentContext documentContext, ObjectProvider<ISurface> referenceSurface)
            : this(documentContext, referenceSurface, null)
        {
        }

        public CreateCutFillMapParameters(IDocumentContext documentContext, ObjectProvider<ISurface> referenceSurface, ObjectProvider<ISurface> targetSurface)
            : base(documentContext)
        {
            this.referenceSurface = referenceSurface;
            this.targetSurface = targetSurface;
        }

        /// <summary>
        /// Index 0 must be a document context, or the result is null. Indexes 1 and 2 become the
        /// reference and target providers when they are present and of the right type, and null
        /// otherwise. For example, {context, providerA} gives reference providerA and target null,
        /// while {context, "x"} gives null for both.
        /// </summary>
        private static object Convert(object[] values)
        {
            if (values.Length >= 1)
            {
                IDocumentContext documentContext = values[0] as IDocumentContext;
                if (documentContext != null)
                {
                    return new CreateCutFillMapParameters(documentContext, (values.Length > 1) ? (values[1] as ObjectProvider<ISurface>) : null, (values.Length > 2) ? (values[2] as ObjectProvider<ISurface>) : null);
                }
            }

            return null;
        }

        static CreateCutFillMapParameters()
        {
            ConverterField = new Lazy<object>(delegate
            {
                return new GenericOneWayConverter(CreateCutFillMapParameters.Convert);
            });
            // Reading Value here creates the converter as soon as the type is initialized, so
            // every read of Converter returns that same object.
            converter = ConverterField.Value;
        }
    }
}
