/*
 * Reads, writes and merges code tables stored in catalog files. Export stores the table's entity
 * through a read-write unit. Load opens a read unit and returns the first stored CodeTable,
 * copying network files to a local temp file first. Import calls Load and merges the result into
 * an existing table. Default is created lazily on first access and shared afterwards.
 */
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
	/// <summary>
	/// Represents an Infinity code table file.
	/// </summary>
	public sealed class InfinityCodeTableFile
	{
		public static InfinityCodeTableFile Default => defaultInstance.Value;

		public string DisplayName => Properties.Resources.InfinityCodeTableFile_DisplayName;

		public string Extension => Properties.Resources.InfinityCodeTableFile_FileExtension;

		public string FileTypeFilter => string.Format("{0} (*{1})", DisplayName, Extension);

		public string Name => Properties.Resources.FileTypeName_AlrinorInfinityCodeTableFile;

		private static readonly Lazy<InfinityCodeTableFile> defaultInstance = new Lazy<InfinityCodeTableFile>(() => new InfinityCodeTableFile());

		public Sprout.Data.ExportResult Export(string fileName, ICodeTable codeTable)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				// An empty name also raises ArgumentNullException, not only null.
				throw new ArgumentNullException("fileName");
			}

			if (codeTable == null)
			{
				throw new ArgumentNullException("codeTable");
			}

			// A table that has no entity yet gets one built from its contents, so unsaved tables
			// can still be exported.
			IEntity entity = codeTable.Entity() ?? new CodeTableBuilder(codeTable).Build();
			var storageReference = StorageReference.CreateFromFilename(fileName);
			using (var catalog = new GlobalCatalog("DataProviderPath", storageReference, null))
			using (var unit = catalog.BeginReadWrite())
			{
				unit.Put<IEntity>(entity, true);
			}

			// The path is split for the result, so "C:\\t\\a.x" yields directory "C:\\t" and file
			// name "a.x".
			return new Sprout.Data.ExportResult(System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileName(fileName))
			{
				DataFormat = "Alrinor.Sprout.Windows.Components.Tools.CodeManager.InfinityCodeTableFile"
			};
		}

		public void Import(string fileName, ICodeTable codeTable)
		{
			if (codeTable == null)
			{
				throw new ArgumentNullException("codeTable");
			}

			var loadedCodeTable = Load(fileName);

			foreach (var b in loadedCodeTable.Blocks)
			{
				// Blocks match by exact, case-sensitive name, and existing blocks are never
				// replaced; only unseen names are added.
				if (codeTable.Blocks.All(d => b.Name != d.Name))
				{
					codeTable.Blocks.Add(b);
				}
			}

			foreach (var g in loadedCodeTable.CodeGroups)
			{
				var group = codeTable.CodeGroups.FirstOrDefault(cg => cg.Name == g.Name);
				// An unknown group is added whole, codes included; a known group is merged code by
				// code instead.
				if (group == null)
				{
					codeTable.CodeGroups.Add(g);
					continue;
				}

				foreach (var c in g.Codes)
				{
					var code = group.Codes.FirstOrDefault(c2 => c2.Name == c.Name);
					var newCode = c;
					if (code == null)
					{
						group.Codes.Add(newCode);
						continue;
					}

					foreach (var a in newCode.Attributes)
					{
						var att = code.Attributes.FirstOrDefault(at => at.Name == a.Name);
						var newAttribute = a;
						// The attribute already on the code wins, so the merge only adds attribute
						// names the code lacks.
						if (att != null)
						{
							continue;
						}

						code.Attributes.Add(newAttribute);
					}
				}
			}

			foreach (var layer in loadedCodeTable.Layers)
			{
				var layer2 = codeTable.Layers.FirstOrDefault(l => l.Name == layer.Name);
				var newLayer = layer;
				if (layer2 != null)
				{
					continue;
				}

				codeTable.Layers.Add(newLayer);
			}

			// Layers count as duplicates when their names are equal.
			DomainObject.FixDuplicates<ILayer>(codeTable, new GenericComparer<ILayer>(l => l.Name));

			// Maps each existing line style name to its list position, ignoring case. The existing
			// names must be distinct under that rule, or ToDictionary throws.
			var lineStyleIndices = new Dictionary<string, int>(
				codeTable.LineStyles.Select((ls, i) => (ls, i)).ToDictionary(k => k.ls.Name, k => k.i, StringComparer.InvariantCultureIgnoreCase),
				StringComparer.InvariantCultureIgnoreCase);

			foreach (var ls in loadedCodeTable.LineStyles)
			{
				// For example, if "Dash" sits at index 2 and the file holds "DASH", the loaded
				// style replaces index 2 in place, keeping its position.
				if (lineStyleIndices.TryGetValue(ls.Name, out var i))
				{
					codeTable.LineStyles[i] = ls;
				}
				else
				{
					codeTable.LineStyles.Add(ls);
				}
			}
		}

		public CodeTable Load(string fileName)
		{
			bool isNetworkPath = false;
			string localFile = string.Empty;
			string tempFile = string.Empty;

			try
			{
				if (fileName == null)
				{
					throw new ArgumentNullException("fileName");
				}

				// If remote path copy to local temp folder
				if (Alrinor.Sprout.Utility.FileUtils.IsNetworkPath(fileName) == true)
				{
					localFile = fileName;
					tempFile = System.IO.Path.GetTempFileName();
					System.IO.File.Copy(localFile, tempFile, true);
					// From here fileName names the temp copy, so the cleanup below deletes only
					// the copy, never the remote file.
					fileName = tempFile;
					isNetworkPath = true;
				}

				StorageReference storageReference = StorageReference.CreateFromFilename(fileName);
				using (GlobalCatalog dataProvider = new GlobalCatalog("DataProviderPath", storageReference, null))
				using (var unit = dataProvider.BeginRead())
				{
					// First throws InvalidOperationException when the file holds no CodeTable.
					CodeTable entity = unit.Get<CodeTable>().First();
					return entity;
				}
			}
			finally
			{
				// This runs even when loading throws, so the temp copy is still removed.
				if (isNetworkPath == true)
				{
					System.IO.File.Delete(fileName);
				}
			}
		}
	}
}
