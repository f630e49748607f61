namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Default and ThreeDimensional share 0, so they compare equal and cannot be told apart.
	/// </summary>
	public enum GraphicalViewMode
	{
		Default = 0,
		ThreeDimensional = 0,
		TwoDimensional = 1,
		ClampToGround = 2,
		/// <summary>
		/// Modes are grouped by hundreds, with selection at 100 and measuring at 200.
		/// </summary>
		SelectBox = 100,
		SelectVertex = 101,
		SelectBackgroundMapVertex = 102,
		SelectViewPoint = 103,
		MeasurePointToPoint = 200,
		ComputePoint = 201,
		ModifyFeature = 305,
		SplitFeature = 306,
		RemovePoint = 307,
		Clip = 400,
		// Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
		CreateImageObservation = 401,
		Details = 402,
		None = 403,
		// Names that 109 (Alrinor.Sprout.Windows.Controls.GraphicalView) uses: the click-selection modes its Trackball tells apart.
		ClickSelection = 404,
		PickPoint = 405,
		PickObject = 406,
		ClickSelectionInverted = 407,
		ClickMeasurement = 408,
		// Name that 076 (Alrinor.Sprout.Windows.Components.Geospatial) uses: the web-service feature-info pick tool.
		WebServiceFeatureInfo = 409,
		// Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses: the create-object tools' navigation mode.
		RotatePan = 410,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		WalkthroughCreateViewPoints = 411
	}
}
