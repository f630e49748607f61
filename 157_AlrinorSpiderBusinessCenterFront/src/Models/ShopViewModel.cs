/*
 * Holds a shop login form whose two fields are both required, with the password shown as a
 * password input, and a package view that adds a subscribed flag.
 */
using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class ShopLoginModel
    {
        [Required]
        public string ShopUserName { get; set; }
        [DataType(DataType.Password)]
        [Required]
        public string ShopPassword { get; set; }
    }
    
    public sealed class ShopViewModel : PackagesDataViewHelper
    {
        public bool Subscribed { get; set; }
    }
}
