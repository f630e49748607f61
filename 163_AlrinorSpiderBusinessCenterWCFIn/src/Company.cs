/*
 * Carries a company's id, name and number, with the number held as a string.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Company
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Number { get; set; }
    }
}
