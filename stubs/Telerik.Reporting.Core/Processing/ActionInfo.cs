// Stand-in for the reporting engine's interactive action of a rendered page (Telerik.Reporting.Processing.ActionInfo); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Processing
{
    public class ActionInfo
    {
        public IAction Action { get; set; }

        /// <summary>
        /// The page of the action, from 1.
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// The action area on its page, in pixels.
        /// </summary>
        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }
    }
}
