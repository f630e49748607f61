/*
 * Keeps one shared instance that holds context menu view models under string keys. GetContextMenu
 * reads straight from the dictionary. Nothing in this class adds entries, so every lookup depends
 * on entries being placed there some other way.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public class ContextMenuProvider
    {
        private readonly Dictionary<string, ContextMenuViewModel> _contextMenu;

        private static ContextMenuProvider _contextMenuProvider;



        private ContextMenuProvider()
        {
            _contextMenu = new Dictionary<string, ContextMenuViewModel>();


        }


        public static ContextMenuProvider Instance
        {
            // The instance is created on the first read of this property, and every later read
            // gets that same object.
            get { return _contextMenuProvider ?? (_contextMenuProvider = new ContextMenuProvider()); }
        }

        /// <summary>
        /// Uses the dictionary indexer, so a key that is not present throws KeyNotFoundException
        /// instead of returning null.
        /// </summary>
        public ContextMenuViewModel GetContextMenu(string key)
        {
            return _contextMenu[key];
        }
    }
}
