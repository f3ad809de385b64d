namespace DravoTec.WinForms {

	/// <summary>
	/// Abstract representation of a double-buffer facility.
	/// </summary>
	/// <remarks>
	/// This class implements platform-specific behavior for providing double-buffering facility in rendering DravoTec control. 
	/// </remarks>
	public abstract class GraphicsBuffer: System.IDisposable {
		/// <summary>
		/// Requests the buffer to ready for painting.
		/// </summary>
		/// <param name="dest">The original Graphics context.</param>
		/// <param name="width">The original surface's width.</param>
		/// <param name="height">The original surface's height.</param>
		/// <returns>A newly-allocated <see cref="System.Drawing.Graphics"/> object, 
		/// whose associated Image must be explicitly taken ownership of by calling <see cref="DravoTec.WinForms.GraphicsBuffer.PaintBuffer"/>.</returns>
		public abstract System.Drawing.Graphics RequestBuffer(System.Drawing.Graphics dest, int width, int height);

		/// <summary>
		/// Exposes the <see cref="System.Drawing.Bitmap"/> image currently holding the content of rendering.
		/// </summary>
		/// <param name="bTakeOwnership">determines whether the owner of the buffer is returned the caller, or else the buffer still disposes/frees all associated resources on <see cref="DravoTec.WinForms.GraphicsBuffer.Dispose"/>.</param>
		public abstract System.Drawing.Bitmap PaintBuffer(bool bTakeOwnership);

		/// <summary>
		/// Disposes any buffers allocated with <see cref="DravoTec.WinForms.GraphicsBuffer.RequestBuffer"/>, if not disowned already with <see cref="DravoTec.WinForms.GraphicsBuffer.PaintBuffer"/>.
		/// </summary>
		public abstract void Dispose();
	}
}
