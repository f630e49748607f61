namespace Alrinor.Sprout.Data.InframodelXml.V400
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum DTMAttributeType {
		
		/// <remarks/>
		determinebyfeature,
		
		/// <remarks/>
		donotinclude,
		
		/// <remarks/>
		spot,
		
		/// <remarks/>
		spotandbreak,
		
		/// <remarks/>
		@void,
		
		/// <remarks/>
		drapevoid,
		
		/// <remarks/>
		breakvoid,
		
		/// <remarks/>
		island,
		
		/// <remarks/>
		boundary,
		
		/// <remarks/>
		contour,
		
		/// <remarks/>
		feature,
		
		/// <remarks/>
		ground,
		
		/// <remarks/>
		xsection,
		
		/// <remarks/>
		user,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum GPSSolutionFrequencyEnum {
		
		/// <remarks/>
		Unknown,
		
		/// <remarks/>
		L1,
		
		/// <remarks/>
		L2,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("L2 Squared")]
		L2Squared,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Wide Lane")]
		WideLane,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Narrow Lane")]
		NarrowLane,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Iono Free")]
		IonoFree,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum GPSSolutionTypeEnum {
		
		/// <remarks/>
		Unknown,
		
		/// <remarks/>
		Code,
		
		/// <remarks/>
		Float,
		
		/// <remarks/>
		Fixed,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Network Float")]
		NetworkFloat,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Network Fixed")]
		NetworkFixed,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("WAAS Float")]
		WAASFloat,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("WAAS Fixed")]
		WAASFixed,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelCodingsLabelType {
		
		/// <remarks/>
		surfaceCoding,
		
		/// <remarks/>
		surfaceCodingDesc,
		
		/// <remarks/>
		terrainCoding,
		
		/// <remarks/>
		terrainCodingDesc,
		
		/// <remarks/>
		infraCoding,
		
		/// <remarks/>
		infraCodingDesc,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelCoordGeomLineLabelType {
		
		/// <remarks/>
		switchType,
		
		/// <remarks/>
		switchHand,
		
		/// <remarks/>
		switchJoint,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelCrossSectLabelType {
		
		/// <remarks/>
		pavementClass,
		
		/// <remarks/>
		pavementThickness,
		
		/// <remarks/>
		subgradeLoadCapacityClass,
		
		/// <remarks/>
		slope,
		
		/// <remarks/>
		tracks,
		
		/// <remarks/>
		trackDist,
		
		/// <remarks/>
		thickness,
		
		/// <remarks/>
		bedWidth,
		
		/// <remarks/>
		depth,
		
		/// <remarks/>
		waterLevel,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelFeatureCodesType {
		
		/// <remarks/>
		IM_codings,
		
		/// <remarks/>
		IM_coding,
		
		/// <remarks/>
		IM_kmPostCoords,
		
		/// <remarks/>
		IM_switch,
		
		/// <remarks/>
		IM_plan,
		
		/// <remarks/>
		IM_stringlineLayers,
		
		/// <remarks/>
		IM_stringlineLayer,
		
		/// <remarks/>
		IM_crossSect,
		
		/// <remarks/>
		IM_struct,
		
		/// <remarks/>
		IM_pipe,
		
		/// <remarks/>
		IM_planfeature,
		
		/// <remarks/>
		IM_metadata,
		
		/// <remarks/>
		IM_referencePoint,
		
		/// <remarks/>
		IM_proprietary,
		
		/// <remarks/>
		IM_cgpoints,
		
		/// <remarks/>
		IM_survey,
		
		/// <remarks/>
		IM_surface,
		
		/// <remarks/>
		IM_structLayer,
		
		/// <remarks/>
		IM_soilLayer,
		
		/// <remarks/>
		IM_footing,
		
		/// <remarks/>
		IM_fence,
		
		/// <remarks/>
		IM_railing,
		
		/// <remarks/>
		IM_cable,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelPipeNetworkMaterialType {
		
		/// <remarks/>
		puu,
		
		/// <remarks/>
		tiili,
		
		/// <remarks/>
		kivi,
		
		/// <remarks/>
		valurauta,
		
		/// <remarks/>
		teras,
		
		/// <remarks/>
		muovi,
		
		/// <remarks/>
		betoni,
		
		/// <remarks/>
		muuMateriaali,
		
		/// <remarks/>
		alumiini,
		
		/// <remarks/>
		kupari,
		
		/// <remarks/>
		lyijy,
		
		/// <remarks/>
		haponkestavaTeras,
		
		/// <remarks/>
		ruostumatonTeras,
		
		/// <remarks/>
		harmaavalurauta,
		
		/// <remarks/>
		pallografiittivalurauta,
		
		/// <remarks/>
		asbestisementti,
		
		/// <remarks/>
		lasitettuSavi,
		
		/// <remarks/>
		PEH,
		
		/// <remarks/>
		PEL,
		
		/// <remarks/>
		PEM,
		
		/// <remarks/>
		PVC,
		
		/// <remarks/>
		lujitemuovi,
		
		/// <remarks/>
		kumi,
		
		/// <remarks/>
		bitumi,
		
		/// <remarks/>
		PE,
		
		/// <remarks/>
		unknown,
		
		/// <remarks/>
		undefined,
		
		/// <remarks/>
		other,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelPlanLabelsType {
		
		/// <remarks/>
		planName,
		
		/// <remarks/>
		planCode,
		
		/// <remarks/>
		planState,
		
		/// <remarks/>
		planDesc,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelProjectLabelType {
		
		/// <remarks/>
		surfaceCoding,
		
		/// <remarks/>
		terrainCoding,
		
		/// <remarks/>
		infraCoding,
		
		/// <remarks/>
		proprietaryInfraCoding,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelStaEquationLabelType {
		
		/// <remarks/>
		kmPostN,
		
		/// <remarks/>
		kmPostE,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum InframodelSurveyCorrectionsFeatureLabelType {
		
		/// <remarks/>
		accuracyType,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IncludeInSchema=false)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum ItemChoiceType {
		
		/// <remarks/>
		PntList2D,
		
		/// <remarks/>
		PntList3D,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IncludeInSchema=false)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum ItemChoiceType1 {
		
		/// <remarks/>
		CircStruct,
		
		/// <remarks/>
		Connection,
		
		/// <remarks/>
		InletStruct,
		
		/// <remarks/>
		OutletStruct,
		
		/// <remarks/>
		RectStruct,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IncludeInSchema=false)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum ItemsChoiceType {
		
		/// <remarks/>
		Center,
		
		/// <remarks/>
		End,
		
		/// <remarks/>
		Feature,
		
		/// <remarks/>
		PI,
		
		/// <remarks/>
		Start,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IncludeInSchema=false)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum ItemsChoiceType1 {
		
		/// <remarks/>
		End,
		
		/// <remarks/>
		PI,
		
		/// <remarks/>
		Start,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IncludeInSchema=false)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum ItemsChoiceType2 {
		
		/// <remarks/>
		AdverseSE,
		
		/// <remarks/>
		BeginRunoffSta,
		
		/// <remarks/>
		BeginRunoutSta,
		
		/// <remarks/>
		EndofRunoutSta,
		
		/// <remarks/>
		Feature,
		
		/// <remarks/>
		FullSuperSta,
		
		/// <remarks/>
		FullSuperelev,
		
		/// <remarks/>
		RunoffSta,
		
		/// <remarks/>
		StartofRunoutSta,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IncludeInSchema=false)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum ItemsChoiceType3 {
		
		/// <remarks/>
		BridgeElement,
		
		/// <remarks/>
		Classification,
		
		/// <remarks/>
		CrashData,
		
		/// <remarks/>
		DecisionSightDistance,
		
		/// <remarks/>
		Feature,
		
		/// <remarks/>
		Lanes,
		
		/// <remarks/>
		NoPassingZone,
		
		/// <remarks/>
		PlanFeature,
		
		/// <remarks/>
		Roadside,
		
		/// <remarks/>
		Speeds,
		
		/// <remarks/>
		TrafficVolume,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute("AdverseSE", Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum adverseSEType {
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("non-adverse")]
		nonadverse,
		
		/// <remarks/>
		adverse,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum angularType {
		
		/// <remarks/>
		radians,
		
		/// <remarks/>
		grads,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("decimal degrees")]
		decimaldegrees,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("decimal dd.mm.ss")]
		decimalddmmss,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum beaconProtectionType {
		
		/// <remarks/>
		cover,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("cover and box")]
		coverandbox,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("fence enclosure")]
		fenceenclosure,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("marker post")]
		markerpost,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("no protection")]
		noprotection,
		
		/// <remarks/>
		other,
		
		/// <remarks/>
		quadripod,
		
		/// <remarks/>
		unknown,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum beaconType {
		
		/// <remarks/>
		cairn,
		
		/// <remarks/>
		chimney,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("large quadripod")]
		largequadripod,
		
		/// <remarks/>
		lighthouse,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("marine beacon")]
		marinebeacon,
		
		/// <remarks/>
		mast,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("mast with targets")]
		mastwithtargets,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("no beacon")]
		nobeacon,
		
		/// <remarks/>
		other,
		
		/// <remarks/>
		pillar,
		
		/// <remarks/>
		post,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("small quadripod")]
		smallquadripod,
		
		/// <remarks/>
		tower,
		
		/// <remarks/>
		tripod,
		
		/// <remarks/>
		unknown,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum breakLineType {
		
		/// <remarks/>
		standard,
		
		/// <remarks/>
		wall,
		
		/// <remarks/>
		proximity,
		
		/// <remarks/>
		nondestructive,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum bridgeProjectType {
		
		/// <remarks/>
		@new,
		
		/// <remarks/>
		existing,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum clockwise {
		
		/// <remarks/>
		cw,
		
		/// <remarks/>
		ccw,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum cornerType {
		
		/// <remarks/>
		unknown,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum crashIntersectionRelation {
		
		/// <remarks/>
		unknown,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("non-intersection-related")]
		nonintersectionrelated,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("intersection-related")]
		intersectionrelated,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum crashSeverityType {
		
		/// <remarks/>
		fatal,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("nonfatal ")]
		nonfatal,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("propery-damage-only")]
		properydamageonly,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum curbType {
		
		/// <remarks/>
		unknown,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum curveType {
		
		/// <remarks/>
		arc,
		
		/// <remarks/>
		chord,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum dataFormatType {
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Offset Elevation")]
		OffsetElevation,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Slope Distance")]
		SlopeDistance,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum ditchBottomShape {
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("true-V")]
		trueV,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("rounded-V")]
		roundedV,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("rounded-trapezoidal")]
		roundedtrapezoidal,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("flat-trapezoidal")]
		flattrapezoidal,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum elevationType {
		
		/// <remarks/>
		meter,
		
		/// <remarks/>
		kilometer,
		
		/// <remarks/>
		feet,
		
		/// <remarks/>
		miles,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum functionalClassType {
		
		/// <remarks/>
		arterial,
		
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("collector ")]
		collector,
		
		/// <remarks/>
		local,
	}

#if INFRAMODEL400_GENERIC_IMP_ENUMS // another version of the imp* enums, built from BCLandXMLEnums.cs
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum impArea {
		
		/// <remarks/>
		acre,
		
		/// <remarks/>
		squareFoot,
		
		/// <remarks/>
		squareInch,
		
		/// <remarks/>
		squareMiles,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum impDiameter {
		
		/// <remarks/>
		foot,
		
		/// <remarks/>
		USSurveyFoot,
		
		/// <remarks/>
		inch,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum impFlow {
		
		/// <remarks/>
		US_gallonPerDay,
		
		/// <remarks/>
		IMP_gallonPerDay,
		
		/// <remarks/>
		cubicFeetDay,
		
		/// <remarks/>
		US_gallonPerMinute,
		
		/// <remarks/>
		IMP_gallonPerMinute,
		
		/// <remarks/>
		acreFeetDay,
		
		/// <remarks/>
		cubicFeetSecond,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum impHeight {
		
		/// <remarks/>
		foot,
		
		/// <remarks/>
		USSurveyFoot,
		
		/// <remarks/>
		inch,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum impLinear {
		
		/// <remarks/>
		foot,
		
		/// <remarks/>
		USSurveyFoot,
		
		/// <remarks/>
		inch,
		
		/// <remarks/>
		mile,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum impPressure {
		
		/// <remarks/>
		inchHG,
		
		/// <remarks/>
		inHG,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	public enum impTemperature {
		
		/// <remarks/>
		fahrenheit,
		
		/// <remarks/>
		kelvin,
	}
#endif
}
