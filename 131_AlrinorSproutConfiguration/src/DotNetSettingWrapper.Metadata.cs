/*
 * Carries the setting's metadata; whoever builds the wrapper can replace it.
 */
namespace Alrinor.Sprout.Configuration
{
    internal sealed partial class DotNetSettingWrapper
    {
        public ISettingMetadata Metadata { get; set; }
    }
}
