/*
 * Holds the meshing method chosen for a surface-building command and optional meshing settings, on
 * top of the document context kept by the base class. A lazily created static converter turns a
 * value array of exactly two items into a new instance through Convert.
 */
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public class CreateSurfaceParameter : GenericCommandParameters
    {
        /// <summary>
        /// The converter is created only on the first read of Converter, and Lazy makes sure that
        /// happens just once.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        private MeshingMethod meshingMethod;

        public static object Converter
        {
            get
            {
                return ConverterField.Value;
            }
        }

        public MeshingMethod MeshingMethod
        {
            get
            {
                return meshingMethod;
            }
            set
            {
                meshingMethod = value;
            }
        }

        /// <summary>
        /// Neither the constructor nor Convert sets this, so it stays null until a caller assigns
        /// it.
        /// </summary>
        public MeshingSettings MeshingSettings
        {
            get;
            set;
        }

        public CreateSurfaceParameter(IDocumentContext documentContext, MeshingMethod meshingMethod)
            : base(documentContext)
        {
            MeshingMethod = meshingMethod;
        }

        private static object Convert(object[] values)
        {
            if (values.Length != 2)
            {
                return null;
            }

            IDocumentContext documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            object methodObj = values[1];
            // If the second value is not a MeshingMethod, including when it is null, the method
            // falls back to default(MeshingMethod) instead of failing.
            MeshingMethod method = (methodObj is MeshingMethod) ? (MeshingMethod)methodObj : default(MeshingMethod);

            return new CreateSurfaceParameter(documentContext, method);
        }
    }
}
