using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Microsoft.Win32;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Geospatial.Util;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Geospatial.Primitives;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
	/// <summary>
	/// Column delimiter the user picks. OtherSeparator covers any delimiter that is not one of the
	/// four fixed choices.
	/// </summary>
	public enum ColumnsSeparatorType
	{
		TabSeparator,
		SpaceSeparator,
		SemicolonSeparator,
		CommaSeparator,
		OtherSeparator
	}

	/// <summary>
	/// Whether columns are split freely or by positions the user defines.
	/// </summary>
	public enum ColumnSeparationKind
	{
		Free,
		UserDefined
	}

	/// <summary>
	/// How geodetic coordinates are written in the template's text columns.
	/// </summary>
	public enum GeodeticCoordinateFormatKind
	{
		/// <summary>
		/// Decimal Degree (DD.DDDD).
		/// </summary>
		DD_DDDD,

		/// <summary>
		/// Minutes Decimal (DD.DDMM) 
		/// </summary>
		DD_DDSS,

		/// <summary>
		/// Degrees, Minutes, Seconds (DD MM SS.S N|S|E|W) 
		/// </summary>
		DD_DD_SS_NSEW
	}

	/// <summary>
	/// Mode the template editor runs in. It matches the Create, Edit, Preview and import entry
	/// points of IAsciiTemplateEditor.
	/// </summary>
	public enum EditorMode
	{
		Create,

		Preview,

		Edit,

		Import
	}

	/// This interface represents a container for a dictionary
	/// which contains AsciiExport command set.
	internal interface IAsciiExportCommandSetContainer
	{
		//  This property represents dictionary of unique command sets
		//  composed of keys (command set names) and values (command
		//  sets).
		Dictionary<string, AsciiExportCommandSet> AsciiExportCommandSet { get; }
	}

	/// <summary>
	/// Gives indexed access to column definitions. Implementers raise ColumnSelectionRemoved when a
	/// column loses its assignment, so listeners can refresh.
	/// </summary>
	public interface IColumnDefinitionProvider
	{
		event EventHandler ColumnSelectionRemoved;

		ColumnDefinitionItem GetDefinitionItem(int index);
		void SetDefinitionItem(int index, ColumnDefinitionItem columnDefinitionItem);
	}

	/// <summary>
	/// Creates, edits, previews and moves ASCII import/export templates. A template file is
	/// recognised by its marker bytes, version bytes and suffix.
	/// </summary>
	public interface IAsciiTemplateEditor
	{
		/// <summary>
		/// Property returns Byte sequence which indicates the start of a Template.
		/// </summary>
		byte[] TemplateFileMarker { get; }

		/// <summary> 
		/// Property returns suffix of a file which belongs to Template.
		/// </summary>
		string TemplateFileSuffix { get; }

		/// <summary>
		/// Property returns Byte sequence which indicates the version number
		/// of a template format.
		/// </summary>
		byte[] TemplateFileVersionMarker { get; }

		/// <summary>
		/// Creates strategy and command set that are used for import and export of ASCII data.
		/// sampleFileName := the name of file with sample data used to define the structure of template
		/// </summary>
		bool Create(string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective);

		/// <summary>
		/// Edits strategy and command set that are used for import and export of ASCII data.
		/// sampleFileName := the name of file with sample data used to define the structure of template
		/// asciiTemplate := the template that contains strategy and commands to be edited
		/// </summary>
		IAsciiTemplate Edit(IAsciiTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective);

		/// <summary>
		/// Previews ASCII template for import and export of ASCII data.
		/// sampleFileName := the name of file with sample data used to define the structure of template
		/// asciiTemplate := the template that contains strategy and commands to be previewed
		/// </summary>
		void Preview(IAsciiTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective);

		/// <summary>
		/// Exports ASCII template to a file
		/// template := the template that contains strategy and commands to be exported
		/// templateFileName := the name of a file to which the template is exported
		/// </summary>
		void ExportTemplateToFile(IAsciiTemplate template, string templateFileName);

		/// <summary>
		/// Imports ASCII template from a file.
		/// templateFileName := the name of a file from which the template is imported
		/// sampleDataFile := the name of file with sample data used to validate the structure of template
		/// </summary>
		ImportTemplateResult ImportTemplateFromFile(string templateFileName, string sampleDataFile,
			DataContext projectDataContext, GlobalPerspective templatePerspective, out string newTemplateName);
	}
}
