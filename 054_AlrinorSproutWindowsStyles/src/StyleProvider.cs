/*
 * Maps a fixed set of style keys to XAML resource file names and returns the Style stored under
 * the requested key. Each file is loaded at most once per provider instance as a
 * SharedResourceDictionary and cached by file name, so StyleKey3 and StyleKey4 share one loaded
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Alrinor.Sprout.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Styles
{
    public sealed class StyleProvider : IStyleProvider
    {
        /// <summary>
        /// This mapping is static, so every instance uses the same keys, and a key not listed here
        /// makes TryGetStyle return false.
        /// </summary>
        private static readonly Dictionary<string, string> ResourcesUriDictionary = new Dictionary<string, string>
        {
            {"PaneToolBar", "PaneViewResources.xaml"},
            {"IconHeader", "PaneTreeView.xaml"},
            {"StyleKey3", "StyleResources3.xaml"},
            {"StyleKey4", "StyleResources3.xaml"},
            {"StyleKey5", "StyleResources5.xaml"},
        };

        /// <summary>
        /// This cache is keyed by relative file name rather than by style key, and it belongs to
        /// each instance rather than being shared.
        /// </summary>
        private readonly Dictionary<string, ResourceDictionary> resourceDictionary;

        internal StyleProvider()
        {
            this.resourceDictionary = new Dictionary<string, ResourceDictionary>();
        }

        public bool TryGetStyle(string styleKey, out Style style)
        {
            ResourceDictionary styleDictionary;
            string styleUri;
            
            if (!ResourcesUriDictionary.TryGetValue(styleKey, out styleUri))
            {
                style = null;
                
                return false;
            }
            
            // The loop runs at most twice: on a cache miss the first pass loads and adds the
            // dictionary, and the second pass finds it and breaks.
            while (true)
            {
                if (this.resourceDictionary.TryGetValue(styleUri, out styleDictionary))
                {
                    break;
                }
                
                var dict = new SharedResourceDictionary
                {
                    Source = new Uri(styleUri, UriKind.Relative)
                };
                
                styleDictionary = dict;

                this.resourceDictionary.Add(styleUri, styleDictionary);
            }

            // The as cast yields null when the entry is not a Style, yet the method still returns
            // true, so callers should also check style for null.
            style = styleDictionary[styleKey] as Style;
            
            return true;
        }
    }        
}
