/*
 * Carries the ids to check as one string, not as an array.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class CheckPackageCompositionViewModel
    {
        public string Ids { get; set; }
    }
}
