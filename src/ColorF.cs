/*
 * Holds a colour as float RGB plus alpha, with preset colours and conversion from
 * System.Drawing.Color. It also blends two colours or a gradient of several, darkens a colour, and
 * tests for transparency. The three-argument constructor, the conversion and both blends always
 * produce opaque colours.
 */
using System;
using System.Drawing;

namespace checkCIF_DFT
{
	internal struct ColorF
	{
		public static ColorF Red => new ColorF(1.0f, 0.0f, 0.0f);
		public static ColorF Green => new ColorF(0.0f, 1.0f, 0.0f);
		public static ColorF Blue => new ColorF(0.0f, 0.0f, 1.0f);
		public static ColorF Magenta => new ColorF(1.0f, 0.0f, 1.0f);
		public static ColorF White => new ColorF(1.0f, 1.0f, 1.0f);
		public static ColorF Gray => new ColorF(0.5f, 0.5f, 0.5f);
		public static ColorF Yellow => new ColorF(1.0f, 1.0f, 0.0f);
		public float R;
		public float G;
		public float B;
		public float alpha;

		public ColorF(float R, float G, float B)
		{
			this.R = R;
			this.G = G;
			this.B = B;
			this.alpha = 1.0f;
		}

		public ColorF(float R, float G, float B, float alpha)
		{
			this.R = R;
			this.G = G;
			this.B = B;
			this.alpha = alpha;
		}

		public static ColorF FromSystemDrawingColor(Color color)
		{
			// Channels are divided by 256, so a channel value of 255 maps to about 0.996 rather
			// than 1.0.
			return new ColorF(color.R/256.0f, color.G/256.0f, color.B/256.0f);
		}

		public static ColorF InterpolateColors(ColorF startColor, ColorF endColor, float ratio)
		{
			float newR = startColor.R + (endColor.R - startColor.R) * ratio;
			float newG = startColor.G + (endColor.G - startColor.G) * ratio;
			float newB = startColor.B + (endColor.B - startColor.B) * ratio;
			// The alpha values of the inputs are not blended; the result always has alpha 1.
			return new ColorF(newR, newG, newB);
		}

		public static ColorF InterpolateColors(ColorF[] colors, float ratio)
		{
			if (colors == null) {
				throw new ArgumentNullException(nameof(colors));
			}
			if (colors.Length == 0) {
				throw new ArgumentException("At least one colour is required.", nameof(colors));
			}
			// A ratio at or below 0 gives the first colour and one at or above 1 gives the last.
			// This keeps lowerIndex + 1 inside the array below.
			if (ratio <= 0 || colors.Length == 1) {
				return colors[0];
			}
			if (ratio >= 1) {
				return colors[colors.Length - 1];
			}

			// For example, four colours and a ratio of 0.5 give a position of 1.5, which blends
			// colours[1] and colours[2] half-way.
			float position = ratio * (colors.Length - 1);
			int lowerIndex = (int) position;
			return InterpolateColors(colors[lowerIndex], colors[lowerIndex + 1], position - lowerIndex);
		}

		public ColorF Darken(float factor)
		{
			if (factor < 0 || factor > 1) {
				throw new Exception("Darkening factor must be in the range 0-1!");
			}
			// Alpha is kept. A factor of 0 gives black and 1 leaves the colour unchanged.
			return new ColorF(this.R * factor, this.G * factor, this.B * factor, this.alpha);
		}

		public bool IsTransparent()
		{
			return this.alpha < 1;
		}
	}
}
