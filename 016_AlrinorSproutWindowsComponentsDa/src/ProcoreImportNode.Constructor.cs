using System;
using System.IO;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;

namespace Alrinor.Sprout.Windows.Components.Data
{
   /// <summary>
   /// The constructor of the Procore import node, the counterpart of <see cref="ProcoreExportNode"/>:
   /// downloads go into the Procore folder of the documents path.
   /// </summary>
   public sealed partial class ProcoreImportNode
   {
      public ProcoreImportNode(IDocumentContext documentContext, IProcoreClient procoreClient)
      {
         if (documentContext == null) throw new ArgumentNullException(nameof(documentContext));
         if (procoreClient == null) throw new ArgumentNullException(nameof(procoreClient));

         m_CompletePath = Path.Combine(Product.Folders.DefaultDocumentPath, "Procore", "DestinationImport");
         m_Directories = null;
         m_GroupHeader = Properties.Resources.Procore_GroupHeader;
         m_GroupView = new ProcoreImportNodeView();
         m_GroupViewModel = new ProcoreImportNodeViewModel(documentContext, procoreClient);
         m_HideFromRecent = true;
         m_ImageKey = "procore";
      }
   }
}
