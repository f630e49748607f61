using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Dom.Utility
{
	/// <summary>
	/// Defines all predefined overlays which are built-in to Applications.
	/// </summary>
	public static partial class PredefinedOverlays
	{
		#region Constants for Fixed Overlay IDs

		/// <summary>Area Id Attribute Layer ID</summary>
		public const string AreaIdOverlayId = "58275361-be6a-46dd-8067-086f40c8cb97";

		/// <summary>Area Perimeter Attribute Layer ID</summary>
		public const string AreaPerimeterOverlayId = "fcbcb2b9-cb14-4c26-b293-1468431cdd16";

		/// <summary>Height Attribute Layer ID</summary>
		public const string HeightOverlayId = "699f451e-14ea-40e5-a003-e891c4786fa1";

		/// <summary>Line Area Classification Attribute Layer ID</summary>
		public const string LineAreaCodeAttributeOverlayId = "84f70cc8-6b9f-4255-86ef-c47bc30fab4e";

		/// <summary>Line Area Classification Name Attribute Layer ID</summary>
		public const string LineAreaCodeDescriptionOverlayId = "168a65b7-3358-4e36-ac7d-186ffa270142";

		/// <summary>Line Area Code Id Attribute Layer ID</summary>
		public const string LineAreaCodeIdOverlayId = "91f8c20e-2c6b-4393-8e4a-8bef858838c4";

		/// <summary>Line Id Attribute Layer ID</summary>
		public const string LineIdOverlayId = "edc19120-ff18-4c88-a759-6ef3777d55ad";

		/// <summary>Line Length Attrivute Overlay ID</summary>
		public const string LineLengthOverlayId = "5d7ad797-588d-45b3-a808-d37a234b316d";

		/// <summary>Point Classification Attribute Layer ID</summary>
		public const string PointCodeAttributeOverlayId = "1a67f338-6229-4ee1-b2f4-5405e32a43dd";

		/// <summary>Point Classification Name Attribute Layer ID</summary>
		public const string PointCodeDescriptionOverlayId = "3037636b-973e-4528-af14-3caaff38c88a";

		/// <summary>Point Code Id Attribute Layer ID</summary>
		public const string PointCodeIdOverlayId = "a3619dae-0818-49a4-bb8b-634152c0e9e8";

		/// <summary>Point Id Attribute Layer ID</summary>
		public const string PointIdOverlayId = "d59b9059-47fe-4f98-bb5b-74f3a574d51f";

		/// <summary>Position Attribute Layer ID</summary>
		public const string PositionOverlayId = "b1275c03-8cda-4c71-b89f-135d3c8f1b13";

		/// <summary>
		/// Layer ID for the GNSS Observation layer.
		/// </summary>
		public const string GNSSObservationLayerId = "36514917-b3ed-4820-b693-7ace046d2e13";

		/// <summary>GPS Antenna Height (Last Used) ID</summary>
		public const string GNSSAntennaHeightOverlayId = "1c299059-cca7-4c0c-9d76-433b57f2244c";

		/// <summary>Instrument Height (Last Used) ID</summary>
		public const string TPSInstrumentHeightOverlayId = "43d60b80-ebe7-495e-95b6-36de809c81db";

		#endregion Constants for Fixed Overlay IDs

		/// <summary>
		/// The Lazy wrapper is assigned before Overlays is filled, so CreateOverlayDictionary runs
		/// only on the first read of OverlayDictionary.Value, not during this constructor.
		/// </summary>
		static PredefinedOverlays()
		{
			OverlayDictionary = new Lazy<EntityDictionary<IPredefinedLayer>>(CreateOverlayDictionary);
			// Overlays holds the result of GenericDeepClone over the listed overlays rather than
			// the enumeration itself, and it is filled once per application domain by this static
			// constructor.
			Overlays = (GetOverlays() ?? Enumerable.Empty<IPredefinedLayer>()).ToList().GenericDeepClone();
		}

		#region Overlay Factory Methods

		#region AreaId Overlays

		/// <summary>Area Id overlay.</summary>
		public static IPredefinedLayer AreaId { get { return null; } }

		/// <summary>Area Perimeter overlay.</summary>
		public static IPredefinedLayer AreaPerimeter { get { return null; } }

		#endregion AreaId Overlays

		#region Height Overlays

		/// <summary>
		/// Height overlay.
		/// </summary>
		public static IPredefinedLayer Height { get { return null;  } }

		#endregion Height Overlays

		#region Line Overlays

		/// <summary>Area Code on a Line overlay.</summary>
		public static IPredefinedLayer LineAreaCodeAttribute { get { return null; } }

		/// <summary>Area Code Description on a Line overlay.</summary>
		public static IPredefinedLayer LineAreaCodeDescription { get { return null; } }

		/// <summary>Area Code Id on a Line overlay.</summary>
		public static IPredefinedLayer LineAreaCodeId { get { return null; } }

		/// <summary>Line Id overlay.</summary>
		public static IPredefinedLayer LineId { get { return null; } }

		/// <summary>Line Length overlay.</summary>
		public static IPredefinedLayer LineLength { get { return null; } }

		#endregion Line Overlays

		#region Point Overlays

		/// <summary>Point Code on a Point overlay.</summary>
		public static IPredefinedLayer PointCodeAttribute { get { return null; } }

		/// <summary>Point Code Description on a Point overlay.</summary>
		public static IPredefinedLayer PointCodeDescription { get { return null; } }

		/// <summary>Point Code Id on a Point overlay.</summary>
		public static IPredefinedLayer PointCodeId { get { return null; } }

		/// <summary>Point Id overlay.</summary>
		public static IPredefinedLayer PointId { get { return null; } }

		/// <summary>Position overlay.</summary>
		public static IPredefinedLayer Position { get { return null; } }

		#endregion Point Overlays

		#region Vector Overlays

		/// <summary>GPS Antenna Height (Last Used) overlay.</summary>
		public static IPredefinedLayer GNSSAntennaHeight { get { return null; } }

		/// <summary>Instrument Height (Last Used) overlay.</summary>
		public static IPredefinedLayer TPSInstrumentHeight { get { return null; } }

		#endregion Vector Overlays

		#endregion Overlay Factory Methods

		#region Service Interface Methods

		/// <summary>A list of the predefined overlays which can be replaced.  Each corresponds to a defined static property of this type.</summary>
		private static readonly List<IPredefinedLayer> Overlays;

		/// <summary>
		/// Lazy&lt;T&gt; built from a factory alone uses
		/// LazyThreadSafetyMode.ExecutionAndPublication, so concurrent first readers share one
		/// dictionary and the factory runs at most once.
		/// </summary>
		private static readonly Lazy<EntityDictionary<IPredefinedLayer>> OverlayDictionary;

		/// <summary>Implemented Service Method for Get Indvidiual Overlay.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IPredefinedLayer GetOverlay(string overlayId)
		{
			return default(IPredefinedLayer);
		}

		/// <summary>Get the distinct set of overlays that exist in this instance.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<IPredefinedLayer> GetOverlays()
		{
			return default(IEnumerable<IPredefinedLayer>);
		}

		/// <summary>
		/// Transcodes an updated layer into the list of built-in overlays.
		/// </summary>
		/// <param name="layer">A non-null persistable overlay</param>
		/// <returns>
		/// True if the input record is transcoded.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool UpdateOverlay(IPredefinedLayer layer)
		{
			return true;
		}

		/// <summary>
		/// Resets the built-in feature layers to there as-shipped (first-use) state
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Reset()
		{
		}

		#endregion Service Interface Methods

		#region Code defining each overlay

		#region AttributeLayer Factories

		/// <summary>
		/// Creates an attribute layer (contains formatted text).
		/// </summary>
		/// <param name="id">Permanent Layer ID to be used</param> 
		/// <param name="alternateId">Non-persistent layer ID</param> 
		/// <param name="key">XML Key to use in XML Persistence layers</param>
		/// <param name="location">Starting Position of the Attribute Layer object</param>
		/// <param name="allowDenormalization">Whether or not denormalization drawing text is allowed</param>
		/// <param name="color">The color to which the text should be rendered.</param>
		/// <returns>An overlay layer containing text, and text styling information</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static IPredefinedLayer CreateAttributeLayer(object id, object alternateId, object key, Point location, bool allowDenormalization, Color color)
		{
			return default(IPredefinedLayer);
		}

		#endregion AttributeLayer Factories

		#region Metric Area

		/// <summary>
		/// NoInlining keeps each of these location helpers as its own call frame, so they stay
		/// distinct in stack traces and in profiling. System.Windows.Point is a struct, so each
		/// caller gets its own copy of the returned location.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetMetricAreaLocation() { return default(Point); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetMetricAreaPerimeterLocation() { return default(Point); }

		#endregion Metric Area

		#region Metric Height

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetMetricHeightLocation() { return default(Point); }

		#endregion Metric Height

		#region Metric Position (with ZValue)

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetMetricPositionLocation() { return default(Point); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetMetricPositionZLocation() { return default(Point); }

		#endregion Metric Position (with ZValue)

		#region Metric And Imperial Position

		/// <summary>
		/// This is the only location helper that takes an argument, so the returned position can
		/// differ for each PointSource value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetPositionLocation(PointSource source) { return default(Point); }

		#endregion Metric And Imperial Position

		#region Line Metric Length

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetMetricLineLengthLocation() { return default(Point); }

		#endregion Line Metric Length

		#region Line Imperial Length

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Point GetImperialLineLengthLocation() { return default(Point); }

		#endregion Line Imperial Length

		#region PredefinedOverlays

		/// <summary>
		/// This is the factory handed to the Lazy wrapper in the static constructor and is reached
		/// only through OverlayDictionary.Value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static EntityDictionary<IPredefinedLayer> CreateOverlayDictionary()
		{
			return default(EntityDictionary<IPredefinedLayer>);
		}

		#endregion PredefinedOverlays
		#endregion Code defining each overlay    
	}
}
