/*
 * Log detail holding an enterprise consumer name, tied by LogId to a Log entry that validation
 * requires to be set.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Logging enterprise consumer
    /// </summary>
    /// <seealso cref="Log"/>
    public class LogEnterpriseConsumer
    {
        public int LogId { get; set; }

        public string ConsumerName { get; set; }

        [Required(AllowEmptyStrings = false)]
        public Log Log { get; set; }
    }
}
