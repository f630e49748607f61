namespace Alrinor.Sprout.Utility.Reporting
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The context of one report run that the user functions read: the ids of the report context and the
    /// report parameters handed in by the report host.
    /// </summary>
    public class UserFunctionsContextProviderHandler
    {
        /// <summary>
        /// The name of the report parameter that holds the data map containers of a report.
        /// </summary>
        public const string ReportParameter = "ReportParameter";

        public UserFunctionsContextProviderHandler(Guid anonymousId, string propertyName)
        {
            AnonymousId = anonymousId;
            PropertyName = propertyName;
            Parameters = new Dictionary<string, object>();
        }

        public Guid AnonymousId { get; }

        public string PropertyName { get; }

        public string ContextId { get; set; }

        public string NonAsynchronousContextId { get; set; }

        public Dictionary<string, object> Parameters { get; }

        public T GetProviderParameter<T>(string name)
        {
            return Parameters.TryGetValue(name, out object value) ? (T)value : default(T);
        }
    }
}
