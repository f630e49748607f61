using System;
using System.Windows;
using System.IO;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;
using System.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Components.Data
{
   /// <summary>
   /// Special node for ProjectWise Bentley
   /// </summary>
   public class BentleyProjectWiseExportNode : IDirectoryTreeSpecialNode
   {
      /// <summary>
      /// Fields of Bentley ProjectWise export node
      /// </summary>
      private readonly string m_CompletePath;
      /// <summary>
      /// List of directories
      /// </summary>
      private readonly DirectoryInfo[] m_Directories;
      /// <summary>
      /// The path header
      /// </summary>
      private readonly string m_GroupHeader;
      /// <summary>
      /// The view
      /// </summary>
      private readonly FrameworkElement m_GroupView;
      /// <summary>
      /// The view model
      /// </summary>
      private readonly PropertyChangedBase m_GroupViewModel;
      /// <summary>
      /// Field to indicate not to hide before path from the user
      /// </summary>
      private readonly bool m_HideFromRecent;
      /// <summary>
      /// Reference to the ImageKey within the xml dictionary 
      /// </summary>
      private readonly string m_ImageKey;
      /// <summary>
      /// construction initializing 
      /// </summary>
      /// <param name="documentContext">The Document Context</param>
      /// <param name="bentleyWebServicesGatewayClient">Bentley's web services gateway client</param>
      /// <exception cref="T:System.ArgumentNullException"><paramref name="documentContext" /> is <see langword="null" />.-or-<paramref name="bentleyWebServicesGatewayClient" /> is <see langword="null" /></exception>
      public BentleyProjectWiseExportNode(
         IDocumentContext documentContext,
         IBentleyWSGClient bentleyWebServicesGatewayClient)
      {
         // Both arguments are checked before any field is set, so a null argument fails here
         // rather than later inside the view model or when reading IsLoggedIn.
         if (documentContext == null) throw new ArgumentNullException("documentContext");
         if (bentleyWebServicesGatewayClient == null) throw new ArgumentNullException("bentleyWebServicesGatewayClient");
         // The trailing separator makes the path end in a directory marker. With a default
         // document path of C:\Docs and a header of ProjectWise, the result is
         // C:\Docs\ProjectWise\. HideFromRecentBasePath returns this same string, so both change
         // together.
         m_CompletePath = Path.Combine(Product.Folders.DefaultDocumentPath, Properties.Resources.BentleyProjectWise_GroupHeader, Path.DirectorySeparatorChar.ToString());
         // This node has no child directories on disk; Directories always returns null, so callers
         // must handle null rather than an empty array.
         m_Directories = null;
         // The header comes from the same resource used in the path, so renaming the resource
         // moves the folder as well as the label.
         m_GroupHeader = Properties.Resources.BentleyProjectWise_GroupHeader;
         m_GroupView = new BentleyProjectWiseExportNodeView();
         // The view model keeps the client; the view is created separately and is not connected to
         // this view model here.
         m_GroupViewModel = new BentleyProjectWiseExportNodeViewModel(documentContext, bentleyWebServicesGatewayClient);
         // Always true, so the path above stays out of the recent list.
         m_HideFromRecent = true;
         // The sign-in state is read once, at construction. Signing in or out later does not
         // change the icon unless a new node is built. The signed-in key matches
         // SpecialDirectoryKey.
         m_ImageKey = bentleyWebServicesGatewayClient.IsLoggedIn ? "UisPw-Export" : "UisPw-ExportNoConnection";
      }

      /// <summary>
      /// <see cref="IDirectoryTreeNode.CompletePath"/>
      /// </summary>
      public string CompletePath => m_CompletePath;

      /// <summary>
      /// <see cref="IDirectoryTreeNode.Directories"/>
      /// </summary>
      public DirectoryInfo[] Directories => m_Directories;

      /// <summary>
      /// GroupHeader 
      /// </summary>
      public string GroupHeader => m_GroupHeader;

      /// <summary>
      /// GroupView 
      /// </summary>
      public FrameworkElement GroupView => m_GroupView;

      /// <summary>
      /// GroupViewModel 
      /// </summary>
      public PropertyChangedBase GroupViewModel => m_GroupViewModel;

      /// <summary>
      /// HideFromRecent 
      /// </summary>
      public bool HideFromRecent => m_HideFromRecent;

      /// <summary>
      /// HideFromRecentBasePath 
      /// </summary>
      public string HideFromRecentBasePath => CompletePath;

      /// <summary>
      /// ImageKey 
      /// </summary>
      public string ImageKey => m_ImageKey;

      /// <summary>
      /// The node's special identifier
      /// </summary>
      public string SpecialDirectoryKey => "UisPw-Export";
   }
}
