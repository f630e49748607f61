using Alrinor.Sprout.Branding;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;
using System;
using System.IO;
using System.Windows;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Data
{
   /// <summary>
   /// Special node for Bricsys247 Import
   /// </summary>
   public class Bricsys247ImportNode : IDirectoryTreeSpecialNode
   {
      /// <summary>
      /// Fields of Bricsys Import Node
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
      /// <param name="bricsys247Client">The Bricsys 24/7 client</param>
      /// <exception cref="T:System.ArgumentNullException"><paramref name="documentContext" /> is <see langword="null" />.-or-<paramref name="bricsys247Client" /> is <see langword="null" /></exception>
      public Bricsys247ImportNode(
         IDocumentContext documentContext,
         IBricsys247Client bricsys247Client)
      {
         // Both arguments are checked before any field is set, so a null argument fails here
         // instead of inside the view model.
         if (documentContext == null) throw new ArgumentNullException("documentContext");
         if (bricsys247Client == null) throw new ArgumentNullException("bricsys247Client");
         // The folder name comes from BricsysBim360_GroupHeader, while the displayed header below
         // uses Bricsys247_GroupHeader, so the folder and the label can differ.
         // HideFromRecentBasePath returns this path.
         m_CompletePath = Path.Combine(Product.Folders.DefaultDocumentPath, Properties.Resources.BricsysBim360_GroupHeader, Path.DirectorySeparatorChar.ToString());
         // This node has no child directories on disk; Directories always returns null, so callers
         // must handle null rather than an empty array.
         m_Directories = null;
         m_GroupHeader = Properties.Resources.Bricsys247_GroupHeader;
         m_GroupView = new Bricsys247ImportNodeView();
         m_GroupViewModel = new Bricsys247ImportNodeViewModel(documentContext, bricsys247Client);
         // Always true, so the path above stays out of the recent list.
         m_HideFromRecent = true;
         // Unlike the ProjectWise nodes, the client's state is not checked here, so the icon is
         // fixed and does not reflect sign-in.
         m_ImageKey = "BricsysCloud-Import";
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
      public string SpecialDirectoryKey => "Bricsys-Import";
   }
}
