/*
 * Produces a linear gradient between two colors in a fixed number of colors. The constructor
 * computes a float increment per channel and rewinds to the start color; each NextColor call
 * returns the current color and then advances it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace DravoTec.WinForms
{
	[ComVisible(false)]
	public class ColorBlender
	{
		private float startRed;

		private float startGreen;

		private float startBlue;

		private float currentRed;

		private float currentGreen;

		private float currentBlue;

		private float stepRed;

		private float stepGreen;

		private float stepBlue;

		private int alpha;

		public ColorBlender(Color fromColor, Color toColor, int steps)
		{
			if (steps <= 0)
			{
				throw new ArgumentException(Chart.GetResourceText("ErrSteps"));
			}
			// Only the start color's alpha is used; toColor's alpha is ignored.
			this.alpha = fromColor.A;
			// The count drops by one so that, with steps colors, the first NextColor call returns
			// fromColor and the last returns toColor.
			steps--;
			int red = fromColor.R;
			int green = fromColor.G;
			int blue = fromColor.B;
			int toRed = toColor.R;
			int toGreen = toColor.G;
			int toBlue = toColor.B;
			// Example: red 0 to 255 with steps 3 gives 127.5 per call, so NextColor yields red 0,
			// 128, 255.
			this.stepRed = (toRed - red) / (float)steps;
			this.stepGreen = (toGreen - green) / (float)steps;
			this.stepBlue = (toBlue - blue) / (float)steps;
			this.startRed = red;
			this.startGreen = green;
			this.startBlue = blue;
			this.StartBlending();
		}

		/// <summary>
		/// Calling this again replays the same sequence from fromColor.
		/// </summary>
		public void StartBlending()
		{
			this.currentRed = this.startRed;
			this.currentGreen = this.startGreen;
			this.currentBlue = this.startBlue;
		}

		public Color NextColor()
		{
			// Channels round to the nearest integer. Past `steps` calls a channel can leave 0..255, and FromArgb then
			// throws.
			Color result = Color.FromArgb(this.alpha, (int)Math.Round(this.currentRed), (int)Math.Round(this.currentGreen), (int)Math.Round(this.currentBlue));
			this.currentRed += this.stepRed;
			this.currentGreen += this.stepGreen;
			this.currentBlue += this.stepBlue;
			return result;
		}
	}
}
