/*
 * Uploads a local file as an object, taking the bucket key and object name from a slash-separated
 * storage string and streaming the file's raw bytes.
 */
using System.IO;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        #region Methods

        async Task<object> UploadObject(dynamic storage, string path)
        {
            using (var reader = new StreamReader(path))
            {
                var parts = ((string)storage).Split('/');
                var name = parts[parts.Length - 1];
                // The object name is the last '/' segment, and the bucket key is the text after
                // the final ':' in the segment before it; for example, "x:bkt/a.txt" gives "bkt"
                // and "a.txt".
                var parences = parts[parts.Length - 2].Split(':');
                var bucketKey = parences[parences.Length - 1];
                return await objectsApi.Value.UploadObjectAsync(
                    bucketKey, name, (int)reader.BaseStream.Length,
                    reader.BaseStream, "application/octet-stream", null);
            }
        }
        #endregion
    }
}
