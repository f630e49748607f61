using System;

using Alrinor.Sprout.Service.Contracts.Procore;

using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    // This class serves as a commom response from the Procore Responses.
    /// <summary>
    /// Represents a base response object from Procore requests.
    /// </summary>
    internal class ProcoreBaseResponse : AssetMetadata
    {
        /// <summary>
        /// Backing fields let the JSON names below map onto the base class members through
        /// overrides.
        /// </summary>
        private DateTime createdAt;
        /// <summary>
        /// Kept as a string even where the service sends a number, so it matches the base class
        /// type.
        /// </summary>
        private string iD;
        private string name;
        private DateTime updatedAt;

        /// <summary>
        /// Specifies the date and time the object was created.
        /// </summary>
        [JsonProperty(PropertyName = "created_at")]
        public override DateTime CreatedAt { get => createdAt; set => createdAt = value; }

        /// <summary>
        /// Specifies the ID.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public override string Id { get => iD; set => iD = value; }

        /// <summary>
        /// Specifies the name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public override string Name { get => name; set => name = value; }

        /// <summary>
        /// Specifies the date and time the object was last updated.
        /// </summary>
        [JsonProperty(PropertyName = "updated_at")]
        public override DateTime UpdatedAt { get => updatedAt; set => updatedAt = value; }
    }
}
