/*
 * Value types and interfaces for the 3D view: segments, arcs and colors, plus highlight interfaces
 * that each expose their atoms through IHighlight and add a label text, its position and the lines
 * or arc that mark the measurement.
 */
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// A segment from A to B; being a struct, it is copied on assignment, so changing a copy leaves
    /// the original as it was.
    /// </summary>
    internal struct Line
    {
        public Vector3 A;
        public Vector3 B;

        public Line(Vector3 a, Vector3 b)
        {
            A = a;
            B = b;
        }
    }

    /// <summary>
    /// Arc around center from startPoint to endPoint.
    /// </summary>
    internal struct PartialCircle
    {
        public Vector3 startPoint;
        public Vector3 endPoint;
        public Vector3 center;

        public PartialCircle(Vector3 startPoint, Vector3 endPoint, Vector3 center)
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.center = center;
        }
    }

    public struct ElementColor
    {
        public float R { get; set; }
        public float G { get; set; }
        public float B { get; set; }
    }

    internal interface IHighlight
    {
        IReadOnlyList<MeasurementAtom> HighlightAtoms { get; }
    }

    internal interface IBondHighlight : IHighlight
    {
        string Text { get; }
        Vector3 TextPosition { get; }
        Line Line { get; }
    }

    /// <summary>
    /// Has the same members as IBondHighlight, yet as a separate interface neither type can stand
    /// in for the other.
    /// </summary>
    internal interface IInteratomicHighlight : IHighlight
    {
        string Text { get; }
        Vector3 TextPosition { get; }
        Line Line { get; }
    }

    internal interface IAngleHighlight : IHighlight
    {
        string Text { get; }
        Vector3 TextPosition { get; }
        PartialCircle PartialCircle { get; }
        List<Line> Lines { get; }
    }

    internal interface ITorsionHighlight : IHighlight
    {
        string Text { get; }
        Vector3 TextPosition { get; }
        List<Line> Lines { get; }
    }
}
