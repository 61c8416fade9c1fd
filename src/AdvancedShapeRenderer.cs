using System;
using System.Numerics;

namespace checkCIF_DFT
{
    class AdvancedShapeRenderer
    {
        private const int PartialCircleNumSegments = 40;
        private const int FullCircleNumSegments = 100;
        private const float lineHalfLength = 0.3f;
        private readonly IPrimitiveRenderer primitiveRenderer;

        public AdvancedShapeRenderer(IPrimitiveRenderer primitiveRenderer)
        {
            this.primitiveRenderer = primitiveRenderer;
        }

        public void DrawPartialCircleDashed(PartialCircle partialCircle, ColorF color)
        {
            Vector3[] points = CalculatePartialCirclePoints(partialCircle, PartialCircleNumSegments);
            primitiveRenderer.DrawLineStripDashed(points, color);
        }

        public void DrawFullCircleDashed(Vector3 center, float radius, ColorF color)
        {
            Vector3[] points = GetFullCirclePoints(center, radius, FullCircleNumSegments);
            primitiveRenderer.DrawLineLoopDashed(points, color);
        }

        /// <summary>
        /// Each arm spans 2 × lineHalfLength = 0.6 along a world axis, in the same units as
        /// position.
        /// </summary>
        public void DrawCross(Vector3 position, ColorF color)
        {
            // We draw a simple cross from three lines in local axis direction
            Vector3 p1 = new Vector3(position.X + lineHalfLength, position.Y, position.Z);
            Vector3 p2 = new Vector3(position.X - lineHalfLength, position.Y, position.Z);
            Vector3 p3 = new Vector3(position.X, position.Y + lineHalfLength, position.Z);
            Vector3 p4 = new Vector3(position.X, position.Y - lineHalfLength, position.Z);
            Vector3 p5 = new Vector3(position.X, position.Y, position.Z + lineHalfLength);
            Vector3 p6 = new Vector3(position.X, position.Y, position.Z - lineHalfLength);

            primitiveRenderer.DrawLine(p1, p2, color);
            primitiveRenderer.DrawLine(p3, p4, color);
            primitiveRenderer.DrawLine(p5, p6, color);
        }

        /// <summary>
        /// Builds numSegments + 1 points, so the strip includes both end points. Points are spaced
        /// evenly along the chord and pushed out to radius r, which gives the shorter arc, evenly
        /// spaced along the chord rather than in angle. The radius is taken from startPoint, so
        /// endPoint is expected at the same distance from center, as AngleMeasurement arranges.
        /// When the arms point in opposite directions, a semicircle is drawn, evenly spaced in angle.
        /// </summary>
        private Vector3[] CalculatePartialCirclePoints(PartialCircle circle, int numSegments)
        {
            Vector3[] points = new Vector3[numSegments + 1];

            Vector3 startPoint = circle.startPoint;
            Vector3 endPoint = circle.endPoint;
            Vector3 center = circle.center;
            float r = Vector3.Distance(startPoint, center);
            Vector3 armStart = startPoint - center;
            Vector3 chordMid = (startPoint + endPoint) * 0.5f - center;
            bool opposite = chordMid.LengthSquared() < r * r * 1e-6f;
            Vector3 side = opposite ? GeometryHelper.PerpendicularOfLength(armStart, r) : Vector3.Zero;

            for (int i = 0; i <= numSegments; i++)
            {
                float t = (float)i / numSegments;

                if (opposite)
                {
                    double angle = Math.PI * t;
                    points[i] = center + armStart * (float)Math.Cos(angle) + side * (float)Math.Sin(angle);
                    continue;
                }

                // Linear interpolation between two arm points
                Vector3 interpolatedPoint = startPoint + (endPoint - startPoint) * t;
                float dist = Vector3.Distance(center, interpolatedPoint);
                float factor = r / dist;

                // Normalize "pulling"
                Vector3 normPoint = center + (interpolatedPoint - center) * factor;

                float x = normPoint.X;
                float y = normPoint.Y;
                float z = normPoint.Z;
                points[i] = new Vector3(x, y, z);
            }

            return points;
        }

        /// <summary>
        /// The circle lies in the plane z = center.Z. Only numSegments points are made because the
        /// line loop closes back to the first; 100 segments step by 3.6 degrees.
        /// </summary>
        private Vector3[] GetFullCirclePoints(Vector3 center, float radius, int numSegments)
        {
            Vector3[] points = new Vector3[numSegments];

            for (int i = 0; i < numSegments; i++)
            {
                float angleRadians = 2 * (float)Math.PI * i / numSegments;
                float x = center.X + radius * (float)Math.Cos(angleRadians);
                float y = center.Y + radius * (float)Math.Sin(angleRadians);
                float z = center.Z; // Z = const (2D-Kreis)
                points[i] = new Vector3(x, y, z);
            }

            return points;
        }

    }
}
