// Stands in for the Spider server's UAM admin service: the custom menu entries, in their sort
// order, from the same in-memory store (see InMemoryUAMAdminService.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<CustomMenuInfo> _customMenus = new List<CustomMenuInfo>();

		/// <summary>
		/// The entries in sort order, of one status when the query's extra values name it.
		/// </summary>
		public CustomMenus GetAllCustomMenus(WcfQueryDetails queryDetails)
		{
			var status = queryDetails?.ExtraBag != null && queryDetails.ExtraBag.TryGetValue("Statuses", out var s) ? (CustomMenuStatus?)Convert.ToInt32(s) : null;
			lock (_lock)
			{
				var all = _customMenus.Where(x => status == null || x.Status == status).ToArray();
				return new CustomMenus { CustomMenuList = Page(all, queryDetails).ToList(), TotalCount = all.Length };
			}
		}

		public CustomMenuInfo GetCustomMenuById(int menuId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _customMenus.FirstOrDefault(x => x.Id == menuId);
		}

		/// <summary>
		/// Id 0 adds an entry at the end; labels are unique.
		/// </summary>
		public int SaveCustomMenu(CustomMenuModel model, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_customMenus.Any(x => x.Id != model.Id && string.Equals(x.Label, model.Label, StringComparison.OrdinalIgnoreCase)))
					throw new SbcFaultException("The label is taken", CustomMenuModel.LabelAlreadyExistsException);
				var menu = _customMenus.FirstOrDefault(x => x.Id == model.Id);
				if (menu == null)
				{
					if (model.Id != 0) throw new KeyNotFoundException("No custom menu " + model.Id);
					menu = new CustomMenuInfo { Id = _customMenus.Count == 0 ? 1 : _customMenus.Max(x => x.Id) + 1 };
					_customMenus.Add(menu);
				}
				menu.Label = model.Label;
				menu.Url = model.Url;
				menu.Status = model.Status;
				menu.DisplayType = model.DisplayType;
				menu.MenuPrivileges = model.MenuPrivileges;
				menu.IconClass = model.IconClass;
				menu.SideNavigationDisplayType = model.SideNavigationDisplayType;
				Renumber();
				return menu.Id;
			}
		}

		public void DeleteCustomMenu(int menuId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_customMenus.RemoveAll(x => x.Id == menuId) == 0) throw new KeyNotFoundException("No custom menu " + menuId);
				Renumber();
			}
		}

		/// <summary>
		/// Moves the entry one place down (isBelowTarget) or up; false at either end.
		/// </summary>
		public bool MoveCustomMenu(int menuId, bool isBelowTarget, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var index = _customMenus.FindIndex(x => x.Id == menuId);
				var target = isBelowTarget ? index + 1 : index - 1;
				if (index < 0 || target < 0 || target >= _customMenus.Count) return false;
				(_customMenus[index], _customMenus[target]) = (_customMenus[target], _customMenus[index]);
				Renumber();
				return true;
			}
		}

		private void Renumber()
		{
			for (var i = 0; i < _customMenus.Count; i++) _customMenus[i].SortId = (byte)(i + 1);
		}
	}
}
