using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// Procore Company Response
    /// </summary>
    internal sealed class ProcoreCompanyResponse : ProcoreBaseResponse
    {
        /// <summary>
        /// Gets or sets a value indicating whether the property of isActive.
        /// </summary>
        [JsonProperty(PropertyName = "is_active")]
        public bool IsActive { get; set; }
    }
}
