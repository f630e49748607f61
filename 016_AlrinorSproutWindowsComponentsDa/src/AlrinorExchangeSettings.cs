using System;
using System.IO;
using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// The local folders of the Alrinor Exchange nodes, laid out like a project's own exchange
    /// folder (Exchange\in): incoming messages, outgoing copies and export staging, under the
    /// documents path. The folders are created on first use.
    /// </summary>
    internal sealed class AlrinorExchangeSettings
    {
        private static readonly Lazy<AlrinorExchangeSettings> InstanceField = new Lazy<AlrinorExchangeSettings>(() => new AlrinorExchangeSettings());

        private AlrinorExchangeSettings()
        {
            var root = Path.Combine(Product.Folders.DefaultDocumentPath, "Exchange");
            this.IncomingFolder = Directory.CreateDirectory(Path.Combine(root, "in")).FullName;
            this.Outfolder = Directory.CreateDirectory(Path.Combine(root, "out")).FullName;
            this.Tempfolder = Directory.CreateDirectory(Path.Combine(root, "temp")).FullName;
        }

        public static AlrinorExchangeSettings Instance => InstanceField.Value;

        public string IncomingFolder { get; }

        public string Outfolder { get; }

        public string Tempfolder { get; }
    }
}
