/*
 * Stores, reads and reorders custom menu entries through Entity Framework contexts obtained from
 * the base repository, with one context opened and disposed per public call. Menus carry a byte
 * SortId that defines their display order: creating a menu appends it after the highest SortId,
 * deleting one shifts later entries down by one, and moving one swaps it with its neighbour and
 * then renumbers every entry from 1. Listing applies an optional status filter, counts the
 * matches, then sorts and pages them into a result that also reports the total. Saving treats an
 * Id of 0 as a new menu and any other Id as an update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools;
using Alrinor.Spider.BusinessCenter.Infrastructure.Mappings;


namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    internal sealed class EFCustomMenusRepository : EFBaseRepository, ICustomMenuRepository
    {
        public EFCustomMenusRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
          : base(sbcContextProvider, dateProvider)
        {
        }

        void ICustomMenuRepository.DeleteCustomMenu(int menuId)
        {
            using (var dbContext = OpenContext(false))
            {
                // A missing id returns before SaveChanges, so deleting an unknown menu changes
                // nothing.
                var customMenu = dbContext.CustomMenu.SingleOrDefault(x => x.Id == menuId);
                if (customMenu == null)
                {
                    return;
                }

                byte removedSortId = customMenu.SortId;
                dbContext.CustomMenu.Remove(customMenu);

                // after removing the item from sort, we need to re-calculate the sort numbers for other remaining items.
                var remainingCustomMenus = dbContext.CustomMenu.Where(x => x.SortId > removedSortId).OrderBy(y => y.SortId);
                foreach (var item in remainingCustomMenus)
                {
                    // Post-increment assigns the current value before advancing, so the first
                    // later item takes the freed number.
                    item.SortId = removedSortId++;
                }

                dbContext.SaveChanges();
            }
        }

        CustomMenus ICustomMenuRepository.GetAllCustomMenus(QueryDetails queryDetails)
        {
            using (var dbContext = OpenContext(false))
            {
                var query = dbContext.CustomMenu.AsQueryable();
                // The filter applies only when ExtraBag holds a "Statuses" key; if its value does
                // not parse as an int, customMenuStatus stays 0 and the query matches status 0.
                if (((IDictionary<string, object>)queryDetails.ExtraBag != null) && ((IDictionary<string, object>)queryDetails.ExtraBag).ContainsKey("Statuses"))
                {
                    // Today only status has been used, error handling has not been recommended currently, but need to include in future if more extra filters are added.
                    int.TryParse(((IDictionary<string, object>)queryDetails.ExtraBag)["Statuses"].ToString(), out var customMenuStatus);
                    query = query.Where(x => (int)x.Status == customMenuStatus);
                }

                // Counted before sorting and paging, so TotalCount covers every filtered menu, not
                // just the returned page.
                var totalCount = query.Count();
                var customMenuInfos = query.ApplySort(queryDetails.OrderBy, queryDetails.OrderAscending, x => x.SortId).ApplyPaging(queryDetails.SkipSize, queryDetails.PageSize).Select(x => new CustomMenuInfo
                {
                    Id = x.Id,
                    Url = x.Url,
                    Label = x.Label,
                    SortId = x.SortId,
                    Status = x.Status,
                    DisplayType = x.DisplayType,
                    MenuPrivileges = x.MenuPrivileges,
                    IconClass = x.IconClass,
                    SideNavigationDisplayType = x.SideNavigationDisplayType
                }).ToArray().ToList();

                return new CustomMenus { CustomMenuList = customMenuInfos, TotalCount = totalCount };
            }
        }

        /// <summary>
        /// Returns null when no menu has the given id.
        /// </summary>
        CustomMenuInfo ICustomMenuRepository.GetCustomMenuById(int menuId)
        {
            using (var dbContext = OpenContext(false))
            {
                var customMenu = GetMenuById(dbContext, menuId);
                if (customMenu != null)
                {
                    return new CustomMenuInfo
                    {
                        Id = customMenu.Id,
                        SortId = customMenu.SortId,
                        Label = customMenu.Label,
                        Url = customMenu.Url,
                        Status = customMenu.Status,
                        DisplayType = customMenu.DisplayType,
                        MenuPrivileges = customMenu.MenuPrivileges,
                        IconClass = customMenu.IconClass,
                        SideNavigationDisplayType = customMenu.SideNavigationDisplayType
                    };
                }
            }

            return null;
        }

        bool ICustomMenuRepository.MoveCustomMenu(int menuId, bool isBelowTarget)
        {
            using (var dbContext = OpenContext(false))
            {
                var source = GetMenuById(dbContext, menuId);
                if (source != null)
                {
                    // With isBelowTarget false the neighbour one SortId lower is the target,
                    // otherwise the one higher: a source at 3 targets 2 or 4.
                    byte targetSortId = source.SortId;
                    if (!isBelowTarget)
                    {
                        targetSortId -= 1;
                    }
                    else
                    {
                        targetSortId += 1;
                    }

                    // SingleOrDefault throws if several menus share the target SortId, so SortIds
                    // are expected to be unique.
                    var target = dbContext.CustomMenu.SingleOrDefault(x => x.SortId == targetSortId);
                    if (target == null)
                    {
                        // No neighbour at that position, such as the first entry moving up, leaves
                        // the order unchanged and reports false.
                        return false;
                    }

                    // Currently below and above concept are implemented by simply swapping sortId values for target and source.
                    target.SortId = source.SortId;
                    source.SortId = targetSortId;
                    // The swap is saved first, so the renumbering query below reads the swapped
                    // order from the database.
                    dbContext.SaveChanges();

                    // Re-number all after changing 
                    byte num = 1;
                    // Renumbering from 1 closes any gaps: SortIds 1, 2, 5 become 1, 2, 3 in the
                    // same order.
                    foreach (var item in dbContext.CustomMenu.OrderBy(x => x.SortId))
                    {
                        item.SortId = num++;
                    }

                    dbContext.SaveChanges();
                    return true;
                }
            }

            return false;
        }

        int ICustomMenuRepository.SaveCustomMenu(CustomMenu model)
        {
            using (var dbContext = OpenContext(false))
            {
                // Id 0 marks a menu that has not been stored yet.
                if (model.Id == 0)
                {
                    return SaveCustomMenu(dbContext, model);
                }
                else
                {
                    return UpdateCustomMenu(dbContext, model);
                }
            }
        }

        bool ICustomMenuRepository.DoesCustomMenuExists(int? menuId, string label)
        {
            using (var dbContext = OpenContext(false))
            {
                var result = dbContext.CustomMenu.FirstOrDefault(x => x.Label == label);
                // A null menuId, as for a new menu, counts any menu with the same label as a
                // clash; for an existing menu a match on its own id is not one. Only the first
                // menu with that label is checked.
                return result != null && result.Id != menuId;
            }
        }

        private static int SaveCustomMenu(SbcDbContext dbContext, CustomMenu customMenu)
        {
            // The nullable cast makes Max return null on an empty table, giving SortId 1; with a
            // highest SortId of 4 the new menu gets 5.
            int newSortId = (dbContext.CustomMenu.Max(x => (byte?)x.SortId) ?? 0) + 1;
            var customMenuNew = new CustomMenu
            {
                Label = customMenu.Label,
                Url = customMenu.Url,
                SortId = (byte)newSortId,
                Status = customMenu.Status,
                DisplayType = customMenu.DisplayType,
                MenuPrivileges = customMenu.MenuPrivileges,
                IconClass = customMenu.IconClass,
                SideNavigationDisplayType = customMenu.SideNavigationDisplayType
            };
            dbContext.CustomMenu.Add(customMenuNew);
            dbContext.SaveChanges();
            // Entity Framework fills the generated Id during SaveChanges, so the caller receives
            // the stored key.
            return customMenuNew.Id;
        }

        /// <summary>
        /// SortId is not copied, so an update never changes a menu's position.
        /// </summary>
        private static int UpdateCustomMenu(SbcDbContext dbContext, CustomMenu customMenu)
        {
            var id = customMenu.Id;
            var source = GetMenuById(dbContext, id);

            if (source != null)
            {
                source.Label = customMenu.Label;
                source.Url = customMenu.Url;
                source.Status = customMenu.Status;
                source.DisplayType = customMenu.DisplayType;
                source.MenuPrivileges = customMenu.MenuPrivileges;
                source.IconClass = customMenu.IconClass;
                source.SideNavigationDisplayType = customMenu.SideNavigationDisplayType;
                dbContext.SaveChanges();
            }

            // The given id is returned even when no menu matched and nothing was saved.
            return id;
        }

        private static CustomMenu GetMenuById(SbcDbContext dbContext, int menuId)
        {
            return dbContext.CustomMenu.SingleOrDefault(x => x.Id == menuId);
        }
    }
}
