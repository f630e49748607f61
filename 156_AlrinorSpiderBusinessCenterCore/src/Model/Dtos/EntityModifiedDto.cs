/*
 * Abstract base for update models; it holds only an array of user ids.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public abstract class EntityModifiedDto
    {
        public int[] UserIds { get; set; }
    }
}
