/*
 * Network server record whose annotations mark all five properties required and cap the unique id,
 * password and IP address at 256, 128 and 64 characters.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class NetworkServer
    {
        [Required]
        public int Id { get; set; }

        [Required]
        [StringLength(256)]
        public string UniqueId { get; set; }

        [Required]
        [StringLength(128)]
        public string Password { get; set; }

        [Required]
        public Version Version { get; set; }

        [Required]
        [StringLength(64)]
        public string IpAddress { get; set; }
    }
}
