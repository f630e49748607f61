using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Contract = System.Diagnostics.Contracts.Contract;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Data
{
	/// <summary>
	/// The meta data container for <see cref="DEMExportOptions">DEMExportOptions</see>.
	/// </summary>
	[Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class DEMExportOptionsMetadata : MetadataObject
	{
#pragma warning disable 1591, 1573, 419
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IDEMExportOptions> EqualsBuilder;

		#region constructor
		static DEMExportOptionsMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IDEMExportOptions>().Include(p => p.LinearUnit).Include(p => p.CRS).Include(p => p.Format).Include(p => p.DEMSampling).Include(p => p.CreateSubdirectory).Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
		#endregion constructor
		#region serialized properties

		internal static DEMExportOptionsMetadata Instance;

		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

		#endregion serialzied properties
		#region type handling

		public override Type DomType { get { return typeof(DEMExportOptions); } }

		public override Type InterfaceType { get { return typeof(IDEMExportOptions); } }

		#endregion type handling
		#region EqualsBuilder handling
		public static bool AreEqual(IDEMExportOptions a, IDEMExportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		} // bool

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IDEMExportOptions, b as IDEMExportOptions);
		} // bool
		#endregion EqualsBuilder handling
		#region property handling

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var properties = new Dictionary<string, IPropertyMetadata>();
			properties.Add("LinearUnit", new PropertyMetadata<IDEMExportOptions, LinearUnit>("LinearUnit", null, CheckedConstraints<LinearUnit>.Empty , EnforcedConstraints<LinearUnit>.Empty, false));
			properties.Add("CRS", new PropertyMetadata<IDEMExportOptions, ICoordinateReferenceSystem>("CRS", null, CheckedConstraints<ICoordinateReferenceSystem>.Empty , EnforcedConstraints<ICoordinateReferenceSystem>.Empty, false));
			properties.Add("Format", new PropertyMetadata<IDEMExportOptions, ImageExportOptions.ImageFormat>("Format", null, CheckedConstraints<ImageExportOptions.ImageFormat>.Empty , EnforcedConstraints<ImageExportOptions.ImageFormat>.Empty, false));
			properties.Add("DEMSampling", new PropertyMetadata<IDEMExportOptions, double>("DEMSampling", null, CheckedConstraints<double>.Empty , EnforcedConstraints<double>.Empty, false));
			properties.Add("CreateSubdirectory", new PropertyMetadata<IDEMExportOptions, bool>("CreateSubdirectory", null, CheckedConstraints<bool>.Empty , EnforcedConstraints<bool>.Empty, false));
			return properties;
		}
		#endregion property handling

		#pragma warning restore 1591, 1573, 419
	} // DEMExportOptionsMetadata
} // namespace Alrinor.Sprout.Dom.Data
