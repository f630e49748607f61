/*
 * Keeps typed characters that are invalid in file names out of a TextBox, so it accepts a single
 * name, or a path when AllowDirectorySeparator is true. The blocked set starts as the platform's
 * invalid file-name characters. The flag removes or re-adds the directory separator and the colon,
 * and the preview text handler rejects input containing any character still in the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class DirectoryTextBoxBehavior : Behavior<TextBox>
    {
        private readonly HashSet<char> notAllowed;

        private bool allowDirectorySeparator;

        public DirectoryTextBoxBehavior()
        {
            notAllowed = new HashSet<char>(System.IO.Path.GetInvalidFileNameChars());
            // Running the setter here makes sure the separator and colon are in the set, whatever
            // the platform list contains.
            AllowDirectorySeparator = false;
        }

        public bool AllowDirectorySeparator
        {
            get { return allowDirectorySeparator; }

            set
            {
                allowDirectorySeparator = value;

                if (value)
                {
                    // HashSet ignores removing a missing char or adding a present one, so toggling
                    // the flag repeatedly stays consistent.
                    notAllowed.Remove(System.IO.Path.DirectorySeparatorChar);
                    notAllowed.Remove(':');
                }
                else
                {
                    notAllowed.Add(System.IO.Path.DirectorySeparatorChar);
                    notAllowed.Add(':');
                }
            }
        }

        protected override void OnAttached()
        {
            AssociatedObject.PreviewTextInput += AssociatedObjectTextInput;
        }

        private void AssociatedObjectTextInput(object sender, TextCompositionEventArgs e)
        {
            // One disallowed character rejects the whole input string, not only that character.
            if (e.Text.Any(c => notAllowed.Contains(c)))
            {
                e.Handled = true;
            }
        }
    }
}
