/*
 * Interfaces for painting a border piece by piece and for reading a border definition.
 * IResourceSource returns short and text entries in sequence after LoadResource succeeds, until
 * Close is called.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Adornments
{
	public interface IBackgroundAdornment
	{
	}

	public interface IBorderAdornment
	{
	}

	public interface IBorderPainter
	{
		void DrawCorner(Graphics g, Point corner, ContentAlignment align);
		void DrawMiddle(Graphics g, Rectangle bound, ContentAlignment align);
		Size GetSize(ContentAlignment corner);
	}

	internal interface IResourceSource : IDisposable
	{
		Icon GetIcon(string name);
		Image GetImage(string name);
		bool LoadResource(string name);
		int ReadShort();
		string ReadText();
		void Close();
		string BuildFileName(string path, string fileName, string extension, PageNameOptions options);
		IResourceSource OpenFolder(string folder);
	}
}
