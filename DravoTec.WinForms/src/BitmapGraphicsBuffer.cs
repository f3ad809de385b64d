/*
 * Draws off-screen by rendering into a Bitmap through a Graphics made from it. RequestBuffer
 * replaces both objects, PaintBuffer hands out the bitmap, and Dispose releases whatever is still
 * held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms;

namespace DravoTec.WinForms
{
	internal sealed class BitmapGraphicsBuffer : DravoTec.WinForms.GraphicsBuffer, IDisposable
	{
		private Bitmap bitmap;
		private Graphics graphics;

		public override Graphics RequestBuffer(Graphics dest, int width, int height)
		{
			{
				// Each call disposes the earlier bitmap and graphics before allocating new ones.
				this.Dispose();
				bitmap = new Bitmap(width, height);
				graphics = Graphics.FromImage(bitmap);
				return graphics;
			}
		}

		public override Bitmap PaintBuffer(bool bTakeOwnership)
		{
			Bitmap result = this.bitmap;
			if (bTakeOwnership)
			{
				// Clearing the field hands the bitmap to the caller: a later Dispose or
				// RequestBuffer no longer disposes it, though the graphics object is still
				// disposed.
				this.bitmap = null;
			}
			return result;
		}

		public override void Dispose()
		{
			if (this.graphics != null)
			{
				this.graphics.Dispose();
				this.graphics = null;
			}
			if (this.bitmap != null)
			{
				this.bitmap.Dispose();
				this.bitmap = null;
			}
		}
		void IDisposable.Dispose()
		{
			this.Dispose();
		}
	}
}
