/*
 * Decides whether exporting a named file into a folder would overwrite existing files, and deletes
 * those files on request. Both methods match fileName case-insensitively against the same two
 * fixed names. The first name covers a main file plus side files found by two patterns, and the
 * second covers a single file. Clear deletes exactly the set that CheckFileOverwriting looks at.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
	public class TransformationSetExportFileOverwritingDescriptor : DataExportFileOverwritingDescriptor
	{
		/// <summary>
		/// A fileName matching neither name yields Unknown here, whereas Clear throws for it.
		/// </summary>
		public override DataExportFileOverwritingKind CheckFileOverwriting(string fileName, string folder, DataContext context)
		{
			if (l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31782).Equals(fileName, System.StringComparison.InvariantCultureIgnoreCase))
			{
				bool exists = File.Exists(Path.Combine(folder, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31806)));
				// Sums matches from both patterns; for example, two files matching the first
				// pattern and one "*.*DC" file give 3, so the result is Unknown.
				int count = Directory.EnumerateFiles(folder, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31830)).Count() + Directory.EnumerateFiles(folder, "*.*DC").Count();
				// None means neither the main file nor any side file exists. Overwrite means only
				// the main file exists; Undefined means side files exist, with or without it.
				if (!exists && count == 0)
				{
					return DataExportFileOverwritingKind.None;
				}
				if (count == 0)
				{
					return DataExportFileOverwritingKind.Overwrite;
				}
				return DataExportFileOverwritingKind.Unknown;
			}
			if (l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31858).Equals(fileName, System.StringComparison.InvariantCultureIgnoreCase))
			{
				if (File.Exists(Path.Combine(folder, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(30314))))
				{
					return DataExportFileOverwritingKind.Overwrite;
				}
				return DataExportFileOverwritingKind.None;
			}
			return DataExportFileOverwritingKind.Unknown;
		}

		public override void Clear(string fileName, string folder)
		{
			if (l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31782).Equals(fileName, System.StringComparison.InvariantCultureIgnoreCase))
			{
				// The main file is deleted only if present, so a missing file is not an error.
				string text2 = Path.Combine(folder, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31806));
				if (System.IO.File.Exists(text2))
				{
					File.Delete(text2);
				}
				// GetFiles returns paths built on folder, which File.Delete can take as they are.
				string[] array = System.IO.Directory.GetFiles(folder, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31830)).ToArray();
				for (int i = 0; i < array.Length; i++)
				{
					File.Delete(array[i]);
				}
				array = System.IO.Directory.GetFiles(folder, "*.*DC").ToArray();
				for (int i = 0; i < array.Length; i++)
				{
					File.Delete(array[i]);
				}
				return;
			}
			if (l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(31858).Equals(fileName, System.StringComparison.InvariantCultureIgnoreCase))
			{
				string text3 = Path.Combine(folder, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(30314));
				if (File.Exists(text3))
				{
					File.Delete(text3);
				}
				return;
			}
			// Names other than the two recognized ones cannot be cleared.
			throw new System.NotSupportedException();
		}
	}
}
