/*
 * Describes a button bound to a command, carrying the command, its parameter, an integer category,
 * an image key and a tooltip. The constructor sets all five values, and every setter is private,
 * so they stay fixed once the object is built.
 */
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class CategoryButton
    {
        #region Fields

        private ICommand _command;
        private object _commandParameter;
        private int _category;
        private string _imageKey;
        private string _tooltip;

        #endregion
        #region Construction and Destruction

        /// <summary>
        /// No argument is checked, so a null command, parameter, image key or tooltip is stored as
        /// given.
        /// </summary>
        public CategoryButton(ICommand command, object commandParameter, int category, string imageKey, string tooltip)
        {
            Command = command;
            CommandParameter = commandParameter;
            Category = category;
            ImageKey = imageKey;
            Tooltip = tooltip;
        }

        #endregion
        #region Properties

        public ICommand Command
        {
            get { return _command; }
            private set
            {
                // The static Equals(object, object) boxes the int for Category and compares by
                // value, and it compares strings by content. The early return only skips an
                // assignment of an equal value, and no change notification is raised either way.
                if (Equals(value, _command)) return;
                _command = value;
            }
        }

        public object CommandParameter
        {
            get { return _commandParameter; }
            private set
            {
                if (Equals(value, _commandParameter)) return;
                _commandParameter = value;
            }
        }

        public int Category
        {
            get { return _category; }
            private set
            {
                if (Equals(value, _category)) return;
                _category = value;
            }
        }

        public string ImageKey
        {
            get { return _imageKey; }
            private set
            {
                if (Equals(value, _imageKey)) return;
                _imageKey = value;
            }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            private set
            {
                if (Equals(value, _tooltip)) return;
                _tooltip = value;
            }
        }

        #endregion
    }
}
