/*
 * Settings holder for a version pair, MajorVersion defaulting to 1 and MinorVersion to 0, plus
 * RootName.
 */
namespace Alrinor.Sprout.Service.WebApi.Configuration
{
    public sealed class OpenApiConfiguration
    {
        public int MajorVersion { get; set; } = 1;
        public int MinorVersion { get; set; }
        public string RootName { get; set; }
    }
}
