#region using

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Utility;
using NLog;

#endregion

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
	/// <summary>
	/// Client of Bentley Web Service Gateway API
	/// </summary>
	internal sealed partial class BentleyWSGClient : IBentleyWSGClient
	{
		/// <inheritdoc cref="IBentleyWSGClient.UploadFolderRecursively"/>
		public async Task<bool> UploadFolderRecursively(string repositoryId, string parentFolderId, 
			System.IO.DirectoryInfo directoryInfo, CancellationToken cancellationToken)
		{
			if (null == directoryInfo)
				return false;

			try
			{
				var folders = await GetProjectsByNamePattern(repositoryId, parentFolderId, directoryInfo.Name, 
					cancellationToken);
				// Existing names under the parent that match the local name are passed in so the new
				// remote folder gets a name not already taken.
				var folderName = Utility.FileUtils.GetNextUniqueFileName(directoryInfo.Name, folders.Select(f => f.Name));
				var folder = await CreateProject(repositoryId, parentFolderId, folderName, cancellationToken);

				var isSuccess = true;
				// If creation yields no folder or an empty id, nothing is uploaded and the method
				// still returns true.
				if (null != folder && !string.IsNullOrEmpty(folder.Id))
				{
					foreach (var fileInfo in directoryInfo.EnumerateFiles())
					{
						// Uses &= so one failed file marks the result false but the remaining
						// files are still uploaded.
						isSuccess &= await UploadFile(repositoryId,
							folder.Id, fileInfo.FullName, cancellationToken);
					}

					foreach (var subDirectory in directoryInfo.EnumerateDirectories())
					{
						// Subfolders go through UploadFolder, and any false result from them makes
						// the whole call false.
						isSuccess &= await UploadFolder(repositoryId,
							folder.Id, subDirectory, cancellationToken);
					}
				}

				return isSuccess;
			}
			catch (Exception e)
			{
				// Any exception, cancellation included, is only logged at debug level and reported
				// as false.
				Logger.Debug(e);
			}

			return false;
		}
	}
}
