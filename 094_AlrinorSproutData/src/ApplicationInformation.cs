/*
 * Holds four descriptive strings about a product and its publisher: name, version, company name
 * and company URL; the constructor sets all of them together, and each one can be replaced later
 * through its property.
 */
using System;

#pragma warning disable 1591     // Ignore "Missing XML comment for publicly visible type or member"

namespace Alrinor.Sprout.Data
{
    public class ApplicationInformation
    {
        /// <summary>
        /// Arguments are stored exactly as given, with no null, empty or format check, so any
        /// property may hold null or an empty string.
        /// </summary>
        public ApplicationInformation(string productName, string version, string companyName, string companyUrl)
        {
            this.ProductName = productName;
            this.Version = version;
            this.CompanyName = companyName;
            this.CompanyUrl = companyUrl;
        }

        public string CompanyName
        {
            get
            {
                return this.strCompanyName;
            }

            set
            {
                this.strCompanyName = value;
            }
        }

        public string CompanyUrl
        {
            get
            {
                return this.strCompanyUrl;
            }

            set
            {
                this.strCompanyUrl = value;
            }
        }

        public string ProductName
        {
            get
            {
                return this.strProductName;
            }

            set
            {
                this.strProductName = value;
            }
        }

        /// <summary>
        /// Kept as free text, so the version is never parsed or compared numerically.
        /// </summary>
        public string Version
        {
            get
            {
                return this.strVersion;
            }

            set
            {
                this.strVersion = value;
            }
        }

        /// <summary>
        /// Backing fields that only the matching properties read and write.
        /// </summary>
        private string strCompanyName;
        private string strCompanyUrl;
        private string strProductName;
        private string strVersion;
    }
}
