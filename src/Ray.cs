/*
 * Origin and direction of a ray; the GeometryHelper intersection tests assume Direction has unit
 * length.
 */
using System.Numerics;

namespace checkCIF_DFT
{
    struct Ray
    {
        public Vector3 Origin;
        public Vector3 Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            Origin = origin;
            Direction = direction;
        }
    }
}
