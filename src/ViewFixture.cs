using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads and writes fixture rows of camera views. A row is either an image name followed by 8
    /// numbers, or an image name followed by "along", an axis letter and a scale.
    /// </summary>
    internal static class ViewFixture
    {
        /// <summary>Formats a view's raw camera fields as a fixture row.</summary>
        internal static string FormatView(ViewState view)
        {
            // This order (rotation X, Y, Z, W, then scale, then shift X, Y, Z) must match the
            // order ParseSpec reads n[0]..n[7]. Otherwise a written row no longer loads as the
            // same view.
            var fields = new[]
            {
                view.Rotation.X, view.Rotation.Y, view.Rotation.Z, view.Rotation.W,
                view.Scale, view.Shift.X, view.Shift.Y, view.Shift.Z
            };
            string[] texts = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++) {
                // Round-trip format with invariant culture, so ParseFloat reads back the same
                // float with '.' as the decimal point whatever the machine's culture.
                texts[i] = fields[i].ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            }
            return string.Join(" ", texts);
        }

        /// <summary>Loads a fixture of views, keyed by image name.</summary>
        /// <param name="path">Path of the fixture file.</param>
        /// <exception cref="FormatException">Thrown, if the file holds an unparsable line or a duplicated row.</exception>
        internal static Dictionary<string, ViewSpec> Load(string path)
        {
            var specs = new Dictionary<string, ViewSpec>();
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++) {
                string text = lines[i];
                int hash = text.IndexOf('#');
                if (hash >= 0) text = text.Substring(0, hash);  //comments run to end of line
                string[] fields = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0) continue;               //a blank line or a comment alone
                // A repeated image name is rejected rather than letting the later row overwrite
                // the earlier one. Line numbers in messages are 1-based.
                if (specs.ContainsKey(fields[0])) {
                    throw new FormatException(path + ":" + (i + 1) + ": '" + fields[0] + "' has more than one view.");
                }
                specs[fields[0]] = ParseSpec(fields, path, i + 1);
            }
            return specs;
        }

        private static ViewSpec ParseSpec(string[] fields, string path, int lineNumber)
        {
            // The "along" form is recognised only with exactly 4 fields. Any other row must have 9
            // fields or it is rejected.
            if (fields.Length == 4 && fields[1] == "along") {
                return new ViewSpec(ParseAxis(fields[2], path, lineNumber), ParseFloat(fields[3], path, lineNumber));
            }
            if (fields.Length != 9) {
                throw new FormatException(path + ":" + lineNumber + ": expected an image name and 8 numbers, or 'along <a|b|c> <scale>'.");
            }

            float[] n = new float[8];
            for (int j = 0; j < 8; j++) {
                n[j] = ParseFloat(fields[j + 1], path, lineNumber);
            }
            return new ViewSpec(new ViewState(new System.Numerics.Quaternion(n[0], n[1], n[2], n[3]), n[4],
                                              new System.Numerics.Vector3(n[5], n[6], n[7])));
        }

        private static CellAxis ParseAxis(string text, string path, int lineNumber)
        {
            switch (text) {
                case "a": return CellAxis.A;
                case "b": return CellAxis.B;
                case "c": return CellAxis.C;
                default:
                    throw new FormatException(path + ":" + lineNumber + ": '" + text + "' is not a cell axis (a, b or c).");
            }
        }

        private static float ParseFloat(string text, string path, int lineNumber)
        {
            float value;
            if (!float.TryParse(text, System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.InvariantCulture, out value)) {
                throw new FormatException(path + ":" + lineNumber + ": '" + text + "' is not a number.");
            }
            return value;
        }
    }

    /// <summary>How one fixture row chooses its camera. Either an exact camera
    /// (a snapshot, replayed as is), or an axis (resolved against the image's
    /// own cell in that image's reference frame).</summary>
    internal sealed class ViewSpec
    {
        private readonly ViewState exportedView;  //non-null, if this is a snapshot
        /// <summary>
        /// Set only by the axis constructor. Resolve reads axis.Value only when there is no
        /// snapshot.
        /// </summary>
        private readonly CellAxis? axis;
        private readonly float axisScale;

        /// <summary>Creates a spec that replays a snapshot exactly.</summary>
        internal ViewSpec(ViewState exportedView)
        {
            this.exportedView = exportedView;
        }

        /// <summary>Creates a spec that looks along a cell axis.</summary>
        internal ViewSpec(CellAxis axis, float scale)
        {
            this.axis = axis;
            axisScale = scale;
        }

        /// <summary>The camera this spec gives an image rendered as <paramref name="cellMatrix"/>.</summary>
        internal ViewState Resolve(System.Numerics.Matrix4x4 cellMatrix)
        {
            // A snapshot ignores the cell matrix and is replayed unchanged.
            if (exportedView != null) return exportedView;
            // Axis views always start unshifted.
            return new ViewState(ViewOrientation.AlongCellAxis(cellMatrix, axis.Value), axisScale, System.Numerics.Vector3.Zero);
        }
    }
}
