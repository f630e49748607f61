/*
 * Wraps a list of products, each with a serial number, for a connection details view.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class ConnectionDetailsViewModel
    {
        public List<ConnectionDetailsModel> ConnectionDetails { get; set; }

        public ConnectionDetailsViewModel(List<ConnectionDetailsModel> connectionDetails)
        {
            ConnectionDetails = connectionDetails;
        }
    }

    public class ConnectionDetailsModel
    {
        public int SNo { get; set; }

        public Product Product { get; set; }

        /// <summary>
        /// SNo is sNo + 1, so index 0 is shown as 1.
        /// </summary>
        public ConnectionDetailsModel(Product product, int sNo)
        {
            SNo = sNo + 1;
            Product = product;
        }
    }
}
