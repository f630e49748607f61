/*
 * Holds a new company's name and number, with constants naming the parameter used for each.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class CompanyAddDto
    {
        public const string CompanyNameParameter = "CompanyName";
        public const string CompanyNumberParameter = "Company";

        public string Name { get; set; }
        public string Number { get; set; }
    }
}
