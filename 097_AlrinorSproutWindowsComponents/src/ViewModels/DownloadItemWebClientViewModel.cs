/*
 * Downloads one remote file with WebClient into DownloadPath under ItemName, logging in with the
 * given credentials or an anonymous one. DownloadAsync wires the client's progress and completion
 * events to the handlers below, which scale progress and set the final status. A cancellation
 * token cancels the client mid-transfer, and exceptions from the await map to cancelled or error
 * statuses.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Net;
  using System.Threading;
  using System.Threading.Tasks;

  using Properties;

  public class DownloadItemWebClientViewModel : DownloadItemBaseViewModel
  {
    private static readonly NetworkCredential AnonymousNetworkCredential = new( "anonymous", "anon" );
    private readonly NetworkCredential networkCredential;

    /// <summary>
    /// Without credentials the server is logged in to anonymously.
    /// </summary>
    public DownloadItemWebClientViewModel( string path, string itemName, Uri downloadUri, NetworkCredential networkCredential = null )
      : base( path, itemName )
    {
      DownloadUri = downloadUri;
      // A null credential falls back to the one shared anonymous credential.
      this.networkCredential = networkCredential ?? AnonymousNetworkCredential;
    }

    /// <summary>
    /// Builds a new one-item list on each read, and DownloadAsync writes to its first entry.
    /// </summary>
    public override IList<string> DownloadedFilePaths => new List<string> { Path.Combine( DownloadPath, ItemName ) };

    private void OnDownloadFileCompleted( object? sender, AsyncCompletedEventArgs e )
    {
      // Cancellation is checked before the error, so a cancelled transfer reports Cancelled rather
      // than Error.
      if( e.Cancelled )
      {
        this.DownloadProgress = 0;
        SetStatus( Resources.Download_Cancelled, string.Empty );
        return;
      }

      if( e.Error != null )
      {
        this.DownloadProgress = 0;
        SetStatus( Resources.Download_Error, Resources.Download_Error );
        return;
      }

      this.DownloadProgress = DownloadProgressMaximum;
      SetStatus( Resources.Download_Completed, string.Empty );
      this.IsDownloaded = true;
    }

    private void OnDownloadProgressChanged( object? sender, DownloadProgressChangedEventArgs e )
    {
      // ItemSize is taken from the first progress event only while it is still zero.
      if( ItemSize == 0 )
      {
        ItemSize = e.TotalBytesToReceive;
      }

      // Scales the 0–100 percent to DownloadProgressMaximum. With a maximum of 1000, 25 percent
      // gives 250.
      this.DownloadProgress = e.ProgressPercentage * (DownloadProgressMaximum / 100d);
    }

    public override async Task DownloadAsync( CancellationToken cancellationToken )
    {
      try
      {
        IsDownloaded = false;

        // A token that is already cancelled throws before any client is created and is reported as
        // Cancelled below.
        cancellationToken.ThrowIfCancellationRequested();

        using( WebClient webClient = new WebClient() )
        {
          webClient.Credentials = networkCredential;

          // Cancelling the token during the transfer calls CancelAsync on the client.
          cancellationToken.Register( webClient.CancelAsync );

          webClient.DownloadProgressChanged += OnDownloadProgressChanged;
          webClient.DownloadFileCompleted += OnDownloadFileCompleted;

          await webClient.DownloadFileTaskAsync( DownloadUri, DownloadedFilePaths.First() );
        }
      }
      catch( OperationCanceledException )
      {
        SetStatus( Resources.Download_Cancelled, string.Empty );

        return;
      }
      catch( WebException we )
      {
        SetStatus( Resources.Download_Error, we.Message );

        Logger.Error( we );

        return;
      }
      catch( Exception e )
      {
        DownloadProgress = 0.0;
        SetStatus( Resources.Download_Error, Resources.Download_Error );

        Logger.Error( e );
      }
    }
  }
}
