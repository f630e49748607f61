namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using System;

	/// <summary>
	/// This is a bit set, so tasks can be combined; for example SfM | BundleAdjustment is 3.
	/// Statistics aggregate the tasks performed this way, and any new task needs the next power of
	/// two, 128.
	/// </summary>
	[Flags]
	public enum MvsProcessingTask
	{
		/// <summary>
		/// The undefined processing mode.
        /// </summary>
        Undefined = 0,

		/// <summary>
		/// The sfm processing mode.
		/// </summary>
		SfM = 1,

		/// <summary>
		/// The bundle adjustment processing mode.
        /// </summary>
        BundleAdjustment = 2,

		/// <summary>
		/// The dense reconstruction processing mode.
		/// </summary>
		DenseReconstruction = 4,

		/// <summary>
		/// The create orthophoto processing mode.
		/// </summary>
		CreateOrthophoto = 8,

		/// <summary>
		/// The filter dense point cloud processing mode.
		/// </summary>
		FilterDensePointCloud = 16,

		/// <summary>
		/// The ortho mosaic bundle processing mode.
		/// </summary>
		OrthoMosaicBundle = 32,

		/// <summary>
		/// The export planarization processing mode.
		/// </summary>
		ExportPlanarization = 64,

		// Names that 081 (Alrinor.Sprout.Reporting) uses.
		Orientation = 128,
		DenseMatching = 256,
		DensePointCloud = 512,
		// Names that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses.
		Cameras = 1024,
		Confidences = 2048,
		Depths = 4096,
		Transform = 8192,
		Laser = 16384,
		// Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
		MeshProcessing = 32768,
		ImageMatching = 65536,
		TexturePacking = 131072,
		FlippingProtection = 262144,
		RectModelCreation = 524288,
	}
}
