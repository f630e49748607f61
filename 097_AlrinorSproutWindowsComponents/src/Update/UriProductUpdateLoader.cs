/*
 * Downloads the resource named by an update info's DocId into a file in the temp directory and
 * returns that file's path. The URI's scheme is checked against file, http and https before a
 * WebRequest is opened. The response body is then copied to the file, with progress and
 * cancellation handed to a CopyToAsync extension. On cancellation the partial file is deleted
 * before the exception is rethrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Update
{
    public sealed class UriProductUpdateLoader : IProductUpdateLoading
    {
        public async Task<string> LoadUpdateAsync(IProductUpdateInfo productUpdateInfo)
        {
            // Passes a progress reporter that ignores every report and a token that never cancels.
            return await LoadUpdateAsync(productUpdateInfo, new Progress<int>(r => { }), CancellationToken.None);
        }

        public async Task<string> LoadUpdateAsync(IProductUpdateInfo productUpdateInfo, IProgress<int> progress, CancellationToken cancellationToken)
        {
            string resultFileName = null;

            try
            {
                if(productUpdateInfo == null)
                    throw new ArgumentNullException(nameof(productUpdateInfo));

                var uriPackage = new Uri(productUpdateInfo.DocId);
                if (!SupportedSchemas.Contains(uriPackage.Scheme))
                    throw new ArgumentException("Cannot handle Scheme: '" + uriPackage.Scheme + "' Expected Schemes: '" + string.Join(", ", SupportedSchemas));

                resultFileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(uriPackage.LocalPath));
                using (var response = await WebRequest.Create(uriPackage).GetResponseAsync())
                using (var sourceStream = response.GetResponseStream())
                using (var destinationStream = File.Create(resultFileName))
                {
                    try
                    {
                        await sourceStream.CopyToAsync(destinationStream, (int) response.ContentLength,
                            cancellationToken, progress);
                    }
                    catch (OperationCanceledException)
                    {
                        // The handle must be closed first, or File.Delete could not remove the
                        // partial file.
                        destinationStream.Close();
                        File.Delete(resultFileName);
                        throw;
                    }
                }
                return resultFileName;
            }
            catch (Exception)
            {
                resultFileName = null;
                throw;
            }
        }

        static readonly string[] SupportedSchemas = {"file", "http", "https"};
    }
}
