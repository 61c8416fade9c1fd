using System;
using System.Drawing.Imaging;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Saves fixed sets of tree-node and toolbar icon images from a MainForm as PNG files in one
    /// output directory. Export creates the directory, then writes each tree-node icon and after
    /// that each toolbar icon, in the order of the two static arrays. The images come from the main
    /// form, and each file name comes from a switch over the enum value.
    /// </summary>
    internal sealed class IconExporter
    {
        /// <summary>
        /// The tree-node icons that are exported; each one needs a case in GetTreeNodeIconName.
        /// </summary>
        private static readonly TreeNodeIcon[] TreeNodeIcons =
        {
            TreeNodeIcon.Project,
            TreeNodeIcon.Structure,
            TreeNodeIcon.Note
        };

        /// <summary>
        /// The toolbar icons that are exported; each one needs a case in GetToolbarIconName, or
        /// Export throws partway through, after some files are already written.
        /// </summary>
        private static readonly ToolbarIcon[] ToolbarIcons =
        {
            ToolbarIcon.MoveLeft,
            ToolbarIcon.MoveRight,
            ToolbarIcon.MoveDown,
            ToolbarIcon.MoveUp,
            ToolbarIcon.MoveReset,
            ToolbarIcon.Projects,
            ToolbarIcon.ClearMeasure,
            ToolbarIcon.AtomsVicinity
        };

        private readonly MainForm mainForm;
        private readonly string outputDirectory;

        internal IconExporter(MainForm mainForm, string outputDirectory)
        {
            this.mainForm = mainForm;
            this.outputDirectory = outputDirectory;
        }

        internal void Export()
        {
            // CreateDirectory does nothing if the directory already exists, so Export can be run
            // more than once into the same directory.
            Directory.CreateDirectory(outputDirectory);
            foreach (TreeNodeIcon icon in TreeNodeIcons)
            {
                SaveIcon(mainForm.GetTreeNodeIconImage(icon), GetTreeNodeIconName(icon));
            }

            foreach (ToolbarIcon icon in ToolbarIcons)
            {
                SaveIcon(mainForm.GetToolbarIconImage(icon), GetToolbarIconName(icon));
            }
        }

        /// <summary>
        /// The ".png" extension is added here, so the names returned by the switches carry no
        /// extension.
        /// </summary>
        private void SaveIcon(System.Drawing.Image image, string name)
        {
            string path = Path.Combine(outputDirectory, name + ".png");
            image.Save(path, ImageFormat.Png);
        }

        /// <summary>
        /// The default case is reached only if TreeNodeIcons holds a value with no matching case.
        /// </summary>
        private string GetTreeNodeIconName(TreeNodeIcon icon)
        {
            switch (icon)
            {
                case TreeNodeIcon.Project:
                    return "icon_project";
                case TreeNodeIcon.Structure:
                    return "icon_structure";
                case TreeNodeIcon.Note:
                    return "icon_note";
                default:
                    throw new ArgumentOutOfRangeException("icon", icon, "Unknown TreeNodeIcon value!");
            }
        }

        /// <summary>
        /// File names do not always repeat the enum name: Projects becomes "icon_remove-projects"
        /// and ClearMeasure becomes "icon_clear-measurements".
        /// </summary>
        private string GetToolbarIconName(ToolbarIcon icon)
        {
            switch (icon)
            {
                case ToolbarIcon.MoveLeft:
                    return "icon_move-left";
                case ToolbarIcon.MoveRight:
                    return "icon_move-right";
                case ToolbarIcon.MoveDown:
                    return "icon_move-down";
                case ToolbarIcon.MoveUp:
                    return "icon_move-up";
                case ToolbarIcon.MoveReset:
                    return "icon_move-reset";
                case ToolbarIcon.Projects:
                    return "icon_remove-projects";
                case ToolbarIcon.ClearMeasure:
                    return "icon_clear-measurements";
                case ToolbarIcon.AtomsVicinity:
                    return "icon_atoms-vicinity";
                default:
                    throw new ArgumentOutOfRangeException("icon", icon, "Unknown ToolbarIcon value!");
            }
        }
    }
}
