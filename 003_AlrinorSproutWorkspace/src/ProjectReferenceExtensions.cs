using System;
using System.IO;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;

using NLog;

namespace Alrinor.Sprout.Workspace
{
	/// <summary>
	/// Extension methods for the <see cref="IProjectReference"/> interface.
	/// </summary>
	public static class ProjectReferenceExtensions
	{
		/// <summary>
		/// Checks if the project resides in a project folder.
		/// </summary>
		/// <param name="projectReference">The project to check.</param>
		/// <returns>A value specifying whether the folder structure is valid.</returns>
		public static bool HasProjectFolderStructure(this IProjectReference projectReference)
		{
			var databasePath = string.Empty;
			var folderName = string.Empty;
			var metaDataName = string.Empty;

			var returnValue = false;

			if (projectReference == null)
			{
				// A null projectReference throws ArgumentException rather than returning false.
				throw new ArgumentException("IProjectReference");
			}

			if (!projectReference.IsLocal())
			{
				return false;
			}

			// The folder checked is the one that directly contains the local database file.
			databasePath = Path.GetDirectoryName(projectReference.LocalDatabasePath());
			if (string.IsNullOrEmpty(databasePath))
			{
				return false;
			}

			if (!Directory.Exists(databasePath))
			{
				return false;
			}

			folderName = Path.GetFileName(databasePath);
			metaDataName = projectReference.ProjectMetadata.Name;

			// The folder name must match the project name without regard to case. A null project
			// name throws NullReferenceException here.
			if (!string.Equals(folderName.ToLower(), metaDataName.ToLower()))
			{
				return false;
			}

			try
			{
				// Subfolders are searched too, so a second project file anywhere below the folder
				// makes the result false.
				returnValue = (Directory.GetFiles(databasePath, "*" + WorkspaceConfiguration.ProjectFileExtension, SearchOption.AllDirectories)).Length == 1;
			}
			catch (Exception ex)
			{
				// Any I/O or access failure while listing files is logged and reported as an
				// invalid structure instead of being thrown.
				Logger logger = LogManager.GetCurrentClassLogger();
				logger.Error("Error while reading directory '" + metaDataName + "'. Exception Message : " + ex.Message);
				returnValue = false;
			}

			return returnValue;
		}
	}
}
