/*
 * Computes a displacement for each atom between an original and an optimized structure, plus the
 * RMS and the maximum, each with and without hydrogens. Calculate first reorders the optimized
 * atoms through pairingIndices so that position i matches original atom i. Both sets of fractional
 * coordinates are then converted to Cartesian in each cell, and the distance in the original cell
 * is averaged with the distance in the optimized cell. Results are stored in properties, and
 * nothing is set when pairing failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace checkCIF_DFT
{
	class CartesianDisplacementCalculator
	{
		/// <summary>
		/// One entry per atom of structure1, in structure1's atom order.
		/// </summary>
		public List<CartesianDisplacement> CartesianDisplacements { get; private set; }
		/// <summary>
		/// NaN when there are no atoms.
		/// </summary>
		public float Rmscd { get; private set; }       // Root mean square Cartesian displacement ("Traditional DFT vs. Fixed Cell Optimized Structures â€“ Estimating the Limits of Acceptable Differences", J. Appl. Cryst. 2018)
		public float RmscdNoH { get; private set; }
		public CartesianDisplacement MaxCd { get; private set; }
		/// <summary>
		/// Null when the structure has no non-hydrogen atoms.
		/// </summary>
		public CartesianDisplacement MaxCdNoH { get; private set; }

		/// <summary>
		/// Calculates the cartesian displacements for atoms of two structures.
		/// </summary>
		/// <param name="structure1">Structure of original diffraction data.</param>
		/// <param name="structure2">Structure of QUMs optimized structure.</param>
		/// <param name="pairingIndices">
		/// The index of the pairs in the second structure corresponding to the first structure. Pairing is based on translation vectors applied to match the structures as much as possible.
		/// </param>
		public void Calculate(Structure structure1, Structure structure2, int[] pairingIndices, DiagnosticCollector collector)
		{
			// Only a warning is recorded and no result property is assigned, so on a fresh
			// instance the list and both maxima stay null and both RMSCDs stay 0.
			if (pairingIndices == null)
			{
				collector.Add(new Diagnostic(
					code: "DISPLACEMENT.NOT_CALCULATED_PAIRING_FAILED",
					message: "Cartesian displacements not calculated: atom pairing failed.",
					severity: DiagnosticSeverity.Warning,
					category: DiagnosticCategory.CartesianDisplacement));
				return;
			}

			var atoms2Paired = new List<Atom>();

			// pairingIndices needs at least one valid structure2 index per structure1 atom. For
			// example, {2, 0, 1} yields optimized atoms 2, 0, 1 in that order.
			for (int i = 0; i < structure1.Atoms.Count; i++)
				atoms2Paired.Add(structure2.Atoms[pairingIndices[i]]);

			var cartDispValues = CalculateCartesianDisplacementValues(structure1, structure2, atoms2Paired);
			CartesianDisplacements = CreateCartesianDisplacementTable(cartDispValues, structure1.Atoms, atoms2Paired);
			Rmscd = CalculateRmscd(CartesianDisplacements);
			RmscdNoH = CalculateRmscdWithoutHydrogen(CartesianDisplacements);
			MaxCd = GetMaxCd(CartesianDisplacements);
			MaxCdNoH = GetMaxCdNoH(CartesianDisplacements);
		}

		private float[] CalculateCartesianDisplacementValues(Structure structure1, Structure structure2, List<Atom> atoms2Paired)
		{
			var atoms1 = structure1.Atoms;
			var converter = new CoordinatesConverter();
			var transformationMatrix1 = converter.GetMatrix(structure1.CellParameters);
			var transformationMatrix2 = converter.GetMatrix(structure2.CellParameters);

			var cartesianCoords1 = CalculateCartesianCoordinates(atoms1, transformationMatrix1, converter);
			var cartesianCoords2 = CalculateCartesianCoordinates(atoms2Paired, transformationMatrix2, converter);
			// Each set of fractional coordinates is placed in both lattices, so each distance
			// compares two positions within the same cell.
			var cartesianCoords2UsingLattice1 = CalculateCartesianCoordinates(atoms2Paired, transformationMatrix1, converter);
			var cartesianCoords1UsingLattice2 = CalculateCartesianCoordinates(atoms1, transformationMatrix2, converter);

			var distancesOldLattice = CalculateDistances(cartesianCoords1, cartesianCoords2UsingLattice1);
			var distancesNewLattice = CalculateDistances(cartesianCoords1UsingLattice2, cartesianCoords2);

			return CalculateCartesianDisplacementValues(distancesOldLattice, distancesNewLattice);
		}

		private Vector3[] ExtractFractionalCoordinates(List<Atom> atoms)
		{
			var fractionalCoordinates = new Vector3[atoms.Count];

			for (int i = 0; i < fractionalCoordinates.Length; i++)
				fractionalCoordinates[i] = atoms[i].CoordFract;

			return fractionalCoordinates;
		}

		private Vector3[] CalculateCartesianCoordinates(List<Atom> atoms, Matrix4x4 cellMatrix, CoordinatesConverter converter)
		{
			var fractCoords = ExtractFractionalCoordinates(atoms);
			var cartCoords = new Vector3[fractCoords.Length];

			for (int i = 0; i < fractCoords.Length; i++)
				cartCoords[i] = converter.ConvertFractToCartesian(fractCoords[i], cellMatrix);

			return cartCoords;
		}

		private float[] CalculateDistances(Vector3[] cartCoords1, Vector3[] cartCoords2)
		{
			var distances = new float[cartCoords1.GetLength(0)];

			for (int i = 0; i < cartCoords1.GetLength(0); i++)
				distances[i] = Vector3.Distance(cartCoords1[i], cartCoords2[i]);

			return distances;
		}

		private float[] CalculateCartesianDisplacementValues(float[] distancesOldLattice, float[] distancesNewLattice)
		{
			var cdValues = new float[distancesOldLattice.Length];

			// Averages the two lattice distances; 0.10 Å in the original cell and 0.14 Å in the
			// optimized cell give 0.12 Å.
			for (int i = 0; i < cdValues.Length; i++)
				cdValues[i] = (distancesOldLattice[i] + distancesNewLattice[i]) / 2;

			return cdValues;
		}

		private List<CartesianDisplacement> CreateCartesianDisplacementTable(float[] cartDispValues, List<Atom> atoms1, List<Atom> atoms2)
		{
			var cartDispTable = new List<CartesianDisplacement>();
			
			for (int i = 0; i < cartDispValues.Length; i++)
			{
				var cd = new CartesianDisplacement
				{
					Atom1 = atoms1[i],
					Atom2 = atoms2[i],
					Value = cartDispValues[i]
				};

				cartDispTable.Add(cd);
			}

			return cartDispTable;
		}

		/// <summary>
		/// Computed as the square root of the mean squared value; displacements 0.1, 0.2 and 0.2
		/// give sqrt(0.09 / 3) ≈ 0.1732.
		/// </summary>
		private float CalculateRmscd(List<CartesianDisplacement> cartDispTable)
		{
			if (cartDispTable.Count == 0)
				return float.NaN;

			float rmscd = 0;

			for (int i = 0; i < cartDispTable.Count; i++)
				rmscd += cartDispTable[i].Value * cartDispTable[i].Value;

			rmscd = (float)Math.Sqrt(rmscd / cartDispTable.Count);
			return rmscd;
		}

		private float CalculateRmscdWithoutHydrogen(List<CartesianDisplacement> cartDisTable)
		{
			// Hydrogens are recognised by the original structure's atom symbol.
			var cartDispTableNoH = cartDisTable.FindAll(cd => !ElementProperties.IsHydrogen(cd.Atom1.Symbol));
			return CalculateRmscd(cartDispTableNoH);
		}

		private CartesianDisplacement GetMaxCd(List<CartesianDisplacement> cartDisTable)
		{
			if (cartDisTable == null || cartDisTable.Count == 0)
				return null;

			// The strict comparison keeps the first of several equal maxima.
			var maxCD = cartDisTable.Aggregate((max, cd) => cd.Value > max.Value ? cd : max);
			return maxCD;
		}

		private CartesianDisplacement GetMaxCdNoH(List<CartesianDisplacement> cartDisTable)
		{
			var cartDisTableNoH = cartDisTable.FindAll(cd => !ElementProperties.IsHydrogen(cd.Atom1.Symbol));
			return GetMaxCd(cartDisTableNoH);
		}
	}
}
