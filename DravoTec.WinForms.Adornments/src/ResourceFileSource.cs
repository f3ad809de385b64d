/*
 * Reads icons, images and encoded binary records from a resource set. With a base name, the set
 * comes from a ResourceManager for the invariant culture. Without one, it comes from a resources
 * file opened by name. Calling LoadResource decodes a Base64 string resource into memory, and
 * ReadShort and ReadText then read from that buffer in sequence. It also builds page file names
 * and opens sibling folders as new sources.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;

namespace DravoTec.WinForms.Adornments;

internal sealed class ResourceFileSource : IResourceSource
{
	internal const string ResourceKeyPrefix = "Res.";

	private BinaryReader reader;

	private ResourceManager resourceManager;

	private ResourceSet resourceSet;

	private byte[] data;

	private string baseName;

	public ResourceFileSource(string baseName, string name)
	{
		this.baseName = baseName;
		// A null base name selects the file-based ResourceSet; only the manager-based form can
		// open other folders.
		if (this.baseName != null)
		{
			resourceManager = BorderHelpers.CreateResourceManager(this.baseName + name);
			resourceSet = resourceManager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, createIfNotExists: true, tryParents: true);
		}
		else
		{
			resourceSet = new ResourceSet(name);
		}
	}

	public Icon GetIcon(string name)
	{
		// The name lookup ignores case. The cast throws if the stored object is not an Icon.
		return (Icon)resourceSet.GetObject(name, ignoreCase: true);
	}

	Icon IResourceSource.GetIcon(string name)
	{
		return this.GetIcon(name);
	}

	public Image GetImage(string name)
	{
		return (Image)resourceSet.GetObject(name, ignoreCase: true);
	}

	/// <summary>
	/// Requires a successful LoadResource first, since the reader exists only after one. It reads
	/// two bytes as a signed 16-bit value.
	/// </summary>
	public int ReadShort()
	{
		return reader.ReadInt16();
	}

	int IResourceSource.ReadShort()
	{
		return this.ReadShort();
	}

	public string ReadText()
	{
		// Reads a length-prefixed string from the current reader position.
		return reader.ReadString();
	}

	string IResourceSource.ReadText()
	{
		return this.ReadText();
	}

	public bool LoadResource(string name)
	{
		string left = (string)resourceSet.GetObject(name, ignoreCase: true);
		if (left == null)
		{
			return false;
		}
		// Each load replaces the buffer and reader, so reads restart at the beginning of the newly
		// loaded resource.
		data = Convert.FromBase64String(left);
		reader = new BinaryReader(new MemoryStream(data, writable: false));
		return true;
	}

	public void Close()
	{
		if (reader != null)
		{
			reader.Close();
			reader = null;
		}
	}

	void IResourceSource.Close()
	{
		this.Close();
	}

	/// <summary>
	/// Example: path "dir\x", fileName "page01.png", extension null, no flags gives "dir\page.png".
	/// With Numbered set, it gives "dir\page{0:d2}.png", a format pattern for a two-digit page
	/// number.
	/// </summary>
	public string BuildFileName(string path, string fileName, string extension, PageNameOptions options)
	{
		string value = Path.GetFileNameWithoutExtension(fileName);
		StringBuilder stringBuilder = new StringBuilder(128);
		string directoryName = Path.GetDirectoryName(path);
		if (directoryName != null && directoryName.Length != 0)
		{
			stringBuilder.Append(directoryName);
			stringBuilder.Append(Path.DirectorySeparatorChar);
		}
		stringBuilder.Append(value);
		// A trailing "01" is cut from the name unless KeepSuffix is set.
		if ((options & PageNameOptions.KeepSuffix) == 0 && value.EndsWith("01"))
		{
			stringBuilder.Length -= 2;
		}
		if ((options & PageNameOptions.Numbered) != 0)
		{
			stringBuilder.Append("{0:d2}");
		}
		stringBuilder.Append((extension != null) ? extension : Path.GetExtension(fileName));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Example: folder "..\skins\a.bin" gives the directory "..\skins", which becomes "skins" and
	/// is appended to the base name. The value "." returns this same instance.
	/// </summary>
	public IResourceSource OpenFolder(string folder)
	{
		if (folder == ".")
		{
			return this;
		}
		if (resourceManager == null)
		{
			return null;
		}
		string directoryName = Path.GetDirectoryName(folder);
		if (directoryName.StartsWith("..\\"))
		{
			directoryName = directoryName.Substring(3);
		}
		return new ResourceFileSource(baseName, directoryName);
	}

	IResourceSource IResourceSource.OpenFolder(string folder)
	{
		return this.OpenFolder(folder);
	}

	public void Dispose()
	{
		// Closes the reader before releasing the manager and disposing the resource set.
		this.Close();
		resourceManager = null;
		if (resourceSet != null)
		{
			resourceSet.Dispose();
			resourceSet = null;
		}
	}
}
