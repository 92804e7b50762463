/*
 * Lays out a localized notice in the noticeText TextBlock by finding URLs in it and splitting the
 * text around each match. Gaps between matches become plain runs. A match equal to one looked-up
 * string is trimmed and shown bold. Every other match is wrapped in a semibold hyperlink whose
 * target is a formatted lookup string.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Text.RegularExpressions;


namespace NorraLix.View.DataYouProvide
{
    public sealed partial class AboutDeviceData : Page
    {
        /// <summary>
        /// Builds the notice text anew into the "noticeText" TextBlock each time the page loads, turning
        /// each URL found in it into a hyperlink.
        /// </summary>
        public AboutDeviceData()
        {
            this.Loaded += AboutDeviceData_Loaded;
            this.InitializeComponent();
        }

        private void AboutDeviceData_Loaded(object sender, RoutedEventArgs e)
        {
            BuildNoticeText();

        }
        private void BuildNoticeText()
        {
            // Clearing first keeps a later Loaded event from appending a second copy of the
            // notice.
            noticeText.Inlines.Clear();
            string text = LocalizedStrings.GetString(StringResources.LookupString(27224));
            MatchCollection matches = ExtractUrl(text);
            int lastIndex = 0;
            foreach (Match match in matches)
            {
                Run run;
                // A match at the very start, or one right after another match, leaves no gap, so
                // no empty run is added.
                if (lastIndex < match.Index)
                {
                    run = new Run();
                    run.Text = text.Substring(lastIndex, match.Index - lastIndex);
                    noticeText.Inlines.Add(run);
                }
                run = new Run();
                if (string.Equals(match.Value, StringResources.LookupString(27189)))
                {
                    // Both values come from ArrayStore, and together they must keep the start and
                    // length within the match, or Substring throws.
                    run.Text = match.Value.Substring(ArrayStore.GetInt(3), match.Value.Length - ArrayStore.GetInt(43));
                    run.FontWeight = FontWeights.Bold;
                    noticeText.Inlines.Add(run);
                    lastIndex = match.Index + match.Value.Length;
                    continue;
                }
                run.Text = match.Value;
                Hyperlink hyperLink = new Hyperlink();
                run.FontWeight = FontWeights.SemiBold;
                run.FontSize = ArrayStore.GetDouble(3);
                run.FontFamily = new FontFamily(StringResources.LookupString(27297));
                hyperLink.Inlines.Add(run);
                // The matched URL fills placeholder {0}, and the Uri constructor throws if the
                // formatted result is not a valid absolute URI.
                hyperLink.NavigateUri = new Uri(string.Format(StringResources.LookupString(27185), match.Value));
                noticeText.Inlines.Add(hyperLink);
                lastIndex = match.Index + match.Value.Length;
            }
            // Any text left after the last match is added as a plain run.
            if (lastIndex < text.Length)
            {
                var run = new Run();
                run.Text = text.Substring(lastIndex);
                noticeText.Inlines.Add(run);
            }

        }

        /// <summary>
        /// Regex.Matches returns non-overlapping matches in left-to-right order, which the
        /// lastIndex bookkeeping in BuildNoticeText relies on.
        /// </summary>
        private MatchCollection ExtractUrl(string text)
        {
            string pattern = @"https?://" +
                 @"(?:[-\w.]|(?:%[\da-fA-F]{2}))+" +
                 @"(?::\d+)?" +
                 @"(?:/(?:[-\w_.!~*'()]|(?:%[\da-fA-F]{2}))*)*" +
                 @"(?:\?(?:[-\w_.!~*'();/?:@&=+$,]|(?:%[\da-fA-F]{2}))*)?" +
                 @"(?:#(?:[-\w_.!~*'();/?:@&=+$,]|(?:%[\da-fA-F]{2}))*)?";

            Regex regex = new Regex(pattern, RegexOptions.IgnorePatternWhitespace);
            return regex.Matches(text);
        }



    }
}
