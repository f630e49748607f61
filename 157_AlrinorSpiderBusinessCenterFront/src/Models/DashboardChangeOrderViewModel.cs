/*
 * Request model that carries a dashboard panel order as one string.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{ 
    public class DashboardChangeOrderViewModel
    {
        public string Order { get; set; }
    }
}
