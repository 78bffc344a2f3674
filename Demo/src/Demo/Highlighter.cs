using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Färbt einen Meldungsfilter in der Schreibweise des Helper.ConditionParser: Begriffe in
    /// Anführungszeichen, die Schlüsselwörter AND/&amp;&amp;, OR/||/;, XOR und Klammern.
    /// </summary>
    public static class Highlighter
    {
        private static readonly Regex Terms = new Regex("\"[^\"]*\"?|'[^']*'?");
        private static readonly Regex Keywords = new Regex(@"\b(AND|OR|XOR)\b|&&|\|\||;");
        private static readonly Regex Braces = new Regex(@"!?\(|\)|[\[\]{}]");

        public static void SyntaxHighlight(RichTextBox rtb)
        {
            int start = rtb.SelectionStart;
            int length = rtb.SelectionLength;

            rtb.SelectAll();
            rtb.SelectionColor = Color.Black;
            Paint(rtb, Keywords, Color.Blue);
            Paint(rtb, Braces, Color.Green);
            // Begriffe zuletzt, damit Schlüsselwörter in Anführungszeichen als Text erscheinen.
            Paint(rtb, Terms, Color.DarkRed);

            rtb.Select(start, length);
            rtb.SelectionColor = Color.Black;
        }

        private static void Paint(RichTextBox rtb, Regex regex, Color color)
        {
            foreach (Match m in regex.Matches(rtb.Text))
            {
                rtb.Select(m.Index, m.Length);
                rtb.SelectionColor = color;
            }
        }
    }
}
