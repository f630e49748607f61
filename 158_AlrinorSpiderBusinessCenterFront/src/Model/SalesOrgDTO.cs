/*
 * Holds a sales organization's id, name, description, company name, and contact mail and hotline.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class SalesOrgDTO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string CompanyName { get; set; }

        public string Mail { get; set; }

        public string Hotline { get; set; }
    }
}
