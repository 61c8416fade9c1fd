/*
 * Turns a list of atoms and bonds into draw calls on an IPrimitiveRenderer: cell edges become
 * lines, atoms become spheres or crosses, bonds become two half cylinders or half lines, and
 * labels become overlay text. Every colour passes through the same chain. First a per-atom base
 * colour is chosen by RenderConfig.ColoringMode, then a darkening step applies when
 * StructureColoring is Passive. Radii come from element covalent radii scaled by RenderConfig
 * multipliers, and picking reuses those radii, or ball-and-stick radii in crossed-lines style.
 * StructureColoring, PassiveDarkeningFactor and CartDispTable are set from outside and read on
 * every draw; CartDispTable may stay null.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Responsible for drawing a crystal unit cell, its atoms, and its bonds.
    /// </summary>
    internal class CrystalRenderer
    {
        /// <summary>
        /// Fallback covalent radius, in the same units as the element table's radii, used when an
        /// element is missing from ElementProperties or has a non-positive radius.
        /// </summary>
        private const float CovalentRadDefault = 0.7f;

        private readonly IPrimitiveRenderer primitiveRenderer;
        private readonly AdvancedShapeRenderer shapeRenderer;

        private readonly RenderConfig renderConfig;
        private readonly ColorF colorModel;

        // Structure coloring
        public StructureColoring StructureColoring { get; set; }
        /// <summary>
        /// Fraction used to dim Passive structures: colours are passed to Darken with 1 minus this
        /// value, so a factor of 0.3 gives Darken(0.7).
        /// </summary>
        public float PassiveDarkeningFactor { get; set; }

        // Color coding
        private readonly ColorF colorUnknownElement = ColorF.Gray;

        // Cartesian displacements
        private readonly ColorF[] colorsCartDispScale = 
        {
            ColorF.Green,
            ColorF.Yellow,
            ColorF.Red
        };

        /// <summary>
        /// Gray is returned when no table is set, when an atom has no displacement entry, and when
        /// every displacement equals one common non-zero value.
        /// </summary>
        private readonly ColorF colorCartDispUnknown = ColorF.Gray;

        /// <summary>
        /// May be null; CartDisp colouring then falls back to gray and CartDisp labels to an empty
        /// string.
        /// </summary>
        public CartesianDisplacementTable CartDispTable { get; set; }

        public CrystalRenderer(IPrimitiveRenderer primitiveRenderer, RenderConfig renderConfig,
            ColorF colorModel)
        {
            this.primitiveRenderer = primitiveRenderer;
            this.renderConfig = renderConfig;
            this.colorModel = colorModel;

            // The shape renderer draws through the same primitive renderer, so crosses go to the
            // same target as spheres and lines.
            shapeRenderer = new AdvancedShapeRenderer(primitiveRenderer);
        }

        /// <summary>
        /// Draws a yellow sphere 5% larger than the atom's pick radius, so it surrounds the drawn
        /// sphere; in crossed-lines style the ball-and-stick radius is used because crosses have no
        /// radius. Example: a pick radius of 0.4 gives a highlight radius of 0.42.
        /// </summary>
        public void DrawSelectionHighlight(Atom atom)
        {
            // Draw slightly larger solid sphere
            float ballRad = GetPickRadius(atom.Symbol) * 1.05f;
            primitiveRenderer.DrawSphere(atom.CoordCart, ballRad, ColorF.Yellow);
        }

        /// <summary>
        /// Tests every atom's sphere against the ray and keeps the smallest returned distance. If
        /// no distance falls below float.MaxValue, it returns null and hitDistance stays
        /// float.MaxValue.
        /// </summary>
        public Atom PickAtom(Ray ray, List<Atom> atoms, out float hitDistance)
        {
            float minDist = float.MaxValue;
            Atom atom = null;

            for (int i = 0; i < atoms.Count; ++i)
            {
                float ballRad = GetPickRadius(atoms[i].Symbol);
                float dist = GeometryHelper.RaySphereIntersect(ray, atoms[i].CoordCart, ballRad);

                // Strict less-than keeps the earlier atom in list order when two distances tie.
                if (dist < minDist)
                {
                    minDist = dist;
                    atom = atoms[i];
                }
            }

            hitDistance = minDist;
            return atom;
        }

        /// <summary>
        /// Rows 1 to 3 of cellMatrix are read as lattice vectors a, b and c. The eight corners are
        /// the origin plus every sum of these vectors, and the twelve edges join corners that
        /// differ by exactly one vector.
        /// </summary>
        public void DrawCell(Matrix4x4 cellMatrix, Vector3 originCartesian, CellColorMode cellColorMode)
        {
            // Calculate positions of corners
            Vector3 va = new Vector3(cellMatrix.M11, cellMatrix.M12, cellMatrix.M13);
            Vector3 vb = new Vector3(cellMatrix.M21, cellMatrix.M22, cellMatrix.M23);
            Vector3 vc = new Vector3(cellMatrix.M31, cellMatrix.M32, cellMatrix.M33);

            var pO = originCartesian;
            var pA = originCartesian + va;
            var pB = originCartesian + vb;
            var pC = originCartesian + vc;
            var pAB = originCartesian + va + vb;
            var pAC = originCartesian + va + vc;
            var pBC = originCartesian + vb + vc;
            var pABC = originCartesian + va + vb + vc;

            // Define edges of unit cell
            var lOA = new Line(pO, pA);
            var lOB = new Line(pO, pB);
            var lOC = new Line(pO, pC);
            var lAAB = new Line(pA, pAB);
            var lBAB = new Line(pB, pAB);
            var lAAC = new Line(pA, pAC);
            var lCAC = new Line(pC, pAC);
            var lBBC = new Line(pB, pBC);
            var lCBC = new Line(pC, pBC);
            var lABCAB = new Line(pAB, pABC);
            var lACABC = new Line(pAC, pABC);
            var lBCABC = new Line(pBC, pABC);

            ColorF colorCellWhite = DarkenIfPassive(ColorF.White);

            // Only the three edges leaving the origin depend on the mode. Colored draws a, b and c
            // in red, green and blue as axis cues, and Blank draws them white like the other nine;
            // any other mode throws.
            switch (cellColorMode)
            {
                case CellColorMode.Colored:
                    primitiveRenderer.DrawLine(lOA, DarkenIfPassive(ColorF.Red));
                    primitiveRenderer.DrawLine(lOB, DarkenIfPassive(ColorF.Green));
                    primitiveRenderer.DrawLine(lOC, DarkenIfPassive(ColorF.Blue));
                    break;

                case CellColorMode.Blank:
                    primitiveRenderer.DrawLine(lOA, colorCellWhite);
                    primitiveRenderer.DrawLine(lOB, colorCellWhite);
                    primitiveRenderer.DrawLine(lOC, colorCellWhite);
                    break;

                default:
                    throw new NotSupportedException(nameof(CellColorMode));
            }

            // The nine remaining edges are always white, dimmed when the structure is Passive.
            primitiveRenderer.DrawLine(lAAB, colorCellWhite);
            primitiveRenderer.DrawLine(lBAB, colorCellWhite);
            primitiveRenderer.DrawLine(lAAC, colorCellWhite);
            primitiveRenderer.DrawLine(lCAC, colorCellWhite);
            primitiveRenderer.DrawLine(lBBC, colorCellWhite);
            primitiveRenderer.DrawLine(lCBC, colorCellWhite);
            primitiveRenderer.DrawLine(lABCAB, colorCellWhite);
            primitiveRenderer.DrawLine(lACABC, colorCellWhite);
            primitiveRenderer.DrawLine(lBCABC, colorCellWhite);
        }

        /// <summary>
        /// Labels only the origin and the tips of a, b and c. The positions are computed here and
        /// captured by the lambda handed to DrawOverlay, which emits the text.
        /// </summary>
        public void DrawCellLabels(Matrix4x4 cellMatrix, Vector3 originCartesian)
        {
            // Calculate positions of corners
            Vector3 va = new Vector3(cellMatrix.M11, cellMatrix.M12, cellMatrix.M13);
            Vector3 vb = new Vector3(cellMatrix.M21, cellMatrix.M22, cellMatrix.M23);
            Vector3 vc = new Vector3(cellMatrix.M31, cellMatrix.M32, cellMatrix.M33);

            var pO = originCartesian;
            var pA = originCartesian + va;
            var pB = originCartesian + vb;
            var pC = originCartesian + vc;

            primitiveRenderer.DrawOverlay(() =>
            {
                primitiveRenderer.ShowText(pO, "0", ColorF.White);
                primitiveRenderer.ShowText(pA, "a", ColorF.White);
                primitiveRenderer.ShowText(pB, "b", ColorF.White);
                primitiveRenderer.ShowText(pC, "c", ColorF.White);
            });
        }

        /// <summary>
        /// Dispatches on StructureColoring; the Passive darkening itself happens inside
        /// GetAtomColors, and any other value throws.
        /// </summary>
        public void DrawAtomsAndBonds(List<Atom> atoms, List<Bond> bonds)
        {
            switch (StructureColoring)
            {
                case StructureColoring.Active:
                    DrawAtomsAndBondsActive(atoms, bonds);
                    break;

                case StructureColoring.Passive:
                    DrawAtomsAndBondsPassive(atoms, bonds);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(StructureColoring), StructureColoring,
                        "Unknown StructureColoring value!");
            }
        }

        /// <summary>
        /// With NoLabel nothing is submitted, not even an empty overlay. Number labels use the
        /// index in the given list, so they change whenever the list is rebuilt or filtered.
        /// </summary>
        public void DrawLabels(List<Atom> atoms)
        {
            if (renderConfig.LabelMode == LabelMode.NoLabel)
            {
                return;
            }

            primitiveRenderer.DrawOverlay(() =>
            {
                for (int i = 0; i < atoms.Count; ++i)
                {
                    // Calculate atom label (string)
                    string label = GetAtomLabel(atoms[i], i);

                    primitiveRenderer.ShowText(atoms[i].CoordCart, label, ColorF.White);
                }
            });
        }

        private void DrawAtomsAndBondsActive(List<Atom> atoms, List<Bond> bonds)
        {
            ColorF[] atomColors = GetAtomColors(atoms);

            // Atoms are drawn before bonds, and both use the same colour array, which is indexed
            // like the atoms list.
            DrawAtoms(atoms, bonds, atomColors);
            DrawBonds(atoms, bonds, atomColors);
        }

        private void DrawAtomsAndBondsPassive(List<Atom> atoms, List<Bond> bonds)
        {
            ColorF[] atomColors = GetAtomColors(atoms);

            DrawAtoms(atoms, bonds, atomColors);
            DrawBonds(atoms, bonds, atomColors);
        }

        /// <summary>
        /// atomColors must hold one entry per atom, in the same order as the atoms list.
        /// </summary>
        private void DrawAtoms(List<Atom> atoms, List<Bond> bonds, ColorF[] atomColors)
        {
            for (int i = 0; i < atoms.Count; ++i)
            {
                // The "if" has been split for a greater code clarity.
                bool show = true;

                // In crossed-lines style any atom that belongs to at least one bond is skipped,
                // since its bond half-lines already mark it; only isolated atoms get a cross.
                // Exists scans all bonds for each atom, so the cost grows with atoms times bonds.
                if (renderConfig.MoleculeStyle == MoleculeStyle.CrossedLines
                    && bonds.Exists(b => b.Atom1 == atoms[i] || b.Atom2 == atoms[i]))
                {
                    show = false;
                }

                if (show)
                {
                    DrawAtom(atoms[i], atomColors[i], true);
                }
            }
        }

        private void DrawBonds(List<Atom> atoms, List<Bond> bonds, ColorF[] atomColors)
        {
            for (int i = 0; i < bonds.Count; ++i)
            {
                // Both bond atoms must be present in atoms by reference. Otherwise FindIndex
                // returns -1, and indexing atomColors with -1 throws.
                int index1 = atoms.FindIndex(a => a == bonds[i].Atom1);
                int index2 = atoms.FindIndex(a => a == bonds[i].Atom2);

                DrawBond(bonds[i].Atom1.CoordCart, bonds[i].Atom2.CoordCart,
                    atomColors[index1], atomColors[index2]);
            }
        }

        /// <summary>
        /// Crossed-lines atoms return before GetAtomRadius is called, because that method has no
        /// case for this style and would throw.
        /// </summary>
        private void DrawAtom(Atom atom, ColorF color, bool writeToZBuffer = true)
        {
            if (renderConfig.MoleculeStyle == MoleculeStyle.CrossedLines)
            {
                shapeRenderer.DrawCross(atom.CoordCart, color);
                return;
            }

            float atomRadius = GetAtomRadius(atom.Symbol);
            primitiveRenderer.DrawSphere(atom.CoordCart, atomRadius, color);
        }

        /// <summary>
        /// Capped sticks use the bond cylinder radius, so each atom sphere has exactly the
        /// thickness of the sticks meeting there. CrossedLines reaches the throwing default, so
        /// callers must handle that style first.
        /// </summary>
        private float GetAtomRadius(string elementSymbol)
        {
            switch (renderConfig.MoleculeStyle)
            {
                case MoleculeStyle.BallAndStick:
                    return GetAtomRadiusBallAndStick(elementSymbol);

                case MoleculeStyle.Spacefill:
                    return GetAtomRadiusSpacefill(elementSymbol);

                case MoleculeStyle.CappedSticks:
                    return renderConfig.BondCylinderRad;
                    
                default:
                    throw new ArgumentOutOfRangeException(nameof(renderConfig.MoleculeStyle),
                        renderConfig.MoleculeStyle, "Unknown MoleculeStyle value!");
            }
        }

        /// <summary>
        /// Keeps picking working in crossed-lines style by substituting the ball-and-stick radius
        /// for the sphere that is not drawn.
        /// </summary>
        private float GetPickRadius(string elementSymbol)
        {
            if (renderConfig.MoleculeStyle == MoleculeStyle.CrossedLines)
            {
                return GetAtomRadiusBallAndStick(elementSymbol);
            }

            return GetAtomRadius(elementSymbol);
        }

        private float GetAtomRadiusBallAndStick(string element)
        {
            // Example: a table radius of 0.76 with BallCovRadMult 0.5 gives 0.38; an unknown
            // symbol or a radius of 0 gives 0.7 × 0.5 = 0.35.
            if (ElementProperties.ElementDictionary.TryGetValue(element, out ElementData elementData) &&
                elementData.covalentRadiusRef1Ang > 0)
            {
                return elementData.covalentRadiusRef1Ang * renderConfig.BallCovRadMult;
            }

            return CovalentRadDefault * renderConfig.BallCovRadMult;
        }

        private float GetAtomRadiusSpacefill(string element)
        {
            // Uses the same lookup and fallback as the ball-and-stick radius but with the
            // space-fill multiplier, so the two styles differ only in scale.
            if (ElementProperties.ElementDictionary.TryGetValue(element, out ElementData elementData) &&
                elementData.covalentRadiusRef1Ang > 0)
            {
                return elementData.covalentRadiusRef1Ang * renderConfig.SpacefillCovRadMult;
            }

            return CovalentRadDefault * renderConfig.SpacefillCovRadMult;
        }

        /// <summary>
        /// Builds the base colours first and darkens them in a second pass, so every ColoringMode
        /// is dimmed the same way when the structure is Passive.
        /// </summary>
        private ColorF[] GetAtomColors(List<Atom> atoms)
        {
            var atomColors = new ColorF[atoms.Count];

            for (int i = 0; i < atoms.Count; ++i)
            {
                atomColors[i] = GetAtomColor(atoms[i]);
            }

            if (StructureColoring == StructureColoring.Passive)
            {
                for (int i = 0; i < atomColors.Length; ++i)
                {
                    atomColors[i] = atomColors[i].Darken(1 - PassiveDarkeningFactor);
                }
            }

            return atomColors;
        }

        private ColorF GetAtomColor(Atom atom)
        {
            switch (renderConfig.ColoringMode)
            {
                case ColoringMode.Element:
                    return GetElementColor(atom.Symbol);

                case ColoringMode.Model:
                    return colorModel;

                case ColoringMode.CartDisp:
                    return GetAtomColorCartDisp(atom);

                default:
                    throw new ArgumentOutOfRangeException(nameof(renderConfig.ColoringMode),
                        renderConfig.ColoringMode, "Unknown ColoringMode value!");
            }
        }

        private ColorF GetElementColor(string elementSymbol)
        {
            // The table's colour channels are copied into a new ColorF; symbols missing from the
            // table get gray.
            if (ElementProperties.ElementDictionary.TryGetValue(elementSymbol, out ElementData elementData))
            {
                return new ColorF(elementData.color.R, elementData.color.G, elementData.color.B);
            }

            return colorUnknownElement;
        }

        /// <summary>
        /// Maps the atom's displacement onto the green, yellow and red scale, from the table's
        /// minimum to its maximum.
        /// </summary>
        private ColorF GetAtomColorCartDisp(Atom atom)
        {
            // Translate cartesian displacement to a color value on the color scale
            if (CartDispTable == null || !CartDispTable.TryGetValue(atom, out float cartDisp))
            {
                return colorCartDispUnknown;
            }

            // Avoid division by 0
            float diff = CartDispTable.Max - CartDispTable.Min;

            // All distances are equal to one constant
            if (diff == 0)
            {
                // Return one end of the scale
                if (CartDispTable.Max != 0)
                {
                    // A common non-zero value has no range to place it on and is shown gray; only
                    // an all-zero table gets the first scale colour below.
                    return colorCartDispUnknown;
                }

                return colorsCartDispScale[0];
            }

            // Normalises the value to the table's range before interpolating. Example: Min 0.1,
            // Max 0.5 and a displacement of 0.3 give (0.3 − 0.1) / 0.4 = 0.5, the middle of the
            // scale.
            float diffRatio = (cartDisp - CartDispTable.Min) / diff;
            ColorF color = ColorF.InterpolateColors(colorsCartDispScale, diffRatio);

            return color;
        }

        /// <summary>
        /// index is the atom's position in the list passed to DrawLabels and is used only by Number
        /// mode.
        /// </summary>
        private string GetAtomLabel(Atom atom, int index)
        {
            switch (renderConfig.LabelMode)
            {
                case LabelMode.Label:
                    return atom.Label;

                case LabelMode.Symbol:
                    return atom.Symbol;

                case LabelMode.Name:
                    return GetElementName(atom.Symbol);

                case LabelMode.Number:
                    return index.ToString();

                case LabelMode.CartDisp:
                    return GetCartesianDisplacement(atom);

                case LabelMode.NoLabel:
                    return "";

                default:
                    throw new ArgumentOutOfRangeException(nameof(renderConfig.LabelMode), renderConfig.LabelMode,
                        "Unknown LabelMode value!");
            }
        }

        /// <summary>
        /// Returns the literal "unknown" for symbols that are absent from the element table.
        /// </summary>
        private string GetElementName(string symbol)
        {
            if (ElementProperties.ElementDictionary.TryGetValue(symbol, out ElementData elementData))
            {
                return elementData.elementName;
            }

            return "unknown";
        }

        /// <summary>
        /// A missing table or a missing entry yields an empty label. Otherwise the value is
        /// formatted with four decimals using the current culture, so 0.123456 becomes 0.1235.
        /// </summary>
        private string GetCartesianDisplacement(Atom atom)
        {
            if (CartDispTable == null || !CartDispTable.TryGetValue(atom, out float cartDisp))
            {
                return "";
            }

            // Return displacement value rounded to 4 decimal places
            return cartDisp.ToString("0.0000");
        }

        /// <summary>
        /// Used for cell edges, which do not go through GetAtomColors, so the cell dims by the same
        /// factor as the atoms.
        /// </summary>
        private ColorF DarkenIfPassive(ColorF color)
        {
            if (StructureColoring == StructureColoring.Passive)
            {
                return color.Darken(1 - PassiveDarkeningFactor);
            }

            return color;
        }

        /// <summary>
        /// Each bond is split at its midpoint, and each half takes the colour of the atom at its
        /// end. Space-fill style matches neither branch, so it draws no bonds.
        /// </summary>
        private void DrawBond(Vector3 position1, Vector3 position2, ColorF color1, ColorF color2)
        {
            Vector3 midPoint = (position1 + position2) / 2.0f;
            if (renderConfig.MoleculeStyle == MoleculeStyle.CappedSticks ||
                renderConfig.MoleculeStyle == MoleculeStyle.BallAndStick)
            {
                primitiveRenderer.DrawCylinder(position1, midPoint, renderConfig.BondCylinderRad, color1);
                primitiveRenderer.DrawCylinder(midPoint, position2, renderConfig.BondCylinderRad, color2);
            }
            else if (renderConfig.MoleculeStyle == MoleculeStyle.CrossedLines)
            {
                primitiveRenderer.DrawLine(position1, midPoint, color1);
                primitiveRenderer.DrawLine(midPoint, position2, color2);
            }
        }
    }
}
