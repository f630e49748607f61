using System;
using System.IO;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;

namespace Alrinor.Sprout.Windows.Components.Data
{
   /// <summary>
   /// The constructor of the Bricsys 24/7 export node, the counterpart of
   /// <see cref="Bricsys247ImportNode"/>.
   /// </summary>
   public partial class Bricsys247ExportNode
   {
      public Bricsys247ExportNode(IDocumentContext documentContext, IBricsys247Client bricsys247Client)
      {
         if (documentContext == null) throw new ArgumentNullException(nameof(documentContext));
         if (bricsys247Client == null) throw new ArgumentNullException(nameof(bricsys247Client));

         m_CompletePath = Path.Combine(Product.Folders.DefaultDocumentPath, Properties.Resources.BricsysBim360_GroupHeader, Path.DirectorySeparatorChar.ToString());
         m_Directories = null;
         m_GroupHeader = Properties.Resources.Bricsys247_GroupHeader;
         m_GroupView = new Bricsys247ExportNodeView();
         m_GroupViewModel = new Bricsys247ExportNodeViewModel(documentContext, bricsys247Client);
         m_HideFromRecent = true;
         m_ImageKey = "BricsysCloud-Export";
      }
   }
}
