/*
 * Describes one control screenshot: an output name, a tab page path, one or more control paths,
 * and an optional Prepare action run against a Form. Only Prepare can be set after construction.
 */
using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    internal sealed class ControlShot
    {
        internal ControlShot(string outputName, string tabPagePath, params string[] controlPaths)
        {
            OutputName = outputName;
            TabPagePath = tabPagePath;
            ControlPaths = controlPaths;
        }

        internal string OutputName { get; private set; }
        internal string TabPagePath { get; private set; }
        internal string[] ControlPaths { get; private set; }
        internal Action<Form> Prepare { get; set; }
    }
}
