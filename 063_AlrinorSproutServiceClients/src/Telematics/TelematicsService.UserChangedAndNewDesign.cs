using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using Alrinor.Sprout.Service.Contracts.Telematics;
using NLog;
using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService : ITelematicsService
    {

        #region Private Methods

        /// <summary>
        /// Raises the user changed event.
        /// </summary>
        private void RaiseUserChangedEvent()
        {
            // Copying the delegate to a local first means a listener unsubscribing on another
            // thread between the null check and the call cannot leave a null to invoke.
            var handler = UserChanged;
            // With no subscribers the delegate is null, and the event is silently skipped.
            if (handler != null)
            {
                // Listeners get only the sender; the new user has to be read from this service.
                handler(this, new EventArgs());
            }
        }



        #endregion Private Methods


    #region Nested Class

    /// <summary>
    /// The DTO to upload a new data file.
    /// </summary>
    private sealed class NewDesignDTO
        {
            /// <summary>
            /// Gets or sets the MIME type.
            /// </summary>
            [JsonProperty("mime")]
            private string Mime { get; set; }

            /// <summary>
            /// Gets or sets the name of the file to be uploaded.
            /// </summary>
            [JsonProperty("name")]
            private string Name { get; set; }

            /// <summary>
            /// Gets or sets the virtual path of the file to be uploaded.
            /// </summary>
            /// <remarks>
            /// Leave this to empty.
            /// </remarks>
            [JsonProperty("path")]
            private string Path { get; set; }

            /// <summary>
            /// Gets the permissions that are granted to the uploaded file.
            /// </summary>
            /// <remarks>
            /// Some properties may be handled by the larger telematics system. For now, Sprout just need to handle the permission ID and design ID.
            /// </remarks>
            [JsonProperty("permissions")]
            private IEnumerable<Guid> Permissions { get; }

            /// <summary>
            /// Gets or sets the size of the file to be uploaded.
            /// </summary>
            [JsonProperty("size")]
            private long Size { get; set; }

            /// <summary>
            /// And out-of-box constructor.
            /// </summary>
            /// <param name="filePath">
            /// The path of the file to be uploaded.
            /// </param>
            /// <param name="permissions">
            /// The permissions that are granted to the uploaded file.
            /// </param>
            public NewDesignDTO(string filePath, IEnumerable<Guid> permissions)
            {
                // Makre sure that the file is there.
                if (!File.Exists(filePath))
                {
                    // The check runs before any property is set, so a missing file never produces
                    // a partly filled DTO. A file deleted after this check makes FileInfo.Length
                    // throw instead.
                    throw new FileNotFoundException("Could not find the design file.", filePath);
                }

                // Create the file info.
                var fileInfo = new FileInfo(filePath);
                // Set the file name.
                Name = fileInfo.Name;
                // Set the path to empty.
                Path = string.Empty;
                // Set the file size.
                Size = fileInfo.Length;
                // Set the MIME type.
                Mime = MimeMapping.GetMimeMapping(fileInfo.Name);
                // Set the file roles.
                Permissions = permissions;
            }
        }

        #endregion Nested Class
    }
}
