using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Methods to calculate distances, angles, centers, and so on.
    /// </summary>
    static class GeometryHelper
    {
        /// <summary>
        /// Returns the center of the bounding box of the given atoms.
        /// </summary>
        /// <param name="atoms"></param>
        /// <returns></returns>
        public static Vector3 GetCenterCart(List<Atom> atoms)
        {
            // Empty input gives the zero vector. This is the bounding-box midpoint, not the mean:
            // atoms at x = 0, 1 and 10 give 5, while the mean would be about 3.67.
            if (atoms.Count == 0)
                return new Vector3();

            Vector3 min = atoms[0].CoordCart;
            Vector3 max = atoms[0].CoordCart;
            for (int i = 0; i < atoms.Count; i++)
            {
                min = Vector3.Min(min, atoms[i].CoordCart);
                max = Vector3.Max(max, atoms[i].CoordCart);
            }

            return (min + max) / 2f;
        }

        /// <summary>
        /// Returns the center of the bounding box of the given atoms.
        /// </summary>
        /// <param name="atoms"></param>
        /// <returns></returns>
        public static Vector3 GetCenterFract(List<Atom> atoms)
        {
            // Same as GetCenterCart but in fractional coordinates; empty input also gives the zero
            // vector.
            if (atoms.Count == 0)
                return new Vector3();

            Vector3 min = atoms[0].CoordFract;
            Vector3 max = atoms[0].CoordFract;
            for (int i = 0; i < atoms.Count; i++)
            {
                min = Vector3.Min(min, atoms[i].CoordFract);
                max = Vector3.Max(max, atoms[i].CoordFract);
            }
            return (min + max) / 2f;
        }

        /// <summary>
        /// Calculates the angle of the two vectors spun by the three points in degrees.
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="point3"></param>
        /// <returns></returns>
        public static float GetAngle(Vector3 point1, Vector3 point2, Vector3 point3)
        {
            // point2 is the vertex. Example: (1,0,0), (0,0,0), (0,1,0) gives 90.
            Vector3 vectorLeft = point1 - point2;
            Vector3 vectorRight = point3 - point2;
            return GetVectorAngleDeg(vectorLeft, vectorRight);
        }

        /// <summary>
        /// Calculates the angle of the two vectors in degrees.
        /// </summary>
        /// <param name="vector1"></param>
        /// <param name="vector2"></param>
        /// <returns></returns>
        public static float GetVectorAngleDeg(Vector3 vector1, Vector3 vector2)
        {
            float cosTheta = Vector3.Dot(vector1, vector2) / (vector1.Length() * vector2.Length());
            float theta;
            // Rounding can push cosTheta slightly outside [-1, 1], where Acos would return NaN.
            // Those cases are pinned to 0 or 180 degrees.
            if (cosTheta > 1.0)
                theta = 0.0f;
            else if (cosTheta < -1.0)
                theta = 180f;
            else
                theta = (float)Math.Acos(cosTheta) * (180f / (float)Math.PI);

            return theta;
        }

        /// <summary>
        /// A vector of the given length perpendicular to v, taken across v's smallest component.
        /// </summary>
        public static Vector3 PerpendicularOfLength(Vector3 v, float length)
        {
            float ax = Math.Abs(v.X), ay = Math.Abs(v.Y), az = Math.Abs(v.Z);
            Vector3 axis = (ax <= ay && ax <= az) ? Vector3.UnitX : (ay <= az ? Vector3.UnitY : Vector3.UnitZ);
            return Vector3.Normalize(Vector3.Cross(v, axis)) * length;
        }

        /// <summary>
        /// Ray-sphere intersection test. Returns a distance value, or <see cref="float.MaxValue"/> for non-hitting events.
        /// </summary>
        /// <param name="ray"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static float RaySphereIntersect(Ray ray, Vector3 center, float radius)
        {
            // Assumes ray.Direction has unit length, so the quadratic's leading term is 1 and b is
            // the half coefficient.
            Vector3 oc = ray.Origin - center;
            float b = Vector3.Dot(oc, ray.Direction);
            float c = Vector3.Dot(oc, oc) - radius * radius;
            float disc = b * b - c;
            if (disc < 0f)
                return float.MaxValue;

            float sqrtDisc = (float)Math.Sqrt(disc);
            float t1 = -b - sqrtDisc;
            // A negative near root means the origin is inside the sphere, so the far root is the
            // exit point. If that is negative too, the sphere lies behind the ray.
            if (t1 < 0f)
                t1 = -b + sqrtDisc;

            return t1 >= 0f ? t1 : float.MaxValue;
        }

        /// <summary>
        /// Ray-capsule intersection test. Returns a distance value, or <see cref="float.MaxValue"/> for non-hitting events.
        /// </summary>
        /// <param name="ray"></param>
        /// <param name="capA"></param>
        /// <param name="capB"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static float RayCapsuleIntersect(Ray ray, Vector3 capA, Vector3 capB, float radius)
        {
            Vector3 ba = capB - capA;
            Vector3 oa = ray.Origin - capA;
            float baba = Vector3.Dot(ba, ba);
            // A capsule with coincident end points degenerates to a sphere.
            if (baba < 0.0000000001f)
                return RaySphereIntersect(ray, capA, radius);

            float bard = Vector3.Dot(ba, ray.Direction);
            float baoa = Vector3.Dot(ba, oa);
            // Like the sphere test, this assumes a unit direction. Below, y is the hit's position
            // along the axis, 0 at capA and 1 at capB. Hits outside that range belong to the caps.
            float a = 1.0f - bard * bard / baba;
            float b = Vector3.Dot(oa, ray.Direction) - baoa * bard / baba;
            float c = Vector3.Dot(oa, oa) - baoa * baoa / baba - radius * radius;

            float tBody = float.MaxValue;
            // An a near zero means the ray runs parallel to the axis. The body is then skipped,
            // and only the end spheres can be hit.
            if (Math.Abs(a) > 0.0000000001f)
            {
                float h = b * b - a * c;
                if (h >= 0.0f)
                {
                    float sqrtH = (float)Math.Sqrt(h);
                    foreach (float multiplier in new float[] { -1f, 1f })
                    {
                        float temp = (-b + multiplier * sqrtH) / a;
                        if (temp < 0f)
                            continue;

                        float y = (baoa + temp * bard) / baba;
                        if (y < 0f || y > 1f)
                            continue; // Missed the body

                        if (temp < tBody)
                            tBody = temp;
                    }
                }
            }

            // The end spheres are always tested, and the nearest of all non-negative hits wins.
            float tSphere1 = RaySphereIntersect(ray, capA, radius);
            float tSphere2 = RaySphereIntersect(ray, capB, radius);

            float t = tBody;
            if (tSphere1 < t)
                t = tSphere1;
            if (tSphere2 < t)
                t = tSphere2;
            return t;
        }

        /// <summary>
        /// Signed dihedral in degrees, from -180 to 180. The sign depends on whether cross1 ×
        /// cross2 points along v2. Collinear points give zero cross products, and Atan2(0, 0)
        /// returns 0. Example: a planar chain with A and D on opposite sides gives 180, on the same
        /// side 0.
        /// </summary>
        public static float GetTorsionAngle(Vector3 A, Vector3 B, Vector3 C, Vector3 D)
        {
            // Vectors from A to B, B to C, and C to D
            var v1 = B - A;
            var v2 = C - B;
            var v3 = D - C;

            // Calculate cross products of the consecutive vector pairs
            var cross1 = Vector3.Cross(v1, v2);
            var cross2 = Vector3.Cross(v2, v3);

            // Calculate the dot product of the two cross products (gives the angle)
            float dotProduct = Vector3.Dot(cross1, cross2);

            // Calculate the sine component using the cross product of cross1 and cross2
            var crossProduct = Vector3.Cross(cross1, cross2);
            // Both sin and dotProduct carry the factor |cross1|·|cross2|, so Atan2 sees the true
            // ratio without normalising.
            float sin = crossProduct.Length();

            // Ángulo en radianes
            float angleRad = (float)Math.Atan2(
        Vector3.Dot(v2, crossProduct) >= 0 ? sin : -sin, dotProduct);

            return MathHelper.AngleRadToDegree(angleRad);
        }
    }
}
