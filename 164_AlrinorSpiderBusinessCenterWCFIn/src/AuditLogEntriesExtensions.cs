/*
 * Converts audit-log entry pages between the WCF contract type and the core model, in both
 * directions, and a null input comes back as null. Single-object mappers rebuild the object member
 * by member. The list overloads apply them to each element, and the MultipleResult overload wraps
 * the converted entries with the total count.
 */
using System.Linq;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class AuditLogEntriesExtensions
    {
        public static ServiceModel.AuditLogEntries ToCoreModel(this AuditLogEntries wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // Entries is converted through the ToCoreModel extension that matches its type, while
            // TotalCount is copied unchanged.
            var m = new ServiceModel.AuditLogEntries();

            m.Entries = wcfModel.Entries.ToCoreModel();
            m.TotalCount = wcfModel.TotalCount;

            return m;
        }

        public static System.Collections.Generic.IList<ServiceModel.AuditLogEntries> ToCoreModel(this System.Collections.Generic.IList<AuditLogEntries> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Builds a new List in the same order, and a null element maps to null rather than
            // throwing.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static AuditLogEntries ToWcfModel(this ServiceModel.AuditLogEntries coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var m = new AuditLogEntries();

            m.Entries = coreModel.Entries.ToWcfModel();
            m.TotalCount = coreModel.TotalCount;

            return m;
        }

        public static System.Collections.Generic.IList<AuditLogEntries> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.AuditLogEntries> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<AuditLogEntries> ToWcfModel(this ServiceModel.MultipleResult<ServiceModel.AuditLogEntries> coreModel)
        {
            // Unlike the list overloads, this does not check Entries for null, so a null Entries
            // makes Select throw ArgumentNullException; the converted entries are returned as an
            // array.
            return coreModel == null
                       ? null
                       : new MultipleResult<AuditLogEntries>
                       {
                           TotalCount = coreModel.TotalCount,
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                       };
        }
    }
}
