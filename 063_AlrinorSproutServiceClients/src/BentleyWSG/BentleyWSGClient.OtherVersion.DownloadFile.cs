/*
 * Downloads a repository document into a local file and builds the request authenticator for the
 * web service. DownloadFile checks its inputs, makes sure the target folder exists and asks the
 * overwrite callback, then gets the bytes from DownloadDocument and writes them.
 * GetConnectionAuthenticatorTask points the shared REST client at the endpoint, fetches a
 * connection token on a worker task, keeps it in a field and wraps it in a header authenticator.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using RestSharp;
using RestSharp.Authenticators;

using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Clients.Properties;


namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{

   internal sealed partial class BentleyWSGClient : IBentleyWSGClient
   {

      public async Task DownloadFile(String repositoryId,
         String documentId,
         String filePath,
         Func<String, Boolean> overwriteExistingFile,
         CancellationToken cancelationToken)
      {
         // A missing identifier or path ends the call quietly, with no exception and no file
         // written.
         if(string.IsNullOrEmpty(repositoryId))
         {
            return;
         }

         if(string.IsNullOrEmpty(documentId))
         {
            return;
         }

         if(string.IsNullOrEmpty(filePath))
         {
            return;
         }

         try
         {
            var local_path = System.IO.Path.GetDirectoryName(filePath);
            // A bare file name such as "doc.pdf" has no directory part, so nothing is downloaded.
            if(string.IsNullOrEmpty(local_path))
            {
               return;
            }

            if(!System.IO.Directory.Exists(local_path))
            {
               System.IO.Directory.CreateDirectory(local_path);
            }

            if(System.IO.File.Exists(filePath))
            {
               // An existing file is overwritten when no callback is given; a callback that
               // returns false keeps it.
               if(overwriteExistingFile != null)
               {
                  if(overwriteExistingFile(filePath) == false)
                  {
                     return;
                  }
               }
            }

            // write the file to the local storage
            var instanceStorageResult = await DownloadDocument(repositoryId, documentId, cancelationToken);
            // A null or failed result leaves any existing file untouched.
            if((instanceStorageResult == null) || instanceStorageResult.HasErrors)
            {
               return;
            }

            System.IO.File.WriteAllBytes(filePath, instanceStorageResult.Result);
         }
         catch(Exception e)
         {
            // Errors from the folder creation, the download or the write are logged and then
            // rethrown.
            Logger.Error(e);
            throw;
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      internal async Task<ServiceResult<IAuthenticator>> GetConnectionAuthenticatorTask(CancellationToken cancellationToken)
      {
         restClient.BaseUrl = new Uri(WebServicesEndPoint);

         var tracker = ServiceTelemetryTracker.StartNew(CONNECTION_RESOURCE_NAME, GET_OPERATION_NAME);

         var run = await Task.Run(() =>
         {
            var token = ConnectionClientToken.GetToken(false);
            if(cancellationToken.IsCancellationRequested)
            {
               return new ServiceResult<IAuthenticator>(null, true, null);
            }

            // When the first lookup gives no token, a second lookup is made with true.
            if(string.IsNullOrEmpty(token))
            {
               token = ConnectionClientToken.GetToken(true);
            }
            // Telemetry is reported as a success before the token is checked.
            tracker.StopAndPost(true);

            // The token is stored even when it is empty.
            this.samlAuthTokenHeader = token;

            if(string.IsNullOrEmpty(token))
            {
               return new ServiceResult<IAuthenticator>(null, Resource.BentleyWSG_ConnectionClient_AuthenticateLoginMessage);
            }

            // The token is sent with the "SAMLToken" scheme.
            return new ServiceResult<IAuthenticator>(new OAuth2AuthorizationRequestHeaderAuthenticator(token, "SAMLToken"), null);

         }, cancellationToken);

         return run;
      }
   }

} // end Alrinor.Sprout.Service.Clients.BentleyWSG namespace
