using System;
using System.IO;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// Small CIF inputs written to a fresh temporary folder, and an AppManager joined as the program
    /// joins it (data files are read relative to the working directory, the build output).
    /// </summary>
    internal static class TestData
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cifdft-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// An N2 molecule and a water molecule in a P1 cell; cell length a may be left out.
        /// </summary>
        public static string Cif(string name, float a = 6f, float shift = 0f, bool withCellA = true, string extraAtom = "")
        {
            return $@"data_{name}
{(withCellA ? $"_cell_length_a {a}" : "")}
_cell_length_b 6.0
_cell_length_c 7.0
_cell_angle_alpha 90
_cell_angle_beta 90
_cell_angle_gamma 90
_symmetry_space_group_name_H-M 'P 1'
_diffrn_ambient_temperature 100
loop_
_atom_site_label
_atom_site_type_symbol
_atom_site_fract_x
_atom_site_fract_y
_atom_site_fract_z
N1 N 0.25 0.25 {0.2 + shift}
N2 N 0.25 0.25 0.3571
O1 O 0.70 0.70 0.70
H1 H 0.85 0.70 0.70
H2 H 0.66 0.85 0.70
{extraAtom}
";
        }

        public static string Write(string dir, string fileName, string text)
        {
            string path = Path.Combine(dir, fileName);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// tests/data, found upwards from the build output.
        /// </summary>
        public static string Sample(string relativePath) => Path.Combine(RepoDir(), "tests", "data", relativePath);

        private static string RepoDir()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static AppManager NewAppManager()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // The stand-ins for CMD.exe, CASTEP and GULP go on PATH, as the README's start does.
            string stubs = Path.Combine(RepoDir(), "stubs");
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(stubs)) Environment.SetEnvironmentVariable("PATH", stubs + ":" + path);
            var manager = new AppManager();
            manager.UseTransientConfiguration(new Configuration());
            manager.Initialize();
            return manager;
        }
    }
}
