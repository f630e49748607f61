/*
 * Flat row of display data for one rover user: SBC and NTRIP credentials, the two GPUID values,
 * dial-in and host details, company, status and email. Id is nullable, and CanBeModified marks
 * whether the row may be edited.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class RoverUsersDataViewHelper
    {
        public int? Id { get; set; }
        public int SNo { get; set; }
        public string SbcUserName { get; set; }
        public string NtripUserName { get; set; }
        public string NtripPassword { get; set; }
        public string GPUID1 { get; set; }
        public string GPUID2 { get; set; }
        public string DialInAuthentication { get; set; }
        public string HostAddress { get; set; }
        public string Company { get; set; }
        public int Status { get; set; }
        public string EmailAddress { get; set; }

        public bool CanBeModified { get; set; }
    }
}
