/*
 * Turns report lines into RTF text. The four alert-level heading lines are colored by severity (A
 * red, B orange, C yellow-green, G black) in a larger bold font, and every other line uses the
 * 10-point standard font. Fonts and colors are static, so they are created once and shared by all
 * calls.
 */
using System.Collections.Generic;
using System.Drawing;

namespace checkCIF_DFT
{
    static class AlertRtfBuilder
    {
        static readonly Font standardFont = new Font("Consolas", 10f);
        static readonly Color standardColor = Color.Black;
        static readonly Font alertLineFont = new Font("Consolas", 11f, FontStyle.Bold);
        static readonly Font errorFont = new Font("Consolas", 11f, FontStyle.Bold);
        static readonly Color colorAlertA = Color.Red;
        static readonly Color colorAlertB = Color.Orange;
        static readonly Color colorAlertC = Color.YellowGreen;
        static readonly Color colorAlertG = Color.Black;

        /// <summary>
        /// Lines are joined with LF endings in the order given.
        /// </summary>
        public static string Build(IEnumerable<string> lines)
        {
            var builder = new RtfBuilder
            {
                LineEnding = TextHelper.GetLineBreakCharacter(LineBreak.LF),
            };

            foreach (var line in lines)
            {
                // Matching is exact and case-sensitive, so a heading with extra spaces or other
                // wording gets the default style.
                switch (line)
                {
                    case "Alert level A":
                        builder.AddLine(line, colorAlertA, alertLineFont);
                        break;
                    case "Alert level B":
                        builder.AddLine(line, colorAlertB, alertLineFont);
                        break;
                    case "Alert level C":
                        builder.AddLine(line, colorAlertC, alertLineFont);
                        break;
                    case "Alert level G":
                        builder.AddLine(line, colorAlertG, alertLineFont);
                        break;
                    default:
                        builder.AddLine(line, standardColor, standardFont);
                        break;
                }
            }

            return builder.Build();
        }
    }
}
