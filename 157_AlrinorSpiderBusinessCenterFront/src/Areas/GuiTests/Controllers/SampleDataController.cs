/*
 * Serves fake grid data for GUI tests, built from the public static string constants of
 * SessionKeys. Delete adds the ids it accepts to the session list GuiTestsToDelete and rejects
 * every id divisible by 3. GetSampleData hides the listed ids, then filters, sorts and pages the
 * remaining rows. Reset clears the list. That session list is the only state the three actions
 * share, so each result depends on earlier calls in the same session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.GuiTests.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.GuiTests.Controllers
{
    /// <summary>
    ///     This controller uses dummy data for GUI-Tests in the SBC 'Shield' pipeline.
    /// </summary>
    [Authorize, DoNotValidateLicense]
    public sealed class SampleDataController : SbcGuiTestsControllerBase
    {
        #region actions - public 
        /// <summary>
        ///     Deletes the provided ids. Works with session-keys
        /// </summary>
        [HttpPost]
        public JsonResult Delete([FromBody] int[] ids)
        {
            // Keys are the rejected ids as invariant-culture strings; values are the rejection
            // text.
            var failures = new Dictionary<string, string>();
            var delCount = 0;
            // Starts from the ids accepted in earlier calls of this session, so earlier deletions
            // are kept.
            var disallowed = Session.GuiTestsToDelete ?? new List<int>();

            foreach (var id in ids)
            {
                // For example, 0, 3 and -6 all fail; ids [3, 4, 5] give one failure for 3 and
                // deletedCount 2.
                if (id % 3 == 0)
                {
                    failures.Add(id.ToString(CultureInfo.InvariantCulture),
                        "Record can't be deleted because its divisible by 3; for test-shield only non 3-divisible records can be deleted");
                }
                else
                {
                    // Accepted ids are appended without a duplicate check, so an id sent twice is
                    // added and counted twice.
                    disallowed.Add(id);
                    delCount++;
                }
            }

            // Writing the list back is needed at least when the session held none, because the new
            // list exists only in this method.
            Session.GuiTestsToDelete = disallowed;
            // message is "OK" only when every id was accepted; a partial success still returns the
            // accepted count alongside the failures.
            return Json(new { message = failures.Any() ? "" : "OK", failures, deletedCount = delCount });
        }

        /// <summary>
        ///     Resets (GUI)Tests
        /// </summary>
        [HttpPost]
        public void Reset()
        {
            // Clearing the key makes the next GetSampleData call show every row again, because a
            // null list is read as empty.
            Session.GuiTestsToDelete = null;
        }

        /// <summary>
        ///     Gets sample data for the grid (Ajax-POST: grid structure)
        /// </summary>
        [HttpPost]
        public JsonResult GetSampleData(DataTableParameters parameters)
        {
            var toDelete = Session.GuiTestsToDelete ?? new List<int>();
            // Each public static field of SessionKeys becomes one row. Its id is the field's
            // position in the GetMembers result, assigned before any filtering, so ids stay fixed
            // as rows are hidden. GetRawConstantValue and the string cast require every such field
            // to be a string constant.
            IEnumerable<SampleData> data = typeof(SessionKeys)
                .GetMembers(BindingFlags.Static | BindingFlags.Public)
                .OfType<FieldInfo>()
                .Select((x, i) => new SampleData
                {
                    Id = i,
                    Name = x.Name,
                    Description = (string) x.GetRawConstantValue() + " (description)"
                })
                .Where(x => !toDelete.Contains(x.Id))
                .Where(
                    x => string.IsNullOrEmpty(parameters.FilterString) ||
                         x.Name.IndexOf(parameters.FilterString, StringComparison.OrdinalIgnoreCase) >
                         -1 ||
                         x.Description.IndexOf(parameters.FilterString, StringComparison.OrdinalIgnoreCase) >
                         -1)
                .ToArray(); // eval here for filtering the items

            // Counted after the delete and text filters but before paging, and returned as
            // recordsFiltered.
            var filteredCount = data.Count();
            // SortBy is matched against the property names; any other value, null included, sorts
            // by Id.
            data = parameters.SortBy switch
            {
                nameof(SampleData.Name) => parameters.SortAscending
                    ? data.OrderBy(x => x.Name)
                    : data.OrderByDescending(x => x.Name),
                nameof(SampleData.Description) => parameters.SortAscending
                    ? data.OrderBy(x => x.Description)
                    : data.OrderByDescending(x => x.Description),
                _ => parameters.SortAscending
                    ? data.OrderBy(x => x.Id)
                    : data.OrderByDescending(x => x.Id),
            };

            // For example, StartIndex 20 and PageSize 10 return rows 21 to 30 of the sorted list,
            // or fewer on the last page.
            data = data.Skip(parameters.StartIndex).Take(parameters.PageSize);
            return Json(new { message = "OK", data = data.ToArray(), recordsFiltered = filteredCount});
        }
        #endregion
    }
}
