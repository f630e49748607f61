// Stand-in for the reporting engine's named values shared by the renderers (Telerik.Reporting.Processing.RenderingContext); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public class RenderingContext : IRenderingContext
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public RenderingContext()
        {
        }

        public RenderingContext(IRenderingContext source)
        {
            this.Merge(source);
        }

        public object this[string key]
        {
            get
            {
                object value;
                return this.values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                this.values[key] = value;
            }
        }

        public IEnumerable<string> Keys
        {
            get { return this.values.Keys; }
        }

        /// <summary>
        /// Copies the values of the other context over this one's; null adds nothing.
        /// </summary>
        public RenderingContext Merge(IRenderingContext other)
        {
            if (other != null)
            {
                foreach (string key in new List<string>(other.Keys))
                {
                    this[key] = other[key];
                }
            }

            return this;
        }
    }
}
