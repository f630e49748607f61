namespace Alrinor.Sprout.Data.InframodelXml.V301
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zoneCategoryType {
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("road surface")]
		roadsurface,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("road subsurface")]
		roadsubsurface,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("road shoulder")]
		roadshoulder,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("road foreSlope")]
		roadforeSlope,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("road backSlope")]
		roadbackSlope,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("road curb-gutter")]
		roadcurbgutter,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("bridge surface")]
		bridgesurface,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("bridge body")]
		bridgebody,

		/// <remarks/>
		sidewalk,

		/// <remarks/>
		ground,

		/// <remarks/>
		ditch,

		/// <remarks/>
		wall,

		/// <remarks/>
		channel,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("bike facilities")]
		bikefacilities,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("obstruction offset")]
		obstructionoffset,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("longitudinal barrier")]
		longitudinalbarrier,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("sound barrier")]
		soundbarrier,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("bridge abutment")]
		bridgeabutment,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("vertical pillar")]
		verticalpillar,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zoneHingeType {
		
		/// <remarks/>
		center,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("left edge")]
		leftedge,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("right edge")]
		rightedge,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zoneMaterialType {
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("pavement-high-type")]
		pavementhightype,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("pavement-intermediate-type")]
		pavementintermediatetype,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("pavement-low-type")]
		pavementlowtype,

		/// <remarks/>
		soil,

		/// <remarks/>
		concrete,

		/// <remarks/>
		stone,

		/// <remarks/>
		riprap,

		/// <remarks/>
		turf,

		/// <remarks/>
		gravel,

		/// <remarks/>
		paved,

		/// <remarks/>
		metal,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("metal grate")]
		metalgrate,

		/// <remarks/>
		composite,

		/// <remarks/>
		timber,

		/// <remarks/>
		other,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zoneOffsetType {
		
		/// <remarks/>
		centerline,

		/// <remarks/>
		zone,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zonePlacementType {
		
		/// <remarks/>
		dependent,

		/// <remarks/>
		independent,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zoneSurfaceType {
		
		/// <remarks/>
		finalSurface,

		/// <remarks/>
		subgrade,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zoneTransitionType {
		
		/// <remarks/>
		parallel,

		/// <remarks/>
		linear,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
	public enum zoneVertType {
		
		/// <remarks/>
		slope,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("vertical distance")]
		verticaldistance,
	}
}
