using System;
using System.Collections;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Utility;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Data.Dbx
{
	/// <summary>
	/// DbxFile interface.
	/// </summary>
	public interface IDbxFile : IDisposable
	{
		/// <summary>
		/// Imports the dbx file into the data context.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <returns>The import result.</returns>
		ImportResult Import(DataContext context);

		/// <summary>
		/// Imports the code table from the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="codeTable">The code table.</param>
		/// <returns>The import result.</returns>
		ImportResult ImportCodeTable(
			[NotNull]
			DataContext context,
			ICodeTable codeTable);

		/// <summary>
		/// Imports the code table from the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <returns>The import result.</returns>
		ImportResult ImportCodeTable(
			[NotNull]
			DataContext context);

		/// <summary>
		/// Imports the transformation sets from the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="transformationSets">The transformation sets.</param>
		/// <returns>The import result.</returns>
		ImportResult ImportTransformationSet(
			[NotNull]
			DataContext context,
			IList<ITransformationSet> transformationSets);

		/// <summary>
		/// Imports the transformation set from the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <returns>The import result.</returns>
		ImportResult ImportTransformationSet(
			[NotNull]
			DataContext context);

		/// <summary>
		/// Exports the data context into the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		void Export(
			[NotNull]
			DataContext context);

		/// <summary>
		/// Exports the surface into the dtm job in the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="surface">The surface.</param>
		void ExportSurfaceAsDtmJob(
			[NotNull]
			DataContext context,
			Surface surface);

		/// <summary>
		/// Exports the alignment into the alignment job in the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="alignment">The alignment.</param>
		void ExportAlignmentAsRoadRunnerJob(
			[NotNull]
			DataContext context,
			Alignment alignment);

		/// <summary>
		/// Exports the road into the road job in the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="road">The road.</param>
		void ExportRoadAsRoadRunnerRoadJob(
			[NotNull]
			DataContext context,
			Road road);

		/// <summary>
		/// Exports the road into the dtm job in the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="road">The road.</param>
		void ExportRoadAsDtmJob(
			[NotNull]
			DataContext context,
			Road road);

		/// <summary>
		/// Exports the road element into the DTM job in the dbx file.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="road">The road.</param>
		/// <param name="roadElement">The road element.</param>
		void ExportRoadElementAsDtmJob(
			[NotNull]
			DataContext context,
			Road road,
			IRoadElement roadElement);

		/// <summary>
		/// Exports a code table.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="codeTable">The code table.</param>
		void ExportCodeTable(
			[NotNull]
			DataContext context,
			[NotNull]
			ICodeTable codeTable);

		/// <summary>
		/// Exports transformation sets.
		/// </summary>
		/// <param name="context">The data context.</param>
		/// <param name="transformationSets">The transformation sets.</param>
		void ExportTransformationSets(
			[NotNull]
			DataContext context,
			[NotNull]
			[ItemNotNull]
			IEnumerable<TransformationSet> transformationSets);
	}
}
