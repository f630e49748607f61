/*
 * Builds a menu tree in which each node carries display, link, role and help data, holds its
 * children, and points back to its parent. AddChild sets the back link before appending the child,
 * and the Children setter sends every item through AddChild, so every node added either way knows
 * its parent.
 */
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Mainmenu
{
    public class MenuItem
    {
        public MenuItem Parent { get; private set; }

        private List<MenuItem> _children;

        public int? Id { get; set; }
        public string Text { get; set; }
        public string IconClass { get; set; }
        public string Url { get; set; }
        public string EmbeddedInUrl { get; set; }
        public UserPrivileges[] Roles { get; set; }
        public bool IsVisible { get; set; }
        public string HelpPage { get; set; }
        public string HelpSection { get; set; }
        public bool OpenInNewTab { get; set; }
        public bool EmbededInSBC { get; set; }

        public IEnumerable<MenuItem> Children
        {
            get => _children;
            // This replaces the list rather than appending to it, so assigning Children drops any
            // earlier children. A null value throws in the foreach.
            set
            {
                _children = new List<MenuItem>();
                foreach (var item in value)
                {
                    AddChild(item);
                }
            }
        }
        public bool IsCurrentMenuOrParent { get; set; }
        public bool IsCurrentMenu { get; set; }

        public MenuItem()
        {
            _children = new List<MenuItem>();
            // New items are visible until a caller turns this off.
            IsVisible = true;
        }

        public void AddChild(MenuItem menuItem)
        {
            menuItem.Parent = this;
            _children.Add(menuItem);
        }
    }
}
