/*
 * Builds an RTF document from lines added one at a time, each with its own text, colour and font.
 * Build makes a font table and a colour table from the distinct values, then writes one paragraph
 * per line that refers to them by index. EscapeRtf and AppendNonAsciiChar turn text into RTF-safe
 * ASCII.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace checkCIF_DFT
{
internal class RtfBuilder
{
    public string LineEnding { get; set; } = "\n";

    public RtfBuilder () { }
    public void AddLine (string text, Color color, Font font) { lines.Add (new RtfLine (text, color, font)); }

    public string Build ()
    {
        // Colours are deduplicated by ARGB value, so a named colour and an equal unnamed one share
        // an entry.
        var colors = lines.Select (l => l.Color).Distinct (new ColorComparer ()).ToList ();
        // Fonts are deduplicated by name only, so one name used at different sizes or styles gets
        // one table entry; size and style are set on each paragraph.
        var fontTable = lines.Select (l => l.Font.Name).Distinct ().ToList ();
        var sb = new StringBuilder ();

        sb.Append ("{\\rtf1\\ansi\\ansicpg1252\\uc1\\deff0" + LineEnding);

        sb.Append ("{\\fonttbl");
        for (int i = 0; i < fontTable.Count; i++) { sb.Append (string.Format ("{{\\f{0}\\fnil\\fcharset0 {1};}}", i, EscapeRtf (fontTable[i]))); }
        sb.Append ("}" + LineEnding);

        sb.Append ("{\\colortbl ;");
        foreach (var color in colors) { sb.Append (string.Format ("\\red{0}\\green{1}\\blue{2};", color.R, color.G, color.B)); }
        sb.Append ("}" + LineEnding);
        foreach (var line in lines)
        {
            int fontIndex = fontTable.IndexOf (line.Font.Name);
            // One is added because the colour table opens with an empty entry (the bare ';'),
            // which makes \cf0 the default colour.
            int colorIndex = colors.FindIndex (c => c.ToArgb () == line.Color.ToArgb ()) + 1;
            // RTF font sizes are in half-points, so a 10.5 pt font gives \fs21; fractions of a
            // half-point are cut off.
            int size = (int) (line.Font.Size * 2f);
            string bold = line.Font.Bold ? "\\b " : "\\b0 ";
            string italic = line.Font.Italic ? "\\i " : "\\i0 ";
            string text = EscapeRtf (line.Text);

            sb.Append (string.Format ("\\f{0}\\fs{1}\\cf{2}{3}{4}{5}\\par", fontIndex, size, colorIndex, bold, italic, text) + LineEnding);
        }
        sb.Append ("}");

        return sb.ToString ();
    }

    private static string EscapeRtf (string text)
    {
        if (string.IsNullOrEmpty (text)) return string.Empty;
        StringBuilder sb = new StringBuilder (text.Length);
        foreach (char c in text)
        {
            switch (c)
            {
            case '\r': continue;
            case '\\': sb.Append (@"\\"); continue;
            case '{': sb.Append (@"\{"); continue;
            case '}': sb.Append (@"\}"); continue;
            case '\t': sb.Append (@"\tab "); continue;
            case '\n': sb.Append (@"\line "); continue;
            }

            // Any other control character below 32 is dropped.
            if (c >= 32)
            {
                if (c < 128) sb.Append (c);
                else AppendNonAsciiChar (sb, c); // Must escape - or things like Åö won't show properly!
            }
        }

        return sb.ToString ();
    }

    private static readonly System.Text.Encoding ansiEncoding = System.Text.Encoding.GetEncoding (1252, new EncoderReplacementFallback (string.Empty), DecoderFallback.ReplacementFallback);
    private static void AppendNonAsciiChar (StringBuilder sb, char c)
    {
        // A char outside the code page gives an empty array here rather than a '?' byte.
        byte[] bytes = ansiEncoding.GetBytes (new char[] { c });

        if (bytes.Length == 1) sb.Append (@"\'").Append (bytes[0].ToString ("x2"));
        else sb.Append (@"\u").Append ((short) c).Append ('?');
    }

    #region Private classes
    private readonly List<RtfLine> lines = new List<RtfLine> ();

    private class RtfLine
    {
        public string Text { get; }
        public Color Color { get; }
        public Font Font { get; }

        public RtfLine (string text, Color color, Font font)
        {
            Text = text;
            Color = color;
            Font = font;
        }
    }

    private class ColorComparer : IEqualityComparer<Color>
    {
        public bool Equals (Color x, Color y) => x.ToArgb () == y.ToArgb ();
        public int GetHashCode (Color c) => c.ToArgb ();
    }
    #endregion
}
}
