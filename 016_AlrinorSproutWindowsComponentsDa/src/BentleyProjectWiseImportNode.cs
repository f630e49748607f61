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

namespace Alrinor.Sprout.Windows.Components.Data
{
   /// <summary>
   /// Special node for ProjectWise Bentley
   /// </summary>
   public class BentleyProjectWiseImportNode : IDirectoryTreeSpecialNode
   {
      /// <summary>
      /// Fields of Bentley Import Node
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
      /// <param name="bentleyWebServicesGatewayClient">Bentley WSG client</param>
      /// <exception cref="T:System.ArgumentNullException"><paramref name="documentContext" /> is <see langword="null" />.-or-<paramref name="bentleyWebServicesGatewayClient" /> is <see langword="null" /></exception>
      public BentleyProjectWiseImportNode(
         IDocumentContext documentContext,
         IBentleyWSGClient bentleyWebServicesGatewayClient)
      {
         // Both arguments are checked before any field is set, so a null argument fails here
         // rather than later inside the view model or when reading IsLoggedIn.
         if (documentContext == null) throw new ArgumentNullException("documentContext");
         if (bentleyWebServicesGatewayClient == null) throw new ArgumentNullException("bentleyWebServicesGatewayClient");
         // The trailing separator makes the path end in a directory marker. Because it uses the
         // same header resource as the export node, both ProjectWise nodes produce the same
         // CompletePath and HideFromRecentBasePath.
         m_CompletePath = Path.Combine(Product.Folders.DefaultDocumentPath, Properties.Resources.BentleyProjectWise_GroupHeader, Path.DirectorySeparatorChar.ToString());
         // This node has no child directories on disk; Directories always returns null, so callers
         // must handle null rather than an empty array.
         m_Directories = null;
         m_GroupHeader = Properties.Resources.BentleyProjectWise_GroupHeader;
         m_GroupView = new BentleyProjectWiseImportNodeView();
         // The view model keeps both the document context and the client; nothing else in this
         // class uses them after construction.
         m_GroupViewModel = new BentleyProjectWiseImportNodeViewModel(documentContext, bentleyWebServicesGatewayClient);
         // Always true, so the path above stays out of the recent list.
         m_HideFromRecent = true;
         // The sign-in state is read once, at construction. A later change in sign-in does not
         // update the icon unless the node is rebuilt. The signed-in key matches
         // SpecialDirectoryKey.
         m_ImageKey = bentleyWebServicesGatewayClient.IsLoggedIn ? "UisPw-Import" : "UisPw-ImportNoConnection";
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
      public string SpecialDirectoryKey => "UisPw-Import";
   }
}
