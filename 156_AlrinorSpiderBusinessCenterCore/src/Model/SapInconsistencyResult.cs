/*
 * Two string arrays: entries that do not exist and entries that are duplicated.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class SapInconsistencyResult
    {
        public string[] NotExisting { get; set; }
        public string[] Duplicated { get; set; }
    }
}
