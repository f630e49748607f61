using System.Windows;
using System.IO;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data
{
   /// <summary>
   /// Special node for Bricsys247 Export
   /// </summary>
   public partial class Bricsys247ExportNode : IDirectoryTreeSpecialNode
   {
      /// <summary>
      /// Fields of Bricsys export node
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
      public string SpecialDirectoryKey => "Bricsys-Export";
   }
}
