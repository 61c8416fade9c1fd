/*
 * Immutable snapshot of a camera's rotation, scale and shift, as returned by GlCamera.GetView and
 * applied by SetView.
 */
using System.Numerics;

namespace checkCIF_DFT
{
	public sealed class ViewState
	{
		public Quaternion Rotation { get; }
		public float Scale { get; }
		public Vector3 Shift { get; }

		public ViewState(Quaternion rotation, float scale, Vector3 shift)
		{
			this.Rotation = rotation;
			this.Scale = scale;
			this.Shift = shift;
		}
	}
}
