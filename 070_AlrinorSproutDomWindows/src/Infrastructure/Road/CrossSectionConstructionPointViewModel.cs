using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
	[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(CrossSectionConstructionPointMetadata))]
	public class CrossSectionConstructionPointViewModel : SproutDomainViewModel, ICrossSectionConstructionPoint {
		/// <summary>
		/// Classification order matters: attached construction data wins, then a cut or fill slope
		/// (either one) means CutFillSlope, then offset plus slope means OffsetAndSlope. Only when both
		/// offsets are known is the point an Offsets point; a missing offset gives Undefined.
		/// </summary>
		public CrossSectionPointConstructionKind ConstructionKind {
			get {
				if (constructionData != null) {
					return constructionData.ConstructionKind;
				}else if (!Double.IsNaN(CutSlope) || !double.IsNaN(FillSlope)){
					return CrossSectionPointConstructionKind.CutFillSlope;
				}else if (!Double.IsNaN(HorizontalOffset) && !double.IsNaN(Slope)){
					return CrossSectionPointConstructionKind.OffsetAndSlope;
				}else if (Double.IsNaN(HorizontalOffset) || double.IsNaN(VerticalOffset)){
					return CrossSectionPointConstructionKind.Undefined;
				}
				return CrossSectionPointConstructionKind.Offsets;
			}
		}

		/// <summary>
		/// Null means the point is built from its own Position and slope fields; when set, the data
		/// replaces them for offsets, grade and kind.
		/// </summary>
		private ICrossSectionConstructionPointData constructionData;
		/// <summary>
		/// <para>Additional data that might be required for construction of the point.</para>
		/// </summary>
		public ICrossSectionConstructionPointData CrossSectionConstructionPointData {
			get { return constructionData; }
			set {
				if(!Equals(constructionData, value))
				{
					constructionData = value;
					// Refresh is raised because the kind, offsets, grade and reference name all
					// read from this data, so every bound property may change at once.
					Refresh();
				}
			}
		}


		double elevation;
		/// <summary>
		/// <para>Elevation of the cross-section point.</para>
		/// </summary>
		public double Elevation {
			get { return elevation; }
			// This setter raises no change notification, unlike the other setters, so bound views
			// do not update when only the elevation changes.
			set { elevation = value; }
		}


		/// <summary>
		/// <para>Grade between this cross-section point and the locationing point.</para>
		/// </summary>
		public double Grade {
			// Without construction data the grade is rise over run from the offsets. For example,
			// a vertical offset of -0.1 over a horizontal offset of 5 gives -0.02. A missing or
			// near-zero horizontal offset gives NaN instead of dividing by zero.
			get {
				if(constructionData != null)
				{
					return constructionData.Slope;
				}
				else if(!double.IsNaN(HorizontalOffset) && !MathPrecision.AlmostZero(HorizontalOffset))
				{
					return VerticalOffset / HorizontalOffset;
				}
				return double.NaN;
			}
		}


		/// <summary>
		/// <para>Horizontal offset, in meters, from locationing point for this cross-section point.</para>
		/// </summary>
		public double HorizontalOffset {
			get {
				var data = constructionData;
				if (data == null)
				{
					return Position.X;
				}
				return data.HorizontalOffset;
			}
		}


		/// <summary>
		/// <para>Name of the point used as locationing reference to this cross-section point.</para>
		/// </summary>
		public string ReferenceName {
			// Returns an empty string, never null, when there is no data, no reference or no
			// reference id.
			get {
				var data = constructionData;
				object result = null;
				if (data is object)
				{
					var reference = data.Reference;
					if (reference is object)
					{
						result = reference.PointId;
					}
				}
				if (result == null)
				{
					return string.Empty;
				}
				return (string) result;
			}
		}


		/// <summary>
		/// <para>Vertical offset, in meters, from locationing point for this cross-section point.</para>
		/// </summary>
		public double VerticalOffset {
			get {
				var data = constructionData;
				if (data == null)
				{
					return Position.Y;
				}
				return data.VerticalOffset;
			}
		}


		public CrossSectionConstructionPointViewModel(CrossSectionConstructionPoint boxedObject) : this() {
			if(boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}
			BoxedObject = boxedObject;
		}


		/// <summary>
		/// NaN marks every numeric field as unset, which the kind and grade checks depend on; a
		/// zero default would classify a fresh point as an Offset point.
		/// </summary>
		protected CrossSectionConstructionPointViewModel() {
			elevation = Double.NaN;
			// Vector2D.NaN makes both offsets NaN until a position is assigned, so the kind stays
			// None.
			position = Vector2D.NaN;
			slope = Double.NaN;
			cutSlope = Double.NaN;
			fillSlope = Double.NaN;
		}
		private string name;
		public new string Name {
			get { return name; }
			set {
				if (!Equals(value, name))
				{
					name = value;RaisePropertyChangedEvent("Name");
				}
			}
		}

		private string description;
		public new string Description {
			get { return description; }
			set {
				if (!Equals(value, description))
				{
					description = value;
					RaisePropertyChangedEvent("Description");
				}
				}
		}

		private Vector2D position;
		/// <summary>
		/// <para>Horizontal offset and vertical offset between this cross-section point and the locationing point.</para>
		/// </summary>
		public Vector2D Position {
			get { return position; }
			set {
				if (!Equals(value, position))
				{
					position = value;RaisePropertyChangedEvent("Position");
				}
			}
		}


		private double slope;
		/// <summary>
		/// <para>Slope to dig or fill from this cross-section point until reaching above ground surface.</para>
		/// </summary>
		public double Slope {
			get { return slope; }
			set {
				if (!Equals(value, slope))
				{
					slope = value;
					RaisePropertyChangedEvent("Slope");
				}
			}
		}


		private double cutSlope;
		/// <summary>
		/// <para>Slope to cut from this cross-section point until reaching the design.</para>
		/// </summary>
		public double CutSlope {
			get { return cutSlope; }
			set {
				if (!Equals(value, cutSlope))
				{
					cutSlope = value;RaisePropertyChangedEvent("CutSlope");
				}
			}
		}


		private double fillSlope;
		/// <summary>
		/// <para>Slope to fill from this cross-section point until reaching the design.</para>
		/// </summary>
		public double FillSlope {
			get { return fillSlope; }
			set {
				if (!Equals(value, fillSlope))
				{
					fillSlope = value;
					RaisePropertyChangedEvent("FillSlope");
				}
			}
		}
		/// <summary>
		/// Equality is decided by the metadata helper rather than by reference.
		/// </summary>
		public bool Equals(ICrossSectionConstructionPoint other) {
			return CrossSectionConstructionPointMetadata.AreEqual(this, other);
		}
	}
}
