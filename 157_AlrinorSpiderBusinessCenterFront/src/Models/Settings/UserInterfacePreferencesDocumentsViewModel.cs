/*
 * Holds uploaded privacy notice and terms of use files with their names, plus the input and delete
 * flag for SAP inconsistency records.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public class UserInterfacePreferencesDocumentsViewModel
    {
        public byte[] PrivacyNoticeFile { get; set; }

        public string PrivacyNoticeFileName { get; set; }

        public byte[] TermsOfUseFile { get; set; }

        public string TermsOfUseFileName { get; set; }

        public int SapInconsistencyNoOfRecords { get; set; }

        public byte[] SapInconsistencyInput { get; set; }

        public bool DeleteSapInconsistencyData { get; set; }

        /// <summary>
        /// Files start as null and names as empty strings, so a missing upload shows as a null file
        /// with a non-null name.
        /// </summary>
        public UserInterfacePreferencesDocumentsViewModel()
        {
            PrivacyNoticeFile = null;
            PrivacyNoticeFileName = "";
            TermsOfUseFile = null;
            TermsOfUseFileName = "";
        }
    }
}
