// Stands in for SharpDX.Toolkit.Content.ContentManager: loads an asset once by name from the first resolver
// that has it, through the reader that the asset type names in its [ContentReader] attribute.
namespace SharpDX.Toolkit.Content
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    public class ContentManager : IDisposable
    {
        private readonly Dictionary<string, object> assets = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider)
        {
            this.ServiceProvider = serviceProvider;
            this.Resolvers = new List<IContentResolver>();
        }

        public IServiceProvider ServiceProvider { get; private set; }

        public List<IContentResolver> Resolvers { get; private set; }

        public T Load<T>(string assetName, object options = null)
        {
            if (string.IsNullOrEmpty(assetName))
            {
                throw new ArgumentNullException(nameof(assetName));
            }

            lock (this.assets)
            {
                object asset;
                if (this.assets.TryGetValue(assetName, out asset))
                {
                    return (T)asset;
                }

                var attribute = typeof(T).GetCustomAttribute<ContentReaderAttribute>();
                if (attribute == null)
                {
                    throw new NotSupportedException("No content reader for type " + typeof(T).FullName);
                }

                using (var stream = this.FindStream(assetName))
                {
                    var reader = (IContentReader)Activator.CreateInstance(attribute.ContentReaderType, true);
                    asset = reader.ReadContent(this, assetName, stream, options);
                }

                this.assets.Add(assetName, asset);
                return (T)asset;
            }
        }

        public void Dispose()
        {
            lock (this.assets)
            {
                foreach (var asset in this.assets.Values)
                {
                    (asset as IDisposable)?.Dispose();
                }

                this.assets.Clear();
            }
        }

        private Stream FindStream(string assetName)
        {
            foreach (var resolver in this.Resolvers)
            {
                if (resolver.Exists(assetName))
                {
                    var stream = resolver.Resolve(assetName);
                    if (stream != null)
                    {
                        return stream;
                    }
                }
            }

            throw new FileNotFoundException("Asset not found: " + assetName, assetName);
        }
    }
}
