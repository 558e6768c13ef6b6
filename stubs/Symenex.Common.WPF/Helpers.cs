// Stand-in for the helpers of Symenex.Common.WPF, the maker's WPF library (can't be had).
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;

namespace Symenex.Common.WPF.Helpers
{
    public static class RunsHelper
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>
        /// Turns a fragment of WordML runs (w:r with w:rPr and w:t) into inlines of the given font size;
        /// text between the runs, or text with no runs at all, becomes a plain run.
        /// </summary>
        public static IEnumerable<Inline> GetInlinesFromWordMlRuns(string wordMlRuns, double fontSize)
        {
            if (!wordMlRuns.Contains("<w:"))
            {
                return new Inline[] { new Run(wordMlRuns) { FontSize = fontSize } };
            }
            var fragment = XElement.Parse("<runs xmlns:w=\"" + W.NamespaceName + "\">" + wordMlRuns + "</runs>");
            var inlines = new List<Inline>();
            foreach (var node in fragment.Nodes())
            {
                var element = node as XElement;
                if (element == null)
                {
                    inlines.Add(new Run(((XText)node).Value) { FontSize = fontSize });
                }
                else if (element.Name == W + "r")
                {
                    inlines.Add(GetRun(element, fontSize));
                }
            }
            return inlines;
        }

        private static Run GetRun(XElement wordMlRun, double fontSize)
        {
            var run = new Run(string.Concat(wordMlRun.Elements(W + "t").Select(x => x.Value))) { FontSize = fontSize };
            var properties = wordMlRun.Element(W + "rPr") ?? new XElement(W + "rPr");
            if (IsOn(properties, "b")) run.FontWeight = FontWeights.Bold;
            if (IsOn(properties, "i")) run.FontStyle = FontStyles.Italic;
            if (IsOn(properties, "u")) run.TextDecorations = TextDecorations.Underline;
            var color = Value(properties, "color");
            if (color != null && color != "auto") run.Foreground = GetBrush("#" + color);
            var highlight = Value(properties, "highlight");
            if (highlight != null && highlight != "none") run.Background = GetBrush(highlight);
            return run;
        }

        private static string Value(XElement properties, string name)
        {
            var property = properties.Element(W + name);
            return property == null ? null : ((string)property.Attribute(W + "val") ?? string.Empty);
        }

        private static bool IsOn(XElement properties, string name)
        {
            var value = Value(properties, name);
            return value != null && value != "0" && value != "false" && value != "none";
        }

        /// <summary>
        /// A brush for a hex colour (#RRGGBB) or a colour name; Word's dark yellow has no WPF name.
        /// </summary>
        private static Brush GetBrush(string color)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color == "darkYellow" ? "Olive" : color));
        }
    }
}
