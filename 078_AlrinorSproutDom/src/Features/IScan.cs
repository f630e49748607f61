using Alrinor.Sprout.Dom.Scanning;

using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Dom.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(ScanMetadata))]
	public interface IScan : IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<IScan>
	{

		/// <summary>
        /// Gets or sets a description for the scan (operator may use this to add a description for a scan processing job).
        /// </summary>
        /// <value>A description for the scan.</value>
		string Description { get; set; }
		
		/// <summary>
		/// Gets or sets the start date time of the scan.
		/// </summary>
		/// <value>The start date time of the scan.</value>
		System.DateTime StartDateTime { get; set; }
		
		/// <summary>
		/// Gets or sets the end date time of the scan.
		/// </summary>
		/// <value>The end date time of the scan.</value>
		System.DateTime EndDateTime { get; set; }

		/// <summary>
		/// Gets or sets the setup used for the scan.
		/// </summary>
		/// <value>The setup of the scan.</value>
		ISetup Setup { get; set; }

		/// <summary>
		/// Gets or sets the parameters used for the scan.
		/// </summary>
		/// <value>The parameters of the scan.</value>
		IScanParameters Parameters { get; set; }
		
		/// <summary>
		/// Gets or sets the scan's MVS processing results.
		/// </summary>
		/// <value>The MVS processing results of the scan.</value>
		IMvsProcessingScanResult MvsProcessingResult { get; set; }

	} // IScan
} // Alrinor.Sprout.Dom.Features
