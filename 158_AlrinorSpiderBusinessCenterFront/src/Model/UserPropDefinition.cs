/*
 * Defines a user property by id and name, and whether it is required.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public sealed class UserPropDefinition
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsRequired { get; set; }
    }
}
