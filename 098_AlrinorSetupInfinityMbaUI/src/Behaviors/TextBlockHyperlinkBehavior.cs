/*
 * Turns text containing links written as [name](url) into TextBlock inlines, with plain Runs for
 * ordinary text and clickable Hyperlinks for each link. Setting the attached TextWithHyperlink
 * value triggers the change callback, which splits the string into segments with the regex and
 * rebuilds the TextBlock's inlines from them. Link segments become Hyperlinks whose Click handler
 * passes the NavigateUri to the shell, which opens it with the registered handler for that scheme.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Alrinor.Setup.Infinity.Mba.UI.Behaviors
{
    /// <summary>
    /// Attached behavior that renders links written as [name](url) inside a TextBlock as clickable hyperlinks.
    /// </summary>
    public static class TextBlockHyperlinkBehavior
    {
        /// <summary>
        /// Default is null; every change of the value rebuilds the target's inlines through
        /// TextWithHyperlinkPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty TextWithHyperlinkProperty =
            DependencyProperty.RegisterAttached(
                "TextWithHyperlink",
                typeof(string),
                typeof(TextBlockHyperlinkBehavior),
                new PropertyMetadata(null, new PropertyChangedCallback(TextWithHyperlinkPropertyChanged)));

        /// <summary>
        /// A non-null NavigationUri marks the segment as a link, and Text is then the link name
        /// shown to the user.
        /// </summary>
        private sealed class TextSegment
        {
            public Uri? NavigationUri { get; }

            public string Text { get; }

            public TextSegment(string text, Uri? navigationUrl = null)
            {
            
                Text = text;
                NavigationUri = navigationUrl;
            }
        }

        /// <summary>
        /// Captures the bracketed name as link_name and an http or https address inside the
        /// parentheses as link_url.
        /// </summary>
        private static readonly Regex UrlRegex = new Regex(@"\[(?<link_name>[^\]]+)\]\((?<link_url>https?:\/\/(?:www\\.)?[a-zA-Z0-9@:%._\-+~#=/\?&]+)\)");
        public static string GetTextWithHyperlink(DependencyObject obj)
        {
            return (string)obj.GetValue(TextWithHyperlinkProperty);
        }

        public static void SetTextWithHyperlink(DependencyObject obj, string value)
        {
            obj.SetValue(TextWithHyperlinkProperty, value);
        }

        private static void TextWithHyperlinkPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null value becomes empty, which later yields a single empty Run.
            string text = (string?)e.NewValue ?? string.Empty;
            TextBlock? textBlock = d as TextBlock;

            // Targets other than TextBlock are ignored silently.
            if (textBlock == null)
            {
                return;
            }

            IEnumerable<TextSegment> segments = SplitToSegments(text);

            // Clearing first keeps inlines from a previous value from piling up.
            textBlock.Inlines.Clear();

            foreach (TextSegment segment in segments)
            {
                if (segment.NavigationUri != null)
                {
                    AddHyperlink(segment, textBlock);
                }
                else
                {
                    Run run = new Run(segment.Text);
                    textBlock.Inlines.Add(run);
                }
            }
        }

        private static void AddHyperlink(TextSegment textSegment, TextBlock textBlock)
        {
            var run = new Run(textSegment.Text);
            Hyperlink hyperlink = new Hyperlink()
            {
                NavigateUri = textSegment.NavigationUri
            };
            hyperlink.Inlines.Add(run);
            hyperlink.SetupOpeningUriAction();
            textBlock.Inlines.Add(hyperlink);
        }

        /// <summary>
        /// Each call adds one more Click subscription to the hyperlink.
        /// </summary>
        public static void SetupOpeningUriAction(this Hyperlink hyperlink)
        {
            hyperlink.Click += OnHyperlinkClick;
        }

        private static void OnHyperlinkClick(object? sender, RoutedEventArgs e)
        {
            // Nothing opens if the sender is not a Hyperlink or has no NavigateUri.
            Uri? uri = (sender as Hyperlink)?.NavigateUri;

            if (uri == null)
            {
                return;
            }

            OpenUriInBrowser(uri);
        }

        private static void OpenUriInBrowser(Uri navigationUrl)
        {
            // UseShellExecute lets the shell open the URL with its registered handler instead of
            // starting it as an executable.
            var startInfo = new ProcessStartInfo(navigationUrl.AbsoluteUri) { UseShellExecute = true };

            Process.Start(startInfo);
        }

        private static IEnumerable<TextSegment> SplitToSegments(this string text)
        {
            List<TextSegment> result = new List<TextSegment>();

            MatchCollection matches = UrlRegex.Matches(text);

            if (matches.Count > 0)
            {
                int endOfLastMatch = 0;

                foreach (Match match in matches)
                {
                    // Text between the previous match's end and this match becomes a plain
                    // segment; adjacent links produce no empty segment.
                    if (match.Index > endOfLastMatch)
                    {
                        result.Add(new TextSegment(text.Substring(endOfLastMatch, match.Index - endOfLastMatch), null));
                    }

                    result.Add(new TextSegment(match.Groups["link_name"].Value, new Uri(match.Groups["link_url"].Value)));
                    // For the example, the match starts at 4 and is 21 long, so the next gap
                    // starts at 25.
                    endOfLastMatch = match.Index + match.Length;
                }

                // Trailing text after the last link, " now" from 25 to 29 in the example, is kept
                // as plain text.
                if (endOfLastMatch < text.Length)
                {
                    result.Add(new TextSegment(text.Substring(endOfLastMatch, text.Length - endOfLastMatch)));
                }
            }
            else
            {
                result.Add(new TextSegment(text));
            }

            return result;
        }
    }
}
