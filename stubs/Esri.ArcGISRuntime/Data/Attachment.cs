// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.IO;
using System.Threading.Tasks;

namespace Esri.ArcGISRuntime.Data
{
    public class Attachment
    {
        private readonly byte[] data;

        public Attachment(long id, string name, string contentType, byte[] data)
        {
            this.Id = id;
            this.Name = name;
            this.ContentType = contentType;
            this.data = data ?? new byte[0];
        }

        public long Id { get; }

        public string Name { get; }

        public string ContentType { get; }

        public Task<Stream> GetDataAsync()
        {
            return Task.FromResult<Stream>(new MemoryStream(this.data, false));
        }
    }
}
