/*
 * Provides one static, case-insensitive table that maps an element symbol to an ElementData
 * record, plus two helpers that fold the deuterium symbol into hydrogen. The table is filled by a
 * collection initializer when the class's static data is initialized, and it is read through
 * ElementDictionary. GetChemicalSymbol turns "D" in either case into "H" and returns any other
 * string as given. IsHydrogen builds on it by comparing that result with "H" using ordinal
 * equality. Neither helper consults the table, so both accept strings that have no entry in it.
 */
using System;
using System.Collections.Generic;

namespace checkCIF_DFT
{
	/// <summary>
	/// Static class with no instances; its only state is the table below, shared by every caller in
	/// the process. Each initializer entry becomes a Dictionary.Add call. Adding a symbol that
	/// equals an existing key under the ignore-case comparer, for example a second chlorine entry
	/// keyed "cl", would therefore throw while the static data is being initialized, and the table
	/// would never become available. The property setter is private, but the Dictionary it returns
	/// is itself mutable, so any caller may add or remove entries and all other readers see the
	/// change.
	/// </summary>
	internal static class ElementProperties
	{
		/// <summary>
		/// Keys use StringComparer.OrdinalIgnoreCase, so "cl", "CL" and "Cl" all reach chlorine,
		/// with no culture rules involved. There are 110 entries: atomic numbers 1 through 109 (Mt)
		/// in order, plus "D", which repeats every argument of "H" except its name and the fourth
		/// float, 2.014102f instead of 1.007975f. Some entries pass -1.0f in the first float slot,
		/// for example Ti, La and Np, and every entry from Bk to Mt does so in the first, third and
		/// fourth slots. Entries such as He, Ne and Ar omit the named argument and receive
		/// ElementData's default for it.
		/// </summary>
		public static Dictionary<string, ElementData> ElementDictionary { get; private set; } = new Dictionary<string, ElementData>(StringComparer.OrdinalIgnoreCase)
		{
			{ ("H"), new ElementData(1, "H", "hydrogen", 0xFF, 0xFF, 0xFF, 120.0f, 32.0f, 31.0f, 1.007975f, 1, atomicMassU_pubChemperiodicTable: 5.08f) },
			{ ("D"), new ElementData(1, "D", "deuterium", 0xFF, 0xFF, 0xFF, 120.0f, 32.0f, 31.0f, 2.014102f, 1, atomicMassU_pubChemperiodicTable: 5.08f) },
			{ ("He"), new ElementData(2, "He", "helium", 0xD9, 0xFF, 0xFF, 140.0f, 46.0f, 28.0f, 4.002602f, 2) },
			{ ("Li"), new ElementData(3, "Li", "lithium", 0xCC, 0x80, 0xFF, 182.0f, 133.0f, 128.0f, 6.9675f, 1, atomicMassU_pubChemperiodicTable: 22.6f) },
			{ ("Be"), new ElementData(4, "Be", "beryllium", 0xC2, 0xFF, 0x00, 153.0f, 102.0f, 96.0f, 9.012182f, 2, atomicMassU_pubChemperiodicTable: 36.0f) },
			{ ("B"), new ElementData(5, "B", "boron", 0xFF, 0xB5, 0xB5, 192.0f, 85.0f, 84.0f, 10.8135f, 3, atomicMassU_pubChemperiodicTable: 13.24f) },
			{ ("C"), new ElementData(6, "C", "carbon", 0x90, 0x90, 0x90, 170.0f, 75.0f, 76.0f, 12.0106f, 4, atomicMassU_pubChemperiodicTable: 13.87f) },
			{ ("N"), new ElementData(7, "N", "nitrogen", 0x30, 0x50, 0xF8, 155.0f, 71.0f, 71.0f, 14.006855f, 5, atomicMassU_pubChemperiodicTable: 11.8f) },
			{ ("O"), new ElementData(8, "O", "oxygen", 0xFF, 0x0D, 0x0D, 152.0f, 63.0f, 66.0f, 15.9994f, 6, atomicMassU_pubChemperiodicTable: 11.39f) },
			{ ("F"), new ElementData(9, "F", "fluorine", 0x90, 0xE0, 0x50, 147.0f, 64.0f, 57.0f, 18.998404f, 7, atomicMassU_pubChemperiodicTable: 11.17f) },
			{ ("Ne"), new ElementData(10, "Ne", "neon", 0xB3, 0xE3, 0xF5, 154.0f, 67.0f, 58.0f, 20.1797f, 8) },
			{ ("Na"), new ElementData(11, "Na", "sodium", 0xAB, 0x5C, 0xF2, 227.0f, 155.0f, 166.0f, 22.989769f, 1, atomicMassU_pubChemperiodicTable: 26.0f) },
			{ ("Mg"), new ElementData(12, "Mg", "magnesium", 0x8A, 0xFF, 0x00, 173.0f, 139.0f, 141.0f, 24.305f, 2, atomicMassU_pubChemperiodicTable: 36.0f) },
			{ ("Al"), new ElementData(13, "Al", "aluminium", 0xBF, 0xA6, 0xA6, 184.0f, 126.0f, 121.0f, 26.981539f, 3, atomicMassU_pubChemperiodicTable: 39.6f) },
			{ ("Si"), new ElementData(14, "Si", "silicon", 0xF0, 0xC8, 0xA0, 210.0f, 116.0f, 111.0f, 28.085f, 4, atomicMassU_pubChemperiodicTable: 37.3f) },
			{ ("P"), new ElementData(15, "P", "phosphorus", 0xFF, 0x80, 0x00, 180.0f, 111.0f, 107.0f, 30.973763f, 5, atomicMassU_pubChemperiodicTable: 29.5f) },
			{ ("S"), new ElementData(16, "S", "sulfur", 0xFF, 0xFF, 0x30, 180.0f, 103.0f, 105.0f, 32.0675f, 6, atomicMassU_pubChemperiodicTable: 25.2f) },
			{ ("Cl"), new ElementData(17, "Cl", "chlorine", 0x1F, 0xF0, 0x1F, 175.0f, 99.0f, 102.0f, 35.4515f, 7, atomicMassU_pubChemperiodicTable: 25.8f) },
			{ ("Ar"), new ElementData(18, "Ar", "argon", 0x80, 0xD1, 0xE3, 188.0f, 96.0f, 106.0f, 39.948f, 8) },
			{ ("K"), new ElementData(19, "K", "potassium", 0x8F, 0x40, 0xD4, 275.0f, 196.0f, 203.0f, 39.0983f, 1, atomicMassU_pubChemperiodicTable: 36.0f) },
			{ ("Ca"), new ElementData(20, "Ca", "calcium", 0x3D, 0xFF, 0x00, 231.0f, 171.0f, 176.0f, 40.078f, 2, atomicMassU_pubChemperiodicTable: 45.0f) },
			{ ("Sc"), new ElementData(21, "Sc", "scandium", 0xE6, 0xE6, 0xE6, 211.0f, 148.0f, 170.0f, 44.955914f, 2, atomicMassU_pubChemperiodicTable: 42.0f) },
			{ ("Ti"), new ElementData(22, "Ti", "titanium", 0xBF, 0xC2, 0xC7, -1.0f, 136.0f, 160.0f, 47.867f, 2, atomicMassU_pubChemperiodicTable: 27.3f) },
			{ ("V"), new ElementData(23, "V", "vanadium", 0xA6, 0xA6, 0xAB, -1.0f, 134.0f, 153.0f, 50.9415f, 2, atomicMassU_pubChemperiodicTable: 24.0f) },
			{ ("Cr"), new ElementData(24, "Cr", "chromium", 0x8A, 0x99, 0xC7, -1.0f, 122.0f, 139.0f, 51.9961f, 1, atomicMassU_pubChemperiodicTable: 28.1f) },
			{ ("Mn"), new ElementData(25, "Mn", "manganese", 0x9C, 0x7A, 0xC7, -1.0f, 119.0f, 161.0f, 54.938046f, 2, atomicMassU_pubChemperiodicTable: 31.9f) },
			{ ("Fe"), new ElementData(26, "Fe", "iron", 0xE0, 0x66, 0x33, -1.0f, 116.0f, 152.0f, 55.845f, 2, atomicMassU_pubChemperiodicTable: 30.4f) },
			{ ("Co"), new ElementData(27, "Co", "cobalt", 0xF0, 0x90, 0xA0, -1.0f, 111.0f, 150.0f, 58.933193f, 2, atomicMassU_pubChemperiodicTable: 29.4f) },
			{ ("Ni"), new ElementData(28, "Ni", "nickel", 0x50, 0xD0, 0x50, 163.0f, 110.0f, 124.0f, 58.6934f, 2, atomicMassU_pubChemperiodicTable: 26.0f) },
			{ ("Cu"), new ElementData(29, "Cu", "copper", 0xC8, 0x80, 0x33, 140.0f, 112.0f, 132.0f, 63.546f, 1, atomicMassU_pubChemperiodicTable: 26.9f) },
			{ ("Zn"), new ElementData(30, "Zn", "zinc", 0x7D, 0x80, 0xB0, 139.0f, 118.0f, 122.0f, 65.38f, 2, atomicMassU_pubChemperiodicTable: 39.0f) },
			{ ("Ga"), new ElementData(31, "Ga", "gallium", 0xC2, 0x8F, 0x8F, 187.0f, 124.0f, 122.0f, 69.723f, 3, atomicMassU_pubChemperiodicTable: 37.8f) },
			{ ("Ge"), new ElementData(32, "Ge", "germanium", 0x66, 0x8F, 0x8F, 211.0f, 121.0f, 120.0f, 72.63f, 4, atomicMassU_pubChemperiodicTable: 41.6f) },
			{ ("As"), new ElementData(33, "As", "arsenic", 0xBD, 0x80, 0xE3, 185.0f, 121.0f, 119.0f, 74.9216f, 5, atomicMassU_pubChemperiodicTable: 36.4f) },
			{ ("Se"), new ElementData(34, "Se", "selenium", 0xFF, 0xA1, 0x00, 190.0f, 116.0f, 120.0f, 78.96f, 6, atomicMassU_pubChemperiodicTable: 30.3f) },
			{ ("Br"), new ElementData(35, "Br", "bromine", 0xA6, 0x29, 0x29, 185.0f, 114.0f, 120.0f, 79.904f, 7, atomicMassU_pubChemperiodicTable: 32.7f) },
			{ ("Kr"), new ElementData(36, "Kr", "krypton", 0x5C, 0xB8, 0xD1, 202.0f, 117.0f, 116.0f, 83.798f, 8) },
			{ ("Rb"), new ElementData(37, "Rb", "rubidium", 0x70, 0x2E, 0xB0, 303.0f, 210.0f, 220.0f, 85.4678f, 1, atomicMassU_pubChemperiodicTable: 42.0f) },
			{ ("Sr"), new ElementData(38, "Sr", "strontium", 0x00, 0xFF, 0x00, 249.0f, 185.0f, 195.0f, 87.62f, 2, atomicMassU_pubChemperiodicTable: 47.0f) },
			{ ("Y"), new ElementData(39, "Y", "yttrium", 0x94, 0xFF, 0xFF, -1.0f, 163.0f, 190.0f, 88.90585f, 2, atomicMassU_pubChemperiodicTable: 44.0f) },
			{ ("Zr"), new ElementData(40, "Zr", "zirconium", 0x94, 0xE0, 0xE0, -1.0f, 154.0f, 175.0f, 91.224f, 2, atomicMassU_pubChemperiodicTable: 27.0f) },
			{ ("Nb"), new ElementData(41, "Nb", "niobium", 0x73, 0xC2, 0xC9, -1.0f, 147.0f, 164.0f, 92.90638f, 1, atomicMassU_pubChemperiodicTable: 37.0f) },
			{ ("Mo"), new ElementData(42, "Mo", "molybdenum", 0x54, 0xB5, 0xB5, -1.0f, 138.0f, 154.0f, 95.96f, 1, atomicMassU_pubChemperiodicTable: 38.0f) },
			{ ("Tc"), new ElementData(43, "Tc", "technetium", 0x3B, 0x9E, 0x9E, -1.0f, 128.0f, 147.0f, 96.90636f, 1, atomicMassU_pubChemperiodicTable: 38.0f) },
			{ ("Ru"), new ElementData(44, "Ru", "ruthenium", 0x24, 0x8F, 0x8F, -1.0f, 125.0f, 146.0f, 101.07f, 1, atomicMassU_pubChemperiodicTable: 37.3f) },
			{ ("Rh"), new ElementData(45, "Rh", "rhodium", 0x0A, 0x7D, 0x8C, -1.0f, 125.0f, 142.0f, 102.9055f, 1, atomicMassU_pubChemperiodicTable: 31.2f) },
			{ ("Pd"), new ElementData(46, "Pd", "palladium", 0x00, 0x69, 0x85, 163.0f, 120.0f, 139.0f, 106.42f, 0, atomicMassU_pubChemperiodicTable: 35.0f) },
			{ ("Ag"), new ElementData(47, "Ag", "silver", 0xC0, 0xC0, 0xC0, 172.0f, 128.0f, 145.0f, 107.8682f, 1, atomicMassU_pubChemperiodicTable: 35.0f) },
			{ ("Cd"), new ElementData(48, "Cd", "cadmium", 0xFF, 0xD9, 0x8F, 158.0f, 136.0f, 144.0f, 112.411f, 2, atomicMassU_pubChemperiodicTable: 51.0f) },
			{ ("In"), new ElementData(49, "In", "indium", 0xA6, 0x75, 0x73, 193.0f, 142.0f, 142.0f, 114.818f, 3, atomicMassU_pubChemperiodicTable: 55.0f) },
			{ ("Sn"), new ElementData(50, "Sn", "tin", 0x66, 0x80, 0x80, 217.0f, 140.0f, 139.0f, 118.71f, 4, atomicMassU_pubChemperiodicTable: 52.8f) },
			{ ("Sb"), new ElementData(51, "Sb", "antimony", 0x9E, 0x63, 0xB5, 206.0f, 140.0f, 139.0f, 121.76f, 5, atomicMassU_pubChemperiodicTable: 48.0f) },
			{ ("Te"), new ElementData(52, "Te", "tellurium", 0xD4, 0x7A, 0x00, 206.0f, 136.0f, 138.0f, 127.6f, 6, atomicMassU_pubChemperiodicTable: 46.7f) },
			{ ("I"), new ElementData(53, "I", "iodine", 0x94, 0x00, 0x94, 198.0f, 133.0f, 139.0f, 126.90447f, 7, atomicMassU_pubChemperiodicTable: 46.2f) },
			{ ("Xe"), new ElementData(54, "Xe", "xenon", 0x42, 0x9E, 0xB0, 216.0f, 131.0f, 140.0f, 131.293f, 8, atomicMassU_pubChemperiodicTable: 45.0f) },
			{ ("Cs"), new ElementData(55, "Cs", "caesium", 0x57, 0x17, 0x8F, 343.0f, 232.0f, 244.0f, 132.90546f, 1, atomicMassU_pubChemperiodicTable: 46.0f) },
			{ ("Ba"), new ElementData(56, "Ba", "barium", 0x00, 0xC9, 0x00, 268.0f, 196.0f, 215.0f, 137.327f, 2, atomicMassU_pubChemperiodicTable: 66.0f) },
			{ ("La"), new ElementData(57, "La", "lanthanum", 0x70, 0xD4, 0xFF, -1.0f, 180.0f, 207.0f, 138.90547f, 2, atomicMassU_pubChemperiodicTable: 58.0f) },
			{ ("Ce"), new ElementData(58, "Ce", "cerium", 0xFF, 0xFF, 0xC7, -1.0f, 163.0f, 204.0f, 140.116f, 2, atomicMassU_pubChemperiodicTable: 54.0f) },
			{ ("Pr"), new ElementData(59, "Pr", "praseodymium", 0xD9, 0xFF, 0xC7, -1.0f, 176.0f, 203.0f, 140.90765f, 2, atomicMassU_pubChemperiodicTable: 57.0f) },
			{ ("Nd"), new ElementData(60, "Nd", "neodymium", 0xC7, 0xFF, 0xC7, -1.0f, 174.0f, 201.0f, 144.242f, 2, atomicMassU_pubChemperiodicTable: 50.0f) },
			{ ("Pm"), new ElementData(61, "Pm", "promethium", 0xA3, 0xFF, 0xC7, -1.0f, 173.0f, 199.0f, 144.91277f, 2) },
			{ ("Sm"), new ElementData(62, "Sm", "samarium", 0x8F, 0xFF, 0xC7, -1.0f, 172.0f, 198.0f, 150.36f, 2, atomicMassU_pubChemperiodicTable: 50.0f) },
			{ ("Eu"), new ElementData(63, "Eu", "europium", 0x61, 0xFF, 0xC7, -1.0f, 168.0f, 198.0f, 151.964f, 2, atomicMassU_pubChemperiodicTable: 53.0f) },
			{ ("Gd"), new ElementData(64, "Gd", "gadolinium", 0x45, 0xFF, 0xC7, -1.0f, 169.0f, 196.0f, 157.25f, 2, atomicMassU_pubChemperiodicTable: 56.0f) },
			{ ("Tb"), new ElementData(65, "Tb", "terbium", 0x30, 0xFF, 0xC7, -1.0f, 168.0f, 194.0f, 158.92535f, 2, atomicMassU_pubChemperiodicTable: 45.0f) },
			{ ("Dy"), new ElementData(66, "Dy", "dysprosium", 0x1F, 0xFF, 0xC7, -1.0f, 167.0f, 192.0f, 162.5f, 2, atomicMassU_pubChemperiodicTable: 50.0f) },
			{ ("Ho"), new ElementData(67, "Ho", "holmium", 0x00, 0xFF, 0x9C, -1.0f, 166.0f, 192.0f, 164.93031f, 2, atomicMassU_pubChemperiodicTable: 42.0f) },
			{ ("Er"), new ElementData(68, "Er", "erbium", 0x00, 0xE6, 0x75, -1.0f, 165.0f, 189.0f, 167.259f, 2, atomicMassU_pubChemperiodicTable: 54.0f) },
			{ ("Tm"), new ElementData(69, "Tm", "thulium", 0x00, 0xD4, 0x52, -1.0f, 164.0f, 190.0f, 168.9342f, 2, atomicMassU_pubChemperiodicTable: 49.0f) },
			{ ("Yb"), new ElementData(70, "Yb", "ytterbium", 0x00, 0xBF, 0x38, -1.0f, 170.0f, 187.0f, 173.054f, 2, atomicMassU_pubChemperiodicTable: 59.0f) },
			{ ("Lu"), new ElementData(71, "Lu", "lutetium", 0x00, 0xAB, 0x24, -1.0f, 162.0f, 187.0f, 174.9668f, 2, atomicMassU_pubChemperiodicTable: 35.0f) },
			{ ("Hf"), new ElementData(72, "Hf", "hafnium", 0x4D, 0xC2, 0xFF, -1.0f, 152.0f, 175.0f, 178.49f, 2, atomicMassU_pubChemperiodicTable: 40.0f) },
			{ ("Ta"), new ElementData(73, "Ta", "tantalum", 0x4D, 0xA6, 0xFF, -1.0f, 146.0f, 170.0f, 180.94788f, 2, atomicMassU_pubChemperiodicTable: 43.0f) },
			{ ("W"), new ElementData(74, "W", "tungsten", 0x21, 0x94, 0xD6, -1.0f, 137.0f, 162.0f, 183.84f, 2, atomicMassU_pubChemperiodicTable: 38.8f) },
			{ ("Re"), new ElementData(75, "Re", "rhenium", 0x26, 0x7D, 0xAB, -1.0f, 131.0f, 151.0f, 186.207f, 2, atomicMassU_pubChemperiodicTable: 42.7f) },
			{ ("Os"), new ElementData(76, "Os", "osmium", 0x26, 0x66, 0x96, -1.0f, 129.0f, 144.0f, 190.23f, 2, atomicMassU_pubChemperiodicTable: 41.9f) },
			{ ("Ir"), new ElementData(77, "Ir", "iridium", 0x17, 0x54, 0x87, -1.0f, 122.0f, 141.0f, 192.217f, 2, atomicMassU_pubChemperiodicTable: 34.3f) },
			{ ("Pt"), new ElementData(78, "Pt", "platinum", 0xD0, 0xD0, 0xE0, 175.0f, 123.0f, 136.0f, 195.084f, 1, atomicMassU_pubChemperiodicTable: 38.0f) },
			{ ("Au"), new ElementData(79, "Au", "gold", 0xFF, 0xD1, 0x23, 166.0f, 124.0f, 136.0f, 196.96657f, 1, atomicMassU_pubChemperiodicTable: 43.0f) },
			{ ("Hg"), new ElementData(80, "Hg", "mercury", 0xB8, 0xB8, 0xD0, 155.0f, 133.0f, 132.0f, 200.59f, 2, atomicMassU_pubChemperiodicTable: 38.0f) },
			{ ("Tl"), new ElementData(81, "Tl", "thallium", 0xA6, 0x54, 0x4D, 196.0f, 144.0f, 145.0f, 204.382f, 3, atomicMassU_pubChemperiodicTable: 54.0f) },
			{ ("Pb"), new ElementData(82, "Pb", "lead", 0x57, 0x59, 0x61, 202.0f, 144.0f, 146.0f, 207.2f, 4, atomicMassU_pubChemperiodicTable: 52.0f) },
			{ ("Bi"), new ElementData(83, "Bi", "bismuth", 0x9E, 0x4F, 0xB5, 207.0f, 151.0f, 148.0f, 208.9804f, 5, atomicMassU_pubChemperiodicTable: 60.0f) },
			{ ("Po"), new ElementData(84, "Po", "polonium", 0xAB, 0x5C, 0x00, 197.0f, 145.0f, 140.0f, 208.98244f, 6) },
			{ ("At"), new ElementData(85, "At", "astatine", 0x75, 0x4F, 0x45, 202.0f, 147.0f, 150.0f, 209.98715f, 7) },
			{ ("Rn"), new ElementData(86, "Rn", "radon", 0x42, 0x82, 0x96, 220.0f, 142.0f, 150.0f, 222.01758f, 8) },
			{ ("Fr"), new ElementData(87, "Fr", "francium", 0x42, 0x00, 0x66, 348.0f, 223.0f, 260.0f, 223.01973f, 1) },
			{ ("Ra"), new ElementData(88, "Ra", "radium", 0x00, 0x7D, 0x00, 283.0f, 201.0f, 221.0f, 226.0254f, 2) },
			{ ("Ac"), new ElementData(89, "Ac", "actinium", 0x70, 0xAB, 0xFA, -1.0f, 186.0f, 215.0f, 228.03102f, 2, atomicMassU_pubChemperiodicTable: 74.0f) },
			{ ("Th"), new ElementData(90, "Th", "thorium", 0x00, 0xBA, 0xFF, -1.0f, 175.0f, 206.0f, 232.038f, 2, atomicMassU_pubChemperiodicTable: 56.0f) },
			{ ("Pa"), new ElementData(91, "Pa", "protactinium", 0x00, 0xA1, 0xFF, -1.0f, 169.0f, 200.0f, 234.0433f, 2, atomicMassU_pubChemperiodicTable: 60.0f) },
			{ ("U"), new ElementData(92, "U", "uranium", 0x00, 0x8F, 0xFF, 186.0f, 170.0f, 196.0f, 238.0289f, 2, atomicMassU_pubChemperiodicTable: 58.0f) },
			{ ("Np"), new ElementData(93, "Np", "neptunium", 0x00, 0x80, 0xFF, -1.0f, 171.0f, 190.0f, -1.0f, 2, atomicMassU_pubChemperiodicTable: 45.0f) },
			{ ("Pu"), new ElementData(94, "Pu", "plutonium", 0x00, 0x6B, 0xFF, -1.0f, 172.0f, 187.0f, -1.0f, 2) },
			{ ("Am"), new ElementData(95, "Am", "americium", 0x54, 0x5C, 0xF2, -1.0f, 166.0f, 180.0f, -1.0f, 2, atomicMassU_pubChemperiodicTable: 17.0f) },
			{ ("Cm"), new ElementData(96, "Cm", "curium", 0x78, 0x5C, 0xE3, -1.0f, 166.0f, 169.0f, -1.0f, 2) },
			{ ("Bk"), new ElementData(97, "Bk", "berkelium", 0x8A, 0x4F, 0xE3, -1.0f, 168.0f, -1.0f, -1.0f, 2) },
			{ ("Cf"), new ElementData(98, "Cf", "californium", 0xA1, 0x36, 0xD4, -1.0f, 168.0f, -1.0f, -1.0f, 2) },
			{ ("Es"), new ElementData(99, "Es", "einsteinium", 0xB3, 0x1F, 0xD4, -1.0f, 165.0f, -1.0f, -1.0f, 2) },
			{ ("Fm"), new ElementData(100, "Fm", "fermium", 0xB3, 0x1F, 0xBA, -1.0f, 167.0f, -1.0f, -1.0f, 2) },
			{ ("Md"), new ElementData(101, "Md", "mendelevium", 0xB3, 0x0D, 0xA6, -1.0f, 173.0f, -1.0f, -1.0f, 2) },
			{ ("No"), new ElementData(102, "No", "nobelium", 0xBD, 0x0D, 0x87, -1.0f, 176.0f, -1.0f, -1.0f, 2) },
			{ ("Lr"), new ElementData(103, "Lr", "lawrencium", 0xC7, 0x00, 0x66, -1.0f, 161.0f, -1.0f, -1.0f, 3) },
			{ ("Rf"), new ElementData(104, "Rf", "rutherfordium", 0xCC, 0x00, 0x59, -1.0f, 157.0f, -1.0f, -1.0f, 2) },
			{ ("Db"), new ElementData(105, "Db", "dubnium", 0xD1, 0x00, 0x4F, -1.0f, 149.0f, -1.0f, -1.0f, 2) },
			{ ("Sg"), new ElementData(106, "Sg", "seaborgium", 0xD9, 0x00, 0x45, -1.0f, 143.0f, -1.0f, -1.0f, 2) },
			{ ("Bh"), new ElementData(107, "Bh", "bohrium", 0xE0, 0x00, 0x38, -1.0f, 141.0f, -1.0f, -1.0f, 2) },
			{ ("Hs"), new ElementData(108, "Hs", "hassium", 0xE6, 0x00, 0x2E, -1.0f, 134.0f, -1.0f, -1.0f, 2) },
			{ ("Mt"), new ElementData(109, "Mt", "meitnerium", 0xEB, 0x00, 0x26, -1.0f, 129.0f, -1.0f, -1.0f, 0) }
		};

		/// <summary>
		/// Maps a label to an element symbol for hydrogen only: "D" or "d" gives "H", and every
		/// other input, including null and "De", is returned unchanged. Case is not normalised, so
		/// "cl" stays "cl". That result still finds chlorine in ElementDictionary, because the keys
		/// ignore case, but an ordinal comparison against "Cl" would not match it.
		/// </summary>
		public static string GetChemicalSymbol(string symbol)
		{
			// The static string.Equals overload with OrdinalIgnoreCase accepts a null first
			// argument and returns false for it, so a null symbol falls through to the return
			// below instead of throwing. Only the exact one-letter forms match: " D" with a
			// leading space or "D1" with a suffix is not trimmed or split here, so it passes
			// through unchanged.
			if (string.Equals(symbol, "D", StringComparison.OrdinalIgnoreCase)) return "H";
			// Every other input is returned as the same string reference, with no lookup in
			// ElementDictionary. An unknown symbol such as "Xx" therefore comes back as is rather
			// than being rejected, and callers that need a known element must check the table
			// themselves.
			return symbol;
		}

		/// <summary>
		/// Trace: "H" stays "H" and gives true, and "D" and "d" become "H" and give true. "h" stays
		/// "h" and gives false, because == compares ordinally and case-sensitively after
		/// GetChemicalSymbol leaves it alone. Null gives false without throwing, and "Hg" and "He"
		/// give false because the whole string is compared.
		/// </summary>
		public static bool IsHydrogen(string symbol) { return GetChemicalSymbol(symbol) == "H"; }
	}
}
