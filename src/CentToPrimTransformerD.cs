/*
 * Converts structures between a centered cell and its primitive cell. GetTransformData chooses the
 * fixed matrix for the space group's centering, or returns a not-applied transform.
 * ApplyToPrimitive transforms the structure, removes the duplicate atoms that the smaller cell
 * produces, and replaces the space group with one found from the reduced symmetry operations.
 * ApplyToCentered only applies the inverse matrix.
 */
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    // Performs cent to prim conversion and direction.
    internal class CentToPrimTransformerD
    {
        //centered to primitive conversion matrix.
        private static readonly Matrix4x4 AtoP = new Matrix4x4(
            0, 0.5f, 0.5f, 0,
            0, -0.5f, 0.5f, 0,
            1, 0, 0, 0,
            0, 0, 0, 1);

        private static readonly Matrix4x4 BtoP = new Matrix4x4(
            -0.5f, 0, -0.5f, 0,
            0.5f, 0, -0.5f, 0,
            0, -1, 0, 0,
            0, 0, 0, 1);

        private static readonly Matrix4x4 CtoP = new Matrix4x4(
            -0.5f, -0.5f, 0, 0,
            -0.5f, 0.5f, 0, 0,
            0, 0, -1, 0,
            0, 0, 0, 1);

        private static readonly Matrix4x4 ItoP = new Matrix4x4(
            -0.5f, 0.5f, 0.5f, 0,
            0.5f, -0.5f , 0.5f, 0,
            0.5f, 0.5f, -0.5f, 0,
            0, 0, 0, 1);

        private static readonly Matrix4x4 FtoP = new Matrix4x4(
            0, 0.5f, 0.5f, 0,
            0.5f, 0, 0.5f, 0,
            0.5f, 0.5f, 0, 0,
            0, 0, 0, 1);

        // rhombohedral centering translations to be applied: https://en.wikipedia.org/wiki/Hexagonal_crystal_family#Relation_between_Hexagonal_and_Rhombohedral_systems
        // Moving from hexagonal centered to rhombohedral primitive conversion matrix.
        private static readonly Matrix4x4 RtoP = new Matrix4x4(
            1.0 / 3, (-1.0 / 3), (-1.0 / 3), 0,
            (-2.0 / 3), (-1.0 / 3), (-1.0 / 3), 0,
            1.0 / 3, 2.0 / 3, (-1.0 / 3), 0,
            0, 0, 0, 1);


        // Get <from> space group <to> P conversion matrix.
        public CentToPrimTransform GetTransformData(SpaceGroup spaceGroup, bool convert)
        {
            Centering centering;
            // When convert is false, IsCentered is never called; the method returns at once, so
            // centering is never read unassigned.
            if (!convert || !spaceGroup.IsCentered(out centering))
            {
                return CentToPrimTransform.NotApplied();
            }

            Matrix4x4 transformMatrix = GetTransform(centering);
            return CentToPrimTransform.Create(centering, transformMatrix);
        }

        // Given structure is centered. Out is primitive.
        public StructureD ApplyToPrimitive(StructureD structureCentered, CentToPrimTransform transform)
        {
            if (!transform.Applied) 
            {
                // A clone is returned, so callers get a separate object from both branches.
                return structureCentered.Clone(); 
            }

            StructureTransformerD structureTransformer = new StructureTransformerD();
            StructureD structurePrimitiveWithDuplicates = structureTransformer.Apply(structureCentered, transform.Matrix);

            AtomDeduplicatorD atomDeduplicator = new AtomDeduplicatorD();
            // The transformed cell still holds atoms that now coincide modulo the lattice;
            // periodic deduplication at 0.0001 Å removes them in place from Atoms, using the
            // structure's own Cartesian conversion.
            atomDeduplicator.RemoveDuplicatesPeriodic(structurePrimitiveWithDuplicates.Atoms, 0.0001, structurePrimitiveWithDuplicates.SetCartesianCoordinate);

            SpaceGroup spaceGroupPrimitive = TransformSpaceGroupToPrimitive(structureCentered.SpaceGroup, transform.Centering);
            structurePrimitiveWithDuplicates.SpaceGroup = spaceGroupPrimitive;
            return structurePrimitiveWithDuplicates;
        }

        // Given structure is primitive. Out is centered.
        public StructureD ApplyToCentered(StructureD structurePrimitive, CentToPrimTransform transform)
        {
            if (!transform.Applied) 
            {
                return structurePrimitive.Clone(); 
            }

            StructureTransformerD structureTransformer = new StructureTransformerD();
            // No deduplication and no space group replacement happen in this direction.
            return structureTransformer.ApplyInverse(structurePrimitive, transform.Matrix);
        }

        public StructureD TransformToPrimitive(StructureD structureCentered)
        {
            // Passing true means the conversion is applied whenever the space group reports a
            // centering.
            CentToPrimTransform transform = GetTransformData(structureCentered.SpaceGroup, true);
            return ApplyToPrimitive(structureCentered, transform);
        }

        private SpaceGroup TransformSpaceGroupToPrimitive(SpaceGroup sgCentered, Centering centering)
        {
            List<SymmetryOperation> symmetrySGPrimitive = ReduceSymmetryToPrimitive(sgCentered.SymmetryOperations, centering);

            SpaceGroup spaceGroupPrim;
            // The returned matrix is the space group that SgDatabaseSearcher matches to the
            // reduced operation set.
            SgDatabaseSearcher.FindMatchBySymmetry(symmetrySGPrimitive, out spaceGroupPrim);
            return spaceGroupPrim;
        }

        //https://cci.lbl.gov/sginfo/se3.html
        //Euclidean rigid body motions (or proper rigid transformations)
        //composition of symmetry operations in proper rigid transformation representation
        private List<SymmetryOperation> ReduceSymmetryToPrimitive(List<SymmetryOperation> symmetryCent, Centering centering)
        {
            Matrix4x4 transformCtoPMatrix = GetTransform(centering);

            Matrix4x4 transformCtoPMatrixInvert = new Matrix4x4();
            Matrix4x4.Invert(transformCtoPMatrix, out transformCtoPMatrixInvert);

            // Transposition needed, as GetMatrix gives rotation matrices in transposed form. 
            // https://dictionary.iucr.org/Transpose_matrix
            // The unit matrix representation are both the same when transposed. 
            Matrix4x4 transformCtoPMatrixTransposed = Matrix4x4.Transpose(transformCtoPMatrix);
            Matrix4x4 transformCtoPMatrixInvertTransposed = Matrix4x4.Transpose(transformCtoPMatrixInvert);

            List<Matrix4x4> symmetryMatricesCentConform = SymmetryMatrixGeneratorD.GetSymmetryMatrices(symmetryCent);
            List<Matrix4x4> symmetryMatricesPrimConform = new List<Matrix4x4>();

            for (int i = 0; i < symmetryMatricesCentConform.Count; i++)
            {
                Matrix4x4 m_cc = symmetryMatricesCentConform[i];
                // The translation is taken out and zeroed so that the change-of-basis product acts
                // on the rotation part only; it is transformed on its own and put back afterwards.
                Vector3 t_cc = m_cc.Translation; 
                m_cc.Translation = Vector3.Zero;

                // The change of basis is built from the transposed matrices because these symmetry
                // matrices are in transposed form.
                Matrix4x4 m_cp = Matrix4x4.Multiply(Matrix4x4.Multiply(transformCtoPMatrixInvertTransposed, m_cc) , transformCtoPMatrixTransposed);

                //Sort of hack
                //Translation vector orientation is given on
                //https://cci.lbl.gov/sginfo/se3.html
                //x' = Mx + t
                Vector3 t_p_toZeroOne = Vector3.Transform(t_cc, transformCtoPMatrixInvert);
                // GetBasicCellShiftVector wraps each component into 0..1, so 1.5 becomes 0.5 and
                // -0.5 becomes 0.5. Operations that differ only by a centering translation can
                // then end up as the same matrix.
                Vector3 t_p_LowSymOrigin = Vector3.Add(t_p_toZeroOne, CrystalCellOperationsD.GetBasicCellShiftVector(t_p_toZeroOne));
                m_cp.Translation = t_p_LowSymOrigin;

                symmetryMatricesPrimConform.Add(m_cp);
            }

            //Duplicate matrices removal
            for (int i = 0; i < symmetryMatricesPrimConform.Count; i++)
            {
                for (int j = i + 1; j < symmetryMatricesPrimConform.Count; j++)
                {
                    // == compares every element exactly. After RemoveAt, j-- rechecks the slot the
                    // next matrix moved into, so no matrix is skipped.
                    if (symmetryMatricesPrimConform[j] == symmetryMatricesPrimConform[i])
                    {
                        symmetryMatricesPrimConform.RemoveAt(j);
                        j--;
                    }
                }
            }

            List<SymmetryOperation> symmetryOperationsPrimConform = SymmetryOperationSerializerD.CreateSymmetryOperations(symmetryMatricesPrimConform);
            return symmetryOperationsPrimConform;
        }

        public Matrix4x4 GetTransform(Centering centering)
        {
            // Any centering not listed here falls through to a default-constructed matrix.
            switch (centering)
            {
                case Centering.A: return AtoP;
                case Centering.B: return BtoP;
                case Centering.C: return CtoP;
                case Centering.I: return ItoP;
                case Centering.F: return FtoP;
                case Centering.R: return RtoP;
                default:
                    return new Matrix4x4();
            }
        }
    }
}
