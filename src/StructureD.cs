using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.Linq;

namespace checkCIF_DFT {
    /// <summary>
    /// Holds a cell, its space group and atoms in fractional coordinates. Each atom's Cartesian
    /// coordinates are derived from CellMatrix.
    /// </summary>
    class StructureD : ICloneable<StructureD> {
        public CellParametersD CellParameters { set; get; }
        public SpaceGroup SpaceGroup { set; get; } // Useful finding symmetry operations - know what you can and cannot manipulate
        public List<AtomD> Atoms { get; set; } // In fractional coordinates - should ONLY be modified in load method for structure object

        private Matrix4x4? _cellMatrix; // In Angstroms - unlikely to be modified so we cache it in this structure - can be calculated if needed

        /// <summary>
        /// Only the setter fills the cache. Without it, every read rebuilds the matrix from
        /// CellParameters.
        /// </summary>
        public Matrix4x4 CellMatrix {
            get {
                if (_cellMatrix.HasValue) {
                    return _cellMatrix.Value; // Value is already cached and returned with subsequent calls
                } else {
                    return CoordinatesConverter.GetMatrix(CellParameters); // Value is calculated from the cell parameters
                }
            }
            set { _cellMatrix = value; }
        }

        public ICoordConverterD CoordinatesConverter { set; get; } = new CoordinatesConverterD();

        public List<Diagnostic> LoadDiagnostics { set; get; } = new List<Diagnostic>();

        private StructureD() { } //Creating 'empty' structure

        /// <summary>
        /// CellMatrix must be set before SetCartesianCoordinates, which reads it. Cell parameters
        /// are derived from the same matrix so both describe one cell.
        /// </summary>
        public StructureD(List<AtomD> atoms, Matrix4x4 cellMatrix) {
            Atoms = atoms;
            CellMatrix = cellMatrix;
            CellParameters = new CellParametersD(cellMatrix);
            SetCartesianCoordinates();
        }

        /// <summary>
        /// No cell matrix is stored here, so CellMatrix is recomputed from the copied parameters on
        /// each read.
        /// </summary>
        public StructureD(Structure structure) {
            CellParameters = new CellParametersD(structure.CellParameters);
            SpaceGroup = structure.SpaceGroup;
            LoadDiagnostics = new List<Diagnostic>(structure.LoadDiagnostics);

            Atoms = new List<AtomD>();
            // Clone atoms
            for(int i = 0; i < structure.Atoms.Count; i++) {
                Atoms.Add(new AtomD(structure.Atoms[i]));
            }

            SetCartesianCoordinates();
        }

        /// <summary>
        /// Only the atoms and the diagnostics list get new instances. The other members are
        /// assigned as they are.
        /// </summary>
        public StructureD Clone() {
            var atoms = new List<AtomD>(Atoms.Count);

            for(int i = 0; i < Atoms.Count; i++) {
                atoms.Add(Atoms[i].Clone());
            }

            return new StructureD() {
                CellParameters = CellParameters,
                SpaceGroup = SpaceGroup,
                Atoms = atoms,
                LoadDiagnostics = new List<Diagnostic>(this.LoadDiagnostics),
                _cellMatrix = _cellMatrix,
                CoordinatesConverter = CoordinatesConverter
            };

        }

        public void SymmetrizeAtoms() {
            SymmetrizeAtoms(out List<int> _);
        }

        /// <summary>
        /// Each map entry is the symmetry operation index of the symmetrized atom that a kept atom
        /// came from.
        /// </summary>
        public void SymmetrizeAtoms(out List<int> symmetryToOriginalMap) {
            var symmetrizedAtoms = GetAtomsSymmetrized(out symmetryToOriginalMap);
            this.Atoms = symmetrizedAtoms;
        }

        public StructureD TransformToPrimitive() {
            var transformer = new CentToPrimTransformerD();
            return transformer.TransformToPrimitive(this);
        }

        public void SetCartesianCoordinate(AtomD atom) {
            atom.CoordCart = CoordinatesConverter.ConvertFractToCartesian(atom.CoordFract, CellMatrix);
        }

        #region Private Methods
        List<AtomD> GetAtomsSymmetrized(out List<int> symmetryToOriginalMap) {
            var atomSymmetrizer = new AtomSymmetrizerD();
            var cellMatrix = this.CellMatrix;

            Action<AtomD> setCartesianCoordinate = (atom) => { SetCartesianCoordinate(atom); };
            
            var symmetrizedAtoms = atomSymmetrizer.CreateSymmetrizedAtoms(Atoms, this.SpaceGroup.SymmetryOperations, setCartesianCoordinate, out List<int> symmetrizedAtomsSymOpIndex, true);

            var atomDeduplicator = new AtomDeduplicatorD();

            // Duplicates within the 0.01 periodic tolerance are removed from symmetrizedAtoms
            // itself, which is returned below. deduplicatedAtomsMap gives each kept atom's index
            // before removal.
            atomDeduplicator.RemoveDuplicatesPeriodic(symmetrizedAtoms, 0.01, setCartesianCoordinate, out List<int> deduplicatedAtomsMap);

            // Example: if kept atom 0 was symmetrized atom 5, and atom 5 came from operation 2,
            // entry 0 is 2.
            symmetryToOriginalMap = new List<int>(deduplicatedAtomsMap.Count);

            for(int i = 0; i < deduplicatedAtomsMap.Count; i++) {
                // i = index of atom after symmetry and deduplicaiton
                // deduplicatedAtoms = map from i to index of symmetrized atom
                // symmetrizedAtomsSymOpIndex = map from index of symmetrized atom to index of symmetry operation

                symmetryToOriginalMap.Add(symmetrizedAtomsSymOpIndex[deduplicatedAtomsMap[i]]);
            }

            return symmetrizedAtoms;
        }

        /// <summary>
        /// Needs CellMatrix or CellParameters to be set first.
        /// </summary>
        void SetCartesianCoordinates() {
            for(int i = 0; i < Atoms.Count; i++) {
                SetCartesianCoordinate(Atoms[i]);
            }
        }
        #endregion
    }
}
