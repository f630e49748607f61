using System;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
	public class HexagonLandXMLApplicationResultsApplicationSurfaces : ApplicationType {
		
		private string surfSurfaceNameField;
		
		private System.Nullable<double> surfArea2DField;
		
		private System.Nullable<double> surfArea3DField;
		
		private System.Nullable<double> surfLongestSide2DField;
		
		private System.Nullable<double> surfLongestSide3DField;
		
		private System.Nullable<double> surfMaxElevationField;
		
		private System.Nullable<double> surfMinElevationField;
		
		private string surfNoBoundaryPtsField;
		
		private string surfNoSurfacePtsField;
		
		private string surfNoPointsTotalField;
		
		private string surfNoTrianglesField;
		
		private System.Nullable<double> surfPerimeter2DField;
		
		private System.Nullable<double> surfPerimeter3DField;
		
		private string surfEngineVersionNoField;
		
		private string surfPointIDField;
		
		private string surfPointRoleField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string SurfSurfaceName {
			get {
				return this.surfSurfaceNameField;
			}
			set {
				this.surfSurfaceNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfArea2D {
			get {
				if ((this.surfArea2DField.HasValue == true)) {
					return this.surfArea2DField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfArea2DField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfArea2DSpecified {
			get {
				return this.surfArea2DField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfArea2DField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfArea3D {
			get {
				if ((this.surfArea3DField.HasValue == true)) {
					return this.surfArea3DField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfArea3DField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfArea3DSpecified {
			get {
				return this.surfArea3DField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfArea3DField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfLongestSide2D {
			get {
				if ((this.surfLongestSide2DField.HasValue == true)) {
					return this.surfLongestSide2DField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfLongestSide2DField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfLongestSide2DSpecified {
			get {
				return this.surfLongestSide2DField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfLongestSide2DField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfLongestSide3D {
			get {
				if ((this.surfLongestSide3DField.HasValue == true)) {
					return this.surfLongestSide3DField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfLongestSide3DField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfLongestSide3DSpecified {
			get {
				return this.surfLongestSide3DField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfLongestSide3DField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfMaxElevation {
			get {
				if ((this.surfMaxElevationField.HasValue == true)) {
					return this.surfMaxElevationField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfMaxElevationField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfMaxElevationSpecified {
			get {
				return this.surfMaxElevationField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfMaxElevationField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfMinElevation {
			get {
				if ((this.surfMinElevationField.HasValue == true)) {
					return this.surfMinElevationField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfMinElevationField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfMinElevationSpecified {
			get {
				return this.surfMinElevationField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfMinElevationField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string SurfNoBoundaryPts {
			get {
				return this.surfNoBoundaryPtsField;
			}
			set {
				this.surfNoBoundaryPtsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string SurfNoSurfacePts {
			get {
				return this.surfNoSurfacePtsField;
			}
			set {
				this.surfNoSurfacePtsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string SurfNoPointsTotal {
			get {
				return this.surfNoPointsTotalField;
			}
			set {
				this.surfNoPointsTotalField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string SurfNoTriangles {
			get {
				return this.surfNoTrianglesField;
			}
			set {
				this.surfNoTrianglesField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfPerimeter2D {
			get {
				if ((this.surfPerimeter2DField.HasValue == true)) {
					return this.surfPerimeter2DField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfPerimeter2DField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfPerimeter2DSpecified {
			get {
				return this.surfPerimeter2DField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfPerimeter2DField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SurfPerimeter3D {
			get {
				if ((this.surfPerimeter3DField.HasValue == true)) {
					return this.surfPerimeter3DField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.surfPerimeter3DField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SurfPerimeter3DSpecified {
			get {
				return this.surfPerimeter3DField.HasValue;
			}
			set {
				if ((value == false)) {
					this.surfPerimeter3DField = null;
				}
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string SurfEngineVersionNo {
			get {
				return this.surfEngineVersionNoField;
			}
			set {
				this.surfEngineVersionNoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string SurfPointID {
			get {
				return this.surfPointIDField;
			}
			set {
				this.surfPointIDField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string SurfPointRole {
			get {
				return this.surfPointRoleField;
			}
			set {
				this.surfPointRoleField = value;
			}
		}
	}
}
