using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.ViewModels
{
    /// <summary>
    /// a class which describes a node called by a TreeView
    /// </summary>
    /// <typeparam name="T">ViewModel type of the NodeViewModel</typeparam>
    public class NodeViewModel<T> : NodeViewModel where T : class, IBaseViewModel
    {
        #region Properties Implemented
        /// <summary>
        /// Name of the ValueViewModel
        /// 
        /// Note: Added property to be compatible with TelerikNavigationEntry
        /// </summary>
        public string NavigationName
        {
            get
            {
                // Null while no value view model is set, so a bound navigation entry shows no name
                // instead of throwing.
                return ValueViewModel?.Name;
            }
        }

        /// <summary>
        /// ImageKeyName
        /// 
        /// Note: Added property to be compatible with TelerikNavigationEntry
        /// </summary>
        public string NavigationNameImageKey { get { return ValueViewModel?.ImageKey; } }

        /// <summary>
        /// Value type safe access to NodeViewModel.ValueViewModel
        /// </summary>
        public T Value
        {
            get
            {
                // A hard cast: throws InvalidCastException if the base property was set to a view
                // model that is not a T.
                return (T)ValueViewModel;
            }
            set
            {
                ValueViewModel = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="NodeViewModel{T}"/>.
        /// </summary>
        /// <param name="id">id of the IBaseViewModel</param>
        /// <param name="valueViewModel">associated IBaseViewModel</param>
        /// <param name="childrenSortKind">SortKind</param>
        public NodeViewModel(string id, T valueViewModel, SortKind childrenSortKind, params string[] dataTemplateKeys)
            : base(id, valueViewModel, childrenSortKind, dataTemplateKeys)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="NodeViewModel{T}"/>.
        /// </summary>
        public NodeViewModel(string id, T valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="NodeViewModel{T}"/>.
        /// </summary>
        /// <param name="id">id of the IBaseViewModel</param>
        /// <param name="valueViewModel">associated IBaseViewModel</param>
        /// <param name="comparer">comparer</param>
        public NodeViewModel(string id, T valueViewModel, SortKind childrenSortKind, IComparer<IBaseViewModel> comparer, params string[] dataTemplateKeys)
            : base(id, valueViewModel, childrenSortKind, comparer, dataTemplateKeys)
        {
        }

        public NodeViewModel(T valueViewModel, params string[] dataTemplateKeys)
            : base(GetId(valueViewModel), valueViewModel, dataTemplateKeys)
        {
        }

        public NodeViewModel(T valueViewModel, SortKind childrenSortKind, params string[] dataTemplateKeys)
            : base(GetId(valueViewModel), valueViewModel, childrenSortKind, dataTemplateKeys)
        {
        }

        public NodeViewModel(T valueViewModel, SortKind childrenSortKind, IComparer<IBaseViewModel> comparer, params string[] dataTemplateKeys)
            : base(GetId(valueViewModel), valueViewModel, childrenSortKind, comparer, dataTemplateKeys)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Prefers the view model's own id so the same value maps to the same key; falls back to a
        /// fresh Guid when it has none or it is empty, which makes every such call yield a
        /// different id.
        /// </summary>
        private static string GetId(IBaseViewModel baseViewModel)
        {
            var idenifyable = baseViewModel as Identifyable;
            if (!String.IsNullOrEmpty(idenifyable?.Id))
                return idenifyable.Id;
            // Without an id the key is unique but not reproducible, so a later lookup by id cannot
            // find this node.
            return FastConvert.ToString(Guid.NewGuid());
        }
        #endregion
    }
}
