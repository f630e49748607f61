using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SelviZa.PrivateUtilities
{   
    /// <summary>
    /// Matches location URIs against location templates and builds Windows
    /// file dialog filters from them.
    /// </summary>
    public static class LocationServices
    {
        // initial capacity of lists
        private const int ListCapacity = 32;
    
        #region uri regex patterns used to determine location service format match. 
        // Many of these patterns have definitions provided by RFC 3986 - Uniform Resource Identifier (URI): Generic Syntax (built 
        // from ABNF et. al) and supporting documents. Some were adapted from
        // RFC 1808 - Relative Uniform Resource Locators. 
        public const string PathChar = @"(?:[a-zA-Z0-9\-_~.!$&'()+,;=*:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))";
        public const string PathCharNoStar = @"(?:[a-zA-Z0-9\-_~.!$&'()+,;=:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))";
        private const string ExcludeStarPathSegment = @"(?:\/(?:(?:[a-zA-Z0-9\-_~.!$&'()+,;=:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))+(:?\/(?:[a-zA-Z0-9\-_~.!$&'()+,;=:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))+)*))";
        // exclude "://*" from Host field so that '/*' pattern can match
        private const string ExcludeStarHostField = @"(?::\/\/(?:(?:[a-zA-Z0-9\-_~.!$&'()+,;=*:]|(?:%[0-9a-fA-F][0-9a-fA-F]))*@)?(?<host>\[(?:(?:(?:(?:(?:[0-9a-fA-F]{1,4}):){6}(?:(?:(?:[0-9a-fA-F]{1,4}):(?:[0-9a-fA-F]{1,4}))|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))))|(?:::(?:(?:[0-9a-fA-F]{1,4}):){5}(?:(?:(?:[0-9a-fA-F]{1,4}):(?:[0-9a-fA-F]{1,4}))|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))))|(?:(?:[0-9a-fA-F]{1,4})?::(?:(?:[0-9a-fA-F]{1,4}):){4}(?:(?:(?:[0-9a-fA-F]{1,4}):(?:[0-9a-fA-F]{1,4}))|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))))(?:(?:(?:(?:[0-9a-fA-F]{1,4}):)?(?:[0-9a-fA-F]{1,4}))?::(?:(?:[0-9a-fA-F]{1,4}):){3}(?:(?:(?:[0-9a-fA-F]{1,4}):(?:[0-9a-fA-F]{1,4}))|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))))|(?:(?:(?:(?:[0-9a-fA-F]{1,4}):){0,2}(?:[0-9a-fA-F]{1,4}))?::(?:(?:[0-9a-fA-F]{1,4}):){2}(?:(?:(?:[0-9a-fA-F]{1,4}):(?:[0-9a-fA-F]{1,4}))|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))))|(?:(?:(?:(?:[0-9a-fA-F]{1,4}):){0,3}(?:[0-9a-fA-F]{1,4}))?::(?:[0-9a-fA-F]{1,4}):(?:(?:(?:[0-9a-fA-F]{1,4}):(?:[0-9a-fA-F]{1,4}))|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))))|(?:(?:(?:(?:[0-9a-fA-F]{1,4}):){0,4}(?:[0-9a-fA-F]{1,4}))?::(?:(?:(?:[0-9a-fA-F]{1,4}):(?:[0-9a-fA-F]{1,4}))|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))))|(?:(?:(?:(?:[0-9a-fA-F]{1,4}):){0,5}(?:[0-9a-fA-F]{1,4}))?::(?:[0-9a-fA-F]{1,4}))|(?:(?:(?:(?:[0-9a-fA-F]{1,4}):){0,6}(?:[0-9a-fA-F]{1,4}))?::))|(?:v[0-9a-fA-F]{1,}.[a-zA-Z0-9\-_~.!$&'()+,;=*:]{1,}))\]|(?:(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])).(?:[0-9]|(?:[1-9][0-9])|(?:1[0-9][0-9])|(?:2[0-4][0-9])|(?:25[0-5])))|(?:[a-zA-Z0-9\-_~.!$&'()+,;=*]|(?:%[0-9a-fA-F][0-9a-fA-F]))*)(?::[0-9]*)?)";
        private const string ExcludeStarServicePathSegment = @"(?:\/(?:[a-zA-Z0-9\-_~.!$&'()+,;=:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))+(:?\/(?:[a-zA-Z0-9\-_~.!$&'()+,;=:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))+)*!)";
        private const string ProtocolStarHostField = @"(?:://\*)";
        private const string ServiceDir = @"\/\*!";

        // adapt Windows filter file globs to location resource templates
        private const string ResourceGlob0 = @"\/\*\*";
        private const string ResourceGlob1 = @"\/\*";
        private const string ResourceGlob2 = @"\/\*\.\*";
        private const string ResourceGlob3 = @"\?\*";

        // compound pattern set
        private const string ResourcePatternPath = @"^(?<scheme>(?:[a-zA-Z][a-zA-Z0-9+-.]*))" +
                                    @"(?<login>" +
                                    ExcludeStarHostField +
                                    @"|" +
                                    ProtocolStarHostField +
                                    @")" +
                                    @"(?<service>" +
                                    ServiceDir +
                                    @"|" +
                                    ExcludeStarServicePathSegment +
                                    @")?" +
                                    @"(?<prefix>" +
                                    ExcludeStarPathSegment + @"?" +
                                    @")" +
                                    @"(?<pathcard>" +
                                    ResourceGlob0 +
                                    @")?" +    
                                    @"(?<filecard>" +
                                    ResourceGlob1 +
                                    @"|" +
                                    ResourceGlob2 +
                                    @")?" +
                                    @"(?<querycard>" +
                                    ResourceGlob3 +
                                    @")?$";

        // URI path pattern: one or more PathChar code
        private const string PathPattern = @"(?:"        
                                  + PathChar
                                  + @")+";

        // URI extension pattern: separator '.' character followed by zero or 
        // more extension characters
        private const string ExtensionPattern = @"(?:\.(?:(?:[a-zA-Z0-9\-_~!$&'()+,;=*:@]|(?:%[0-9a-fA-F][0-9a-fA-F])))*)";
        
        // a single path segment
        private const string PathOnlyPattern = @"(?:\/"                           
                                  + PathPattern
                                  + @")";

        // one or more path segments
        private const string PathsOnlyPattern = @"(?:"
                                  + PathOnlyPattern
                                  + @"+)";
        
        // single segment ending in one of a set of extensions (closed by "))")
        private const string PathPlusExtensionTemplate =                        
                                    @"(?:\/(?:" + PathChar + @")+?\.(?i:";
        // single segment with any extension
        private const string PathPlusExtensionPattern =                         
                                  @"(?:\/(?:"                                        
                                  + PathChar                             
                                  + @")+?"
                                  + ExtensionPattern
                                  + @")";

        // one or more segments ending in one of a set of extensions (closed by "))")
        private const string StarTemplate =
                                    @"(?:(?:\/(?:" + PathChar + @")+?)+\.(?i:";
        // one or more segments with any extension
        private const string StarPattern = 
                                  @"(?:(?:\/(?:"                                        
                                  + PathChar                             
                                  + @")+?)+"
                                  + ExtensionPattern
                                  + @")";

        // resource query: '?' followed by any query characters
        private const string QuerySuffixPattern = @"\?(?:[a-zA-Z0-9\-_~.!$&'()+,;=*/?:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))*";

        // characters escaped by RegexEscape
        private const string TerminatorString = @"$()*+.[]?\/^{}|";
        #endregion

        // RE for uri pattern cut down to scheme://login/service/prefix/file.extension
        private static readonly Regex PatternUriRegEx;

        // static map: login prefix to its escaped regex form
        private static readonly Hashtable SegmentMap;
        
        // cache of regexes built from location templates, keyed by template
        // and extension set
        private static readonly LRUMap<string, Regex> LRURegExMap;
        
        // source of the known login prefixes
        private static Win32XmlDocument MsXml;
        
        static LocationServices()
        {
            // prepare once
            PatternUriRegEx = new Regex(ResourcePatternPath               
                                        , RegexOptions.ExplicitCapture         
                                  );                                            

            MsXml = new Win32XmlDocument();

            // cache of compiled location patterns
            LRURegExMap = new LRUMap<string, Regex>(500);

            // escaped forms of the known login prefixes
            SegmentMap = new Hashtable();

            // Keys start with "://" so that they compare equal to the login group's value, which
            // always begins with the scheme separator.
            foreach (string frequent in MsXml.PrefixUris())
            {
                // the login group starts with '://'
                String key = "://" + frequent;

                // Each value is stored already escaped, so it can be spliced into a pattern
                // unchanged.
                SegmentMap[key] = RegexEscape(key);
            }
        }

        /// <summary>
        /// Build the cache key of a location template and its extension set.
        /// </summary>
        /// <param name="st">location template</param>
        /// <param name="terminators">extension set</param>
        private static string RegexInWindowsFilter(string st, IEnumerable<string> terminators)
        {
            StringBuilder filter = new StringBuilder(st);

            foreach (string terminator in terminators)
            {
                filter.Append("%" + terminator);
            }

            return filter.ToString();
        }

        #region Regex string compatibility methods
        /// <summary>
        /// Escape regex special characters; hex digits of percent-encoded
        /// octets match in either case.
        /// </summary>
        public static string RegexEscape(string s)
        {
            StringBuilder sb = new StringBuilder();

            for (int ci = 0; ci < s.Length; ci++)
            {
                char c = s[ci];

                // replace 'special' characters for simple regex with 
                // backslashed versions
                if (TerminatorString.IndexOf(c) >= 0)
                {
                    sb.Append('\\');
                    sb.Append(c);
                    continue;
                }

                // percent-encoded octet: match both cases of each hex letter
                if (c == '%' && ci < s.Length - 2 && Uri.IsHexDigit(s[ci + 1]) && Uri.IsHexDigit(s[ci + 2]))
                {
                    sb.Append(c);

                    for (int i = 1; i < 3; i++)
                    {
                        char h = s[ci + i];
                        char other = '\0';

                        // The case is flipped by 32, so "%2f" becomes "%2[fF]", and "%41" stays
                        // "%41" because digits have no case.
                        if (h >= 'a' && h <= 'f')
                            other = (char)(h - 32);
                        else if (h >= 'A' && h <= 'F')
                            other = (char)(h + 32);

                        if (other == '\0')
                        {
                            sb.Append(h);
                        }
                        else
                        {
                            sb.Append('[');
                            sb.Append(h);
                            sb.Append(other);
                            sb.Append(']');
                        }
                    }

                    // skip processed chars
                    ci += 2;
                    continue;
                }
                
                // add all other characters
                sb.Append(c);
            }

            return sb.ToString();
        }
        
        /// <summary>
        /// Build a regex from a location template and an extension set; null if
        /// the template is not understood.
        /// </summary>
        private static Regex PatternUri(string uriPattern, ICollection<string> extensions)
        {
            Regex regex = null;
            Match m = PatternUriRegEx.Match(uriPattern);

            if (m.Success)
            {
                string regexPattern = "";

                Group scheme = m.Groups["scheme"];
                Group login = m.Groups["login"];
                Group service = m.Groups["service"];
                Group prefix = m.Groups["prefix"];
                Group recurse = m.Groups["pathcard"];
                Group star = m.Groups["filecard"];
                Group query = m.Groups["querycard"];

                // a recursive glob needs a file glob behind it
                if (!star.Success && recurse.Success)
                {
                    return regex;
                }

                regexPattern = "^" + 
                    RegexEscape(scheme.Value);

                // '*' in the Host field matches any host
                if (login.Value.Equals("://*"))
                {
                    // With '*' as host, any user info, host and port allowed by the host grammar
                    // is accepted.
                    regexPattern += ExcludeStarHostField;
                }
                else if (SegmentMap.ContainsKey(login.Value))
                {
                    // a known login prefix matches any of the known ones
                    bool firstSegment = true;

                    regexPattern += "(?:";

                    // A login equal to any known prefix accepts every known prefix. The
                    // alternatives come in Hashtable order, which is not specified, but order does
                    // not change which inputs match.
                    foreach (string segment in SegmentMap.Values)
                    {
                        if (!firstSegment)
                            regexPattern += "|";

                        firstSegment = false;
                        regexPattern += segment;
                    }

                    regexPattern += ")";
                }
                else
                {
                    regexPattern += RegexEscape(login.Value);
                }

                if (service.Success)
                {
                    if (service.Value.Equals("/*!"))
                        regexPattern += ExcludeStarServicePathSegment;
                    else
                        regexPattern += RegexEscape(service.Value);
                }

                // The prefix group always succeeds because its content is optional. An empty
                // prefix adds nothing.
                if (prefix.Success)
                {
                    regexPattern += RegexEscape(prefix.Value);
                }

                // '/**' followed by a file glob matches files in any
                // subdirectory
                if (recurse.Success)
                {
                    if (star.Value.Equals("/*"))
                    {
                        regexPattern += PathsOnlyPattern;
                    }
                    else if (extensions == null || extensions.Count == 0)
                    {
                        // any extension
                        regexPattern += StarPattern;
                    }
                    else
                    {
                        // only matches in extension set
                        bool firstExtension = true;

                        // StarTemplate leaves "(?i:" open, so the extension list that follows
                        // matches in any case. The two closing parentheses shut that group and the
                        // outer one.
                        regexPattern += StarTemplate;

                        foreach (string s in extensions)
                        {
                            if (!firstExtension)
                                regexPattern += "|";

                            firstExtension = false;
                            regexPattern += RegexEscape(s);
                        }

                        regexPattern += @"))";
                    }
                }
                // a file glob matches files directly below the prefix
                else if (star.Success)
                {
                    if (star.Value.Equals("/*"))
                    {
                        regexPattern += PathOnlyPattern;
                    }
                    else if (extensions.Count == 0)
                    {
                        // any extension
                        regexPattern += PathPlusExtensionPattern;
                    }
                    else
                    {
                        // only matches in extension set
                        bool firstExtension = true;

                        // This works like the recursive case but for a single segment. The lazy +?
                        // lets the last '.' in the segment start the extension.
                        regexPattern += PathPlusExtensionTemplate;

                        foreach (string s in extensions)
                        {
                            if (!firstExtension)
                                regexPattern += "|";

                            firstExtension = false;
                            regexPattern += RegexEscape(s);
                        }

                        regexPattern += @"))";
                    }
                }

                // allow a query if the template asks for one
                if (query.Success)
                {
                    // Without "?*" in the template, a location that has a query fails to match
                    // because of the end anchor.
                    regexPattern += QuerySuffixPattern;
                }

                // Together with the leading '^', the whole location must match, not just a part of
                // it. Outside the extension list, matching is case-sensitive.
                regexPattern += @"$";       
                
                regex = new Regex(regexPattern);
            }

            return regex;
        }

        public static bool IsLocationMatch(string locationUri, string patternUri, ICollection<string> extensions)
        {
            Regex re;

            // the cache key holds the template and its extension set
            String patternRe = RegexInWindowsFilter(patternUri, extensions);

            // The cache is shared by all callers, so the lookup and insert happen together under
            // one lock. Matching itself runs outside the lock, since a Regex instance can be used
            // for matching from several threads.
            lock (LRURegExMap)
            {
                // internal cache
                if (!LRURegExMap.TryGetValue(patternRe, out re))
                {
                    re = PatternUri(patternUri, extensions);
                    // Every entry is added with a cost of 1, so the limit of 500 passed to the
                    // cache counts templates, not bytes.
                    LRURegExMap.AddOrSet(patternRe , re, 1L);
                }
            }

            // a template that is not understood matches nothing
            if (re == null)
            {
                return false;
            }

            return re.IsMatch(locationUri);
        }
        
        /// <summary>
        /// True if the location matches any of the location templates.
        /// </summary>
        public static bool IsLocationMatch(string locationUrl, ICollection<string>locationTemplates, ICollection<string> extensions)
        {
            // An empty template collection matches nothing.
            foreach (string uriPattern in locationTemplates)
            {
                if (IsLocationMatch(locationUrl, uriPattern, extensions))
                {
                    return true;
                }
            }

            return false;
        }
                
        /// <summary>
        /// True if the template ends in a file glob without extension, e.g.
        /// a/b/*.
        /// </summary>
        public static bool ContainsFileWithNoExtensionWildcard(string patternUri)
        {
            Group star;

            Match m = PatternUriRegEx.Match(patternUri);

            if (m.Success)
            {
                star = m.Groups["filecard"];

                if (star.Success)
                {
                    return star.Value.Equals("/*");
                }

                return false;
            }
            return false;

        }

        #endregion

        /// <summary>
        /// Convert a series of uri format and match templates into a Windows file filter string.
        /// </summary>
        public static string LocationPatternsToFileFilter(FormatLocationPattern locationPatterns)
        {
            return LocationPatternsToFileFilter(locationPatterns.FormatId, locationPatterns.Patterns);
        }

        /// <summary>
        /// Convert a series of uri format and match templates into a Windows file filter string.
        /// </summary>
        private static string LocationPatternsToFileFilter(string formatId, IEnumerable<LocationPattern> locationPatterns)
        {
            string filterSentence = formatId;
            string filterDescription = "";
            List<string> extensions = new List<string>();

            foreach (LocationPattern pairs in locationPatterns)
            {
                // a template with a file glob without extension allows all
                // file extensions
                if (!extensions.Contains("*.*"))
                {
                    foreach (string locationTemplate in pairs.Templates)
                    {
                        if (ContainsFileWithNoExtensionWildcard(locationTemplate))
                        {
                            extensions.Add("*.*");
                            break;
                        }
                    }
                }

                foreach (string l in pairs.Extensions)
                {
                    string ext = "*." + l;

                    if (!extensions.Contains(ext))
                    {
                        extensions.Add(ext);
                    }
                }
            }

            // build the label and the pattern list
            if (extensions.Count > 0)
            {
                // The label uses ',' and the pattern uses ';'. For example, "Images" with png and
                // jpg gives "Images (*.png,*.jpg)|*.png;*.jpg". With no extensions the result is
                // "Images|".
                filterSentence += " (" + extensions[0];
                filterDescription = extensions[0];
                
                for (int j = 1; j < extensions.Count; j++)
                {
                    filterDescription += ";" + extensions[j];
                    filterSentence += "," + extensions[j];
                }

                filterSentence += ")";
            }
                
            return filterSentence + "|" + filterDescription;
        }

        public static string AllSupportedTypesFileFilter(IEnumerable<FormatLocationPattern> allFormatPatterns)
        {
            List<LocationPattern> typePatterns = new List<LocationPattern>();
            List<string> labels = new List<string>();

            foreach (FormatLocationPattern locationPatterns in allFormatPatterns)
            {
                string labelName = LocationPatternsToFileFilter(locationPatterns);
                typePatterns.AddRange(locationPatterns.Patterns);

                // Formats that produce the same label are listed once, in first-seen order.
                if (!labels.Contains(labelName))
                {
                    labels.Add(labelName);
                }
            }

            return AllSupportedTypesFileFilter(labels, typePatterns);
        }

        /// <summary>
        /// Build a file filter list from aggregated file types
        /// </summary>
        public static string AllSupportedTypesFileFilter(ICollection<string> formatFilters, ICollection<LocationPattern> allPatterns)
        {
            string all = "All Files (*.*)|*.*";

            // without patterns only the generic type match is offered
            if (allPatterns == null || allPatterns.Count == 0)
            {
                return all;
            }

            // build a global list of types
            string filter = LocationPatternsToFileFilter("All supported types", allPatterns);

            if (formatFilters != null)            
            {
                // build a multi-file description list
                foreach (string locationTemplate in formatFilters)
                {
                    filter += "|" + locationTemplate;
                }
            }

            // the generic type match comes last
            return filter + "|" + all;
        }
    }
}
