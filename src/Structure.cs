/*
 * Holds one structure, with its cell parameters, space group, atoms, bonds and load metadata, and
 * derives Cartesian coordinates, bonds and expanded atom sets from it. Fractional coordinates are
 * converted through CoordinatesConverter using CellMatrix, which is either an explicitly assigned
 * matrix or one rebuilt from CellParameters on each read. Symmetry expansion runs a fixed
 * sequence: generate copies, optionally recenter fragments, remove periodic duplicates, then
 * optionally recenter again. Bonds are recomputed with BondsConfig after positions change.
 * LatticeSize describes how far an extension reaches along each axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace checkCIF_DFT
{
	/// <summary>
	/// Per-axis ranges stored in Vector2 and handed to AtomExtender. The factory names match a
	/// width of Y − X cells: (0, 1) gives 1 for Get1x1x1, and (-1, 2) gives 3 for Get3x3x3.
	/// </summary>
	public struct LatticeSize
	{
		public Vector2 sizeA;
		public Vector2 sizeB;
		public Vector2 sizeC;

		public static LatticeSize Get1x1x1()
		{
			return new LatticeSize
			{
				sizeA = new Vector2(0, 1),
				sizeB = new Vector2(0, 1),
				sizeC = new Vector2(0, 1)
			};
		}

		public static LatticeSize Get3x3x3()
		{
			return new LatticeSize
			{
				sizeA = new Vector2(-1, 2),
				sizeB = new Vector2(-1, 2),
				sizeC = new Vector2(-1, 2)
			};
		}

		/// <summary>
		/// Uses exact float comparisons, so it is true only when every axis holds exactly (0, 1),
		/// as Get1x1x1 produces.
		/// </summary>
		public bool IsBasic()
		{
			return sizeA.X == 0 && sizeA.Y == 1 &&
				   sizeB.X == 0 && sizeB.Y == 1 &&
				   sizeC.X == 0 && sizeC.Y == 1;
		}
	}

	class Structure
	{
		private Matrix4x4? _cellMatrix;

		public BondsConfig BondsConfig { get; set; }

		public string PathFile { get; set; }
		public string Name { get; set; }
		public Project AssociatedProject { get; set; }

		public CellParameters CellParameters { get; set; }
		public SpaceGroup SpaceGroup { get; set; }
		public List<Atom> Atoms { get; set; }
		public List<Bond> Bonds { get; set; }

		public float? TemperatureK { get; set; }
		public float? RFactor { get; set; }
		public float? PressureKpa { get; set; }
		/// <summary>
		/// Unless a matrix has been assigned, every read rebuilds it from CellParameters, so loops
		/// read it once into a local, as SetCartesianCoordinates does. Once a matrix is assigned,
		/// it stays in use: later changes to CellParameters no longer affect conversions.
		/// </summary>
		public Matrix4x4 CellMatrix
		{
			get
			{
				if (_cellMatrix.HasValue) return _cellMatrix.Value;
				return CoordinatesConverter.GetMatrix(CellParameters);
			}
			set { _cellMatrix = value; }
		}

		public ICoordConverter CoordinatesConverter { get; set; } = new CoordinatesConverter();

		public List<Diagnostic> LoadDiagnostics { get; set; } = new List<Diagnostic>();

		public Structure() { }

		/// <summary>
		/// Copies the cell parameters, the diagnostics list and each atom into new objects. Bonds
		/// and BondsConfig stay null until BondsConfig is assigned and UpdateDerivedData runs.
		/// </summary>
		public Structure(StructureD structureD)
		{
			CellParameters = new CellParameters(structureD.CellParameters);
			SpaceGroup = structureD.SpaceGroup;
			LoadDiagnostics = new List<Diagnostic>(structureD.LoadDiagnostics);
			Atoms = new List<Atom>();
			for (int i = 0; i < structureD.Atoms.Count; i++)
			{
				Atoms.Add(new Atom(structureD.Atoms[i]));
			}
		}

		public static List<List<Diagnostic>> CreateFromFile(string path, StructureValidationConfig validationConfig, BondsConfig bondsConfig, out List<Structure> structures)
		{
			return StructureFactory.CreateFromFile(path, validationConfig, bondsConfig, out structures);
		}

		/// <summary>
		/// Returns the index of the first block whose diagnostics contain no Error, or -1 for an
		/// empty list or when every block has one. With the lists from CreateFromFile, that index
		/// points at a non-null entry in the structures list.
		/// </summary>
		public static int FindFirstValidIndex(List<List<Diagnostic>> diagnosticsPerBlock)
		{
			for (int i = 0; i < diagnosticsPerBlock.Count; i++)
			{
				if (!diagnosticsPerBlock[i].Exists(d => d.Severity == DiagnosticSeverity.Error)) return i;
			}
			return -1;
		}

		/// <summary>
		/// Positions are refreshed from the current CellMatrix before bonds are rebuilt from the
		/// same atom list.
		/// </summary>
		public void UpdateDerivedData()
		{
			SetCartesianCoordinates();
			UpdateBonds();
		}

		public void SetCartesianCoordinates()
		{
			Matrix4x4 cellMatrix = CellMatrix;
			for (int i = 0; i < Atoms.Count; i++)
			{
				SetCartesianCoordinate(Atoms[i], cellMatrix);
			}
		}

		public void UpdateBonds()
		{
			Bonds = CalculateBonds(Atoms);
		}

		public List<Atom> GetAtomsExtended(LatticeSize latSize, bool includeOriginal = true)
		{
			return GetAtomsExtended(Atoms, latSize, includeOriginal);
		}

		public List<Atom> GetAtomsExtended(List<Atom> atoms, LatticeSize latSize, bool includeOriginal = true)
		{
			var atomExtender = new AtomExtender();
			List<Atom> extended = atomExtender.GenerateExtension(atoms, latSize, includeOriginal);
			Matrix4x4 cellMatrix = CellMatrix;
			for (int i = 0; i < extended.Count; i++)
			{
				SetCartesianCoordinate(extended[i], cellMatrix);
			}
			return extended;
		}

		public List<Atom> GetAtomsExtended(float cutOffAngstrom, bool includeOriginal = true)
		{
			return GetAtomsExtended(Atoms, cutOffAngstrom, includeOriginal);
		}

		public List<Atom> GetAtomsExtended(List<Atom> atoms, float cutOffAngstrom, bool includeOriginal = true)
		{
			AtomExtender atomExtender = new AtomExtender();
			Matrix4x4 cellMatrix = CellMatrix;
			return atomExtender.GenerateExtension(atoms, cutOffAngstrom, atom => SetCartesianCoordinate(atom, cellMatrix), includeOriginal);
		}

		/// <summary>
		/// CreateSymmetrizedAtoms builds copies from SpaceGroup.SymmetryOperations and sets their
		/// Cartesian coordinates through the callback. For SymmetryFragmentsInCell, fragments are
		/// recentered before deduplication, with Atoms.Count passed as the size of the input set.
		/// Periodic duplicates are then removed with a 0.01 tolerance, and only after that are
		/// atoms or molecules recentered.
		/// </summary>
		public List<Atom> GetAtomsSymmetrized(RecenterStyle recenterStyle = RecenterStyle.None)
		{
			AtomSymmetrizer atomSymmetrizer = new AtomSymmetrizer();
			Matrix4x4 cellMatrix = CellMatrix;
			var atomsSymmetrized = atomSymmetrizer.CreateSymmetrizedAtoms(Atoms, SpaceGroup.SymmetryOperations, atom => SetCartesianCoordinate(atom, cellMatrix), out _);

			if (recenterStyle == RecenterStyle.SymmetryFragmentsInCell)
			{
				var atomRecenterer = new AtomRecenterer();
				atomsSymmetrized = atomRecenterer.RecenterSymmetryFragmentsInCell(atomsSymmetrized, Atoms.Count, atom => SetCartesianCoordinate(atom, cellMatrix));
			}

			AtomDeduplicator atomDeduplicator = new AtomDeduplicator();
			atomDeduplicator.RemoveDuplicatesPeriodic(atomsSymmetrized, 0.01f, atom => SetCartesianCoordinate(atom, cellMatrix));

			// These two styles are complete at this point, and the others go on to RecenterAtoms.
			// Bonds are computed only for MoleculeCentersInCell, the one style whose recentering
			// receives them.
			if (recenterStyle == RecenterStyle.None || recenterStyle == RecenterStyle.SymmetryFragmentsInCell) return atomsSymmetrized;

			List<Bond> bonds = null;
			if (recenterStyle == RecenterStyle.MoleculeCentersInCell) bonds = CalculateBonds(atomsSymmetrized);

			return RecenterAtoms(atomsSymmetrized, bonds, recenterStyle);
		}

		/// <summary>
		/// For AtomsInCell and MoleculeCentersInCell, bonds are computed twice: once on the
		/// unrecentered atoms, which are passed to RecenterAtoms, and again on the recentered
		/// result, so the returned bonds match the returned positions.
		/// </summary>
		public void GetAtomsAndBondsSymmetrized(out List<Atom> atomsSymmetrized, out List<Bond> bondsSymmetrized, RecenterStyle recenterStyle)
		{
			if (recenterStyle == RecenterStyle.SymmetryFragmentsInCell)
			{
				atomsSymmetrized = GetAtomsSymmetrized(recenterStyle);
				bondsSymmetrized = CalculateBonds(atomsSymmetrized);
				return;
			}

			List<Atom> symmetrized = GetAtomsSymmetrized();
			List<Bond> unrecenteredBonds = CalculateBonds(symmetrized);

			if (recenterStyle == RecenterStyle.None)
			{
				atomsSymmetrized = symmetrized;
				bondsSymmetrized = unrecenteredBonds;
				return;
			}

			atomsSymmetrized = RecenterAtoms(symmetrized, unrecenteredBonds, recenterStyle);
			bondsSymmetrized = CalculateBonds(atomsSymmetrized);
		}

		private List<Atom> RecenterAtoms(List<Atom> atoms, List<Bond> bonds, RecenterStyle recenterStyle)
		{
			AtomRecenterer atomRecenterer = new AtomRecenterer();
			switch (recenterStyle)
			{
				case RecenterStyle.None: return atoms;
				case RecenterStyle.AtomsInCell: return atomRecenterer.RecenterAtomsInCell(atoms, SetCartesianCoordinate);
				case RecenterStyle.MoleculeCentersInCell: return atomRecenterer.RecenterMoleculesInCell(atoms, bonds, SetCartesianCoordinate);
				case RecenterStyle.SymmetryFragmentsInCell:
					throw new System.InvalidOperationException("Symmetry fragments are recentered before deduplication, in GetAtomsSymmetrized.");
				default:
					throw new ArgumentOutOfRangeException(nameof(recenterStyle), recenterStyle, "Unknown RecenterStyle value!");
			}
		}

		public void SetCartesianCoordinate(Atom atom)
		{
			Matrix4x4 cellMatrix = CellMatrix;
			SetCartesianCoordinate(atom, cellMatrix);
		}

		private void SetCartesianCoordinate(Atom atom, Matrix4x4 cellMatrix)
		{
			atom.CoordCart = CoordinatesConverter.ConvertFractToCartesian(atom.CoordFract, cellMatrix);
		}

		private List<Bond> CalculateBonds(List<Atom> atoms)
		{
			BondCalculator bondCalc = new BondCalculator();
			return bondCalc.GenerateBonds(atoms, BondsConfig);
		}
	}
}
