using System;
using Caliburn.Micro;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Data;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;
using System.Windows;
using System.IO;

namespace Alrinor.Sprout.Windows.Components.Data
{
   /// <summary>
   /// Jetstream export node
   /// </summary>
   public class AlrinorJetStreamExportNode : IDirectoryTreeSpecialNode
   {
      /// <summary>
      /// The complete path
      /// </summary>
      private readonly string m_CompletePath;
      /// <summary>
      /// Directories
      /// </summary>
      private readonly DirectoryInfo[] m_Directories;
      /// <summary>
      /// Group header
      /// </summary>
      private readonly string m_GroupHeader;
      /// <summary>
      /// Groupview
      /// </summary>
      private readonly FrameworkElement m_GroupView;
      /// <summary>
      /// The GroupViewModel
      /// </summary>
      private readonly PropertyChangedBase m_GroupViewModel;
      /// <summary>
      /// Hide from recents?
      /// </summary>
      private readonly bool m_HideFromRecent;
      /// <summary>
      /// Private field that represents the resource key to the xml image embedded within user control
      /// </summary>
      private string m_ImageKey;

      /// <summary>
      /// construction initializing 
      /// </summary>
      /// <param name="documentContext">The Document Context</param>
      /// <param name="jetStreamClientFactory">The Jetstream client factory</param>
      /// <exception cref="T:System.ArgumentNullException"><paramref name="documentContext"/> is <see langword="null" /></exception>
      /// <exception cref="T:System.ArgumentNullException"><paramref name="jetStreamClientFactory" /> is <see langword="null" /></exception>
      public AlrinorJetStreamExportNode(
         IDocumentContext documentContext,
         IJetStreamClientFactory jetStreamClientFactory)
      {
         // Both arguments are checked before any field is set, so a null argument fails here
         // instead of inside the view model.
         if (documentContext == null) throw new ArgumentNullException("documentContext");
         if (jetStreamClientFactory == null) throw new ArgumentNullException("jetStreamClientFactory");
         // The path is empty rather than null, so HideFromRecentBasePath is also empty. This node
         // is not tied to any folder under the document path.
         m_CompletePath = string.Empty;
         // This node has no child directories on disk; Directories always returns null, so callers
         // must handle null rather than an empty array.
         m_Directories = null;
         m_GroupHeader = Properties.Resources.AlrinorJetStream_GroupHeader;
         m_GroupView = new AlrinorJetStreamExportNodeView();
         // The view model receives the factory, not a client, so any client is created there.
         // Nothing in this class keeps the factory.
         m_GroupViewModel = new AlrinorJetStreamExportNodeViewModel(documentContext, jetStreamClientFactory);
         // Always true, so this node stays out of the recent list.
         m_HideFromRecent = true;
         // The icon depends on whether a project is ready, not on sign-in. It is read once, so
         // opening or closing a project later does not change the icon unless the node is rebuilt.
         // Only the private setter writes this value, so it is fixed after construction.
         ImageKey = ProjectCommandEnforcer.IsProjectReady() ? "ExportEnabled" : "ExportDisabled";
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
      public string ImageKey { get => m_ImageKey; private set => m_ImageKey = value; }

      /// <summary>
      /// The node's special identifier
      /// </summary>
      public string SpecialDirectoryKey => "JetStream-Export";
   }
}
