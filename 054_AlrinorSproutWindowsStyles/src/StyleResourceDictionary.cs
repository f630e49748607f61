/*
 * A WPF ResourceDictionary subclass that declares its own Source property, hiding the base one,
 * beside a static map from Uri to ResourceDictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Alrinor.Sprout.Windows.Styles
{
    public class StyleResourceDictionary : ResourceDictionary
    {
        /// <summary>
        /// Static, so every instance shares one map, holding one dictionary per Uri key.
        /// </summary>
        public static Dictionary<Uri, ResourceDictionary> _sharedDictionaries = new Dictionary<Uri, ResourceDictionary>(); 

        private Uri _source;

        public Uri Source
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
    }
}
