/*
 * Finds which language codes have resource files in a folder, and adds extension methods that sort
 * a sequence by a property whose name is given as a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class Tools
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns the names of subdirectories that look like culture codes and contain at least
        /// one file matching the languageFileType search pattern. A name qualifies if it has two
        /// characters, or at least five with '-' at index 2, so "en" and "en-GB" pass and "eng"
        /// does not. Only GetDirectories runs inside the try; the filtering and the GetFiles calls
        /// run later, when the caller enumerates the result. On a caught error it logs and returns
        /// an empty sequence.
        /// </summary>
        public static IEnumerable<string> GetLanguagesInDirectory(string directoryPath, string languageFileType)
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(directoryPath);
                var possibleResourceDirectories = directory.GetDirectories()
                    // resources are either neutral like "en" or specific like "en-GB"
                    .Where(d => (d.Name.Length == 2) || (d.Name.Length >= 5 && d.Name[2] == '-'));

                var languages = from languageDirectory in possibleResourceDirectories
                                let languageResources = new
                                {
                                    langDirectory = languageDirectory,
                                    language = languageDirectory.Name
                                }
                                let resourceFile = languageResources.langDirectory.GetFiles(languageFileType).FirstOrDefault()
                                where resourceFile != null
                                select languageResources.language;
                return languages;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not load languages from directory directory=" + directoryPath + ", types=" + languageFileType);
                return new string[] { };
            }
        }
    }

    internal static class ExtensionMethods
    {
        /// <summary>
        /// Wraps an in-memory sequence with AsQueryable so it can use the queryable overload below.
        /// </summary>
        internal static IQueryable<T> OrderByField<T>(this IEnumerable<T> query, string sortField, bool ascending)
        {
            return query.AsQueryable().OrderByField(sortField, ascending);
        }

        /// <summary>
        /// Builds p =&gt; p.sortField and calls Queryable.OrderBy or OrderByDescending through the
        /// query's provider. For sortField "Name" and ascending false, the result equals
        /// q.OrderByDescending(p =&gt; p.Name). A name that is not a property of T throws
        /// ArgumentException.
        /// </summary>
        internal static IQueryable<T> OrderByField<T>(this IQueryable<T> q, string sortField, bool ascending)
        {
            var param = System.Linq.Expressions.Expression.Parameter(typeof(T), "p");
            var prop = System.Linq.Expressions.Expression.Property(param, sortField);
            var exp = System.Linq.Expressions.Expression.Lambda(prop, param);
            string method = ascending ? "OrderBy" : "OrderByDescending";
            Type[] types = new Type[] { q.ElementType, exp.Body.Type };
            var mce = System.Linq.Expressions.Expression.Call(typeof(Queryable), method, types, q.Expression, exp);
            return q.Provider.CreateQuery<T>(mce);
        }
    }
}
