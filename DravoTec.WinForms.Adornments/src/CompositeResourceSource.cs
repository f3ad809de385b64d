/*
 * Combines several resource sources into one. Icon and image lookups try each added source in the
 * order it was added and return the first non-null result. All reading, loading, naming and folder
 * calls go only to the first added source. Dispose disposes every added source.
 */
using System.Collections;
using System.Drawing;

namespace DravoTec.WinForms.Adornments;

internal sealed class CompositeResourceSource : IResourceSource
{
	private ArrayList sources;

	public CompositeResourceSource()
	{
		sources = new ArrayList();
	}

	/// <summary>
	/// The order of adds is the lookup priority: earlier sources win when more than one holds the
	/// same name.
	/// </summary>
	internal void AddSource(IResourceSource source)
	{
		sources.Add(source);
	}

	public Icon FindIcon(string name)
	{
		Icon icon = default(Icon);
		Icon result = default(Icon);
		// Stops at the first source that returns an icon; if none does, the result stays null.
		foreach (IResourceSource item in sources)
		{
			icon = item.GetIcon(name);
			if (icon != null)
			{
				result = icon;
				break;
			}
		}
		return result;
	}

	Icon IResourceSource.GetIcon(string name)
	{
		return this.FindIcon(name);
	}

	public Image FindImage(string name)
	{
		Image image = default(Image);
		Image result = default(Image);
		foreach (IResourceSource item in sources)
		{
			image = item.GetImage(name);
			if (image != null)
			{
				result = image;
				break;
			}
		}
		return result;
	}

	Image IResourceSource.GetImage(string name)
	{
		return this.FindImage(name);
	}

	/// <summary>
	/// At least one source must have been added first, since an empty ArrayList throws
	/// ArgumentOutOfRangeException for index 0.
	/// </summary>
	public int ReadShort()
	{
		return ((IResourceSource)sources[0]).ReadShort();
	}

	int IResourceSource.ReadShort()
	{
		return this.ReadShort();
	}

	public string ReadText()
	{
		return ((IResourceSource)sources[0]).ReadText();
	}

	public bool LoadResource(string name)
	{
		return ((IResourceSource)sources[0]).LoadResource(name);
	}

	public void Close()
	{
		((IResourceSource)sources[0]).Close();
	}

	public string BuildFileName(string path, string fileName, string extension, PageNameOptions options)
	{
		return ((IResourceSource)sources[0]).BuildFileName(path, fileName, extension, options);
	}

	public IResourceSource OpenFolder(string folder)
	{
		return ((IResourceSource)sources[0]).OpenFolder(folder);
	}

	public void Dispose()
	{
		foreach (IResourceSource item in sources)
		{
			item.Dispose();
		}
	}
}
