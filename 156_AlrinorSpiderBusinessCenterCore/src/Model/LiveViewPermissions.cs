/*
 * Groups what a live view may reach: the accessible channels, plus lists of rover usernames and
 * rover credential names.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;

    public class LiveViewPermissions
    {
        public LiveViewChannels AccessibleChannels { get; set; }

        public IList<string> RoverUsernames { get; set; }

        public IList<string> RoverCredentialNames { get; set; }
    }
}
