/*
 * Caches reflection handles for the ITPSTraverseResult properties, one static readonly
 * PropertyInfo each, looked up once when the class is first initialized.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
	using System.Reflection;

	/// <summary>
	/// The properties of <see cref="ITPSTraverseResult"/> that <see cref="TPSTraverseResultMetadata"/> describes.
	/// </summary>
	public sealed partial class TPSTraverseResult
	{
		/// <summary>
		/// nameof makes a renamed or removed property a compile error. However, Type.GetProperty on
		/// an interface type only searches members declared on that interface, not those it
		/// inherits. A property that lives on a base interface would therefore still compile here
		/// but leave the field null.
		/// </summary>
		internal static readonly PropertyInfo InnerAccuracy1DProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.Accuracy1D));
		internal static readonly PropertyInfo InnerAccuracy2DProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.Accuracy2D));
		internal static readonly PropertyInfo InnerAngularMisclosureProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.AngularMisclosure));
		internal static readonly PropertyInfo InnerControlPointPairsProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.ControlPointPairs));
		internal static readonly PropertyInfo InnerCrossErrorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.CrossError));
		internal static readonly PropertyInfo InnerDirectionOfErrorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.DirectionOfError));
		internal static readonly PropertyInfo InnerEastErrorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.EastError));
		internal static readonly PropertyInfo InnerHeightErrorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.HeightError));
		internal static readonly PropertyInfo InnerLengthErrorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.LengthError));
		internal static readonly PropertyInfo InnerLengthOfErrorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.LengthOfError));
		internal static readonly PropertyInfo InnerMaxHeightCorrectionProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.MaxHeightCorrection));
		internal static readonly PropertyInfo InnerNorthErrorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.NorthError));
		internal static readonly PropertyInfo InnerScaleFactorProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.ScaleFactor));
		/// <summary>
		/// The list is written out by hand, so a property added to ITPSTraverseResult gets no
		/// handle until a field is added for it. Being internal, these fields are readable only
		/// inside this assembly.
		/// </summary>
		internal static readonly PropertyInfo InnerTransformationProperty = typeof(ITPSTraverseResult).GetProperty(nameof(ITPSTraverseResult.Transformation));
	}
}
