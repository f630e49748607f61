/*
 * Groups one numbered session with a reference item and a rover item. The constructor creates both
 * items and the properties expose them read-only. ToString prints the session number line followed
 * by the text of both items.
 */
using System;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    internal sealed class BFileSession
    {
        #region ATTRIBUTES

        private readonly int m_index;
        private readonly BFileSessionItem m_reference;
        private readonly BFileSessionItem m_rover;

        #endregion ATTRIBUTES

        #region CONSTRUCTORS

        public BFileSession(int index)
        {
            // Indexes start at 1, so zero or a negative value is rejected before any item is
            // created.
            if (index <= 0)
            {
                throw new ArgumentException("index must be greater than zero.");
            }

            m_index = index;
            m_reference = new BFileSessionItem("Reference");
            m_rover = new BFileSessionItem("Rover");
        }

        #endregion CONSTRUCTORS

        #region PROPERTIES

        public int Index => m_index;

        public BFileSessionItem Reference => m_reference;

        public BFileSessionItem Rover => m_rover;

        #endregion PROPERTIES

        #region EXTENDED FUNCTIONS

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("NS713 Session: {0}", Index));
            // Append(object) uses each item's own ToString and adds no separator, so any line
            // breaks between the two blocks come from the items' text.
            stringBuilder.Append(Reference);
            stringBuilder.Append(Rover);
            return stringBuilder.ToString();
        }

        #endregion EXTENDED FUNCTIONS
    }
}
