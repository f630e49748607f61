/*
 * Holds a single switch saying whether the push broker is enabled.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class PushBrokerConfiguration
    {
        public bool IsEnabled { get; set; }
    }
}
