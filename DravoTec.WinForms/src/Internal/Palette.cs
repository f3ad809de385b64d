/*
 * Loads a chart color palette from a byte buffer that holds 49 RGB colors followed by named
 * sub-palettes, each mapping 16 series slots and 28 chart elements to color indices. The buffer is
 * read through Chart.LoadImage by the name before its last dot, or from resources named by
 * '|'-separated parts. Persistence writes only the name for built-in palettes and reloads them
 * when reading, but writes the raw arrays for user palettes. The color lookups need a successful
 * load first, since the parameterless constructor leaves every array null.
 */
namespace DravoTec.WinForms.Internal {
  using System;
  using System.Text;
  using System.Drawing;
  using System.Resources;
  using System.Reflection;
  using System.Globalization;
  public sealed class Palette : IPersistable {
    private const short SeriesCount = 16;
    private const short ColorCount = 49;
    public const string DefaultPaletteName = "Default";
    private Color[] colors;
    private byte[] seriesIndices;
    private byte[] elementIndices;
    private string paletteName;
    private bool isUser;
    public Palette() {}
    public Palette(string sName) { this.loadOrDefault(sName); }
    void IPersistable.Serialize(bool saving, IPersistBase ip) {
      // The User flag is handled first because it decides which of the two layouts follows.
      ip.Serialize("User", ref this.isUser, false);
      if (!this.isUser) {
        ip.Serialize("Name", ref this.paletteName);
        // Saving a built-in palette writes only its name; reading normalizes that name and
        // rebuilds the colors by loading.
        if (saving) return;
        paletteName = normalizeName(this.paletteName);
        this.loadOrDefault(this.paletteName);
        return;
      }
      colors = (Color[]) ip.Serialize("Colors", colors, null, ObjFlags.NoProtobuf);
      seriesIndices = (byte[]) ip.Serialize("Series", seriesIndices, null, ObjFlags.NoProtobuf);
      elementIndices = (byte[]) ip.Serialize("Elem", elementIndices, null, ObjFlags.NoProtobuf);
    }
    public string Name { get { return this.paletteName; } }
    public Color GetElementColor(ElementColor elem) {
      // Bytes below 49 select a palette color, 242 to 255 map to system colors, and any other
      // value gives black; for example, 253 returns SystemColors.Control.
      byte c = elementIndices[(int) elem];
      if (c < ColorCount) return colors[c];
      switch (c) {
      case 242: return AxisFormatHelper.ApplyAlpha(32, SystemColors.Highlight);
      case 243: return SystemColors.HighlightText;
      case 244: return SystemColors.Highlight;
      case 245: return SystemColors.ActiveCaptionText;
      case 246: return SystemColors.ActiveCaption;
      case 247: return SystemColors.ControlDarkDark;
      case 248: return AxisFormatHelper.IsHighContrast() ? SystemColors.Control : SystemColors.ControlLightLight;
      case 249: return AxisFormatHelper.IsHighContrast() ? SystemColors.Control : SystemColors.ControlLight;
      case 250: return SystemColors.ControlText;
      case 251: return SystemColors.WindowText;
      case 252: return SystemColors.ControlDark;
      case 253: return SystemColors.Control;
      case 254: return SystemColors.Window;
      case 255: return Color.Transparent;
      }
      return Color.Black;
    }
    public Color GetSeriesColor(int nSeries) {
      if (nSeries < 0) return Color.Empty;
      // Series numbers wrap every 16 slots, so series 18 uses slot 2.
      return colors[seriesIndices[nSeries % SeriesCount]];
    }
    public Color[] Colors { get { return colors; } }
    
    /// <summary>
    /// The part after the last dot names the sub-palette: "Pastel.Blue" loads "Pastel.pal" and
    /// picks "Blue", while a name without a dot picks the first sub-palette.
    /// </summary>
    private byte[] loadData(string name, out string subName) {
      string chart;
      int index = name.LastIndexOf('.');
      if (index == -1) {
        subName = null;
        chart = name;
      } else {
        chart = name.Substring(0, index);
        subName = name.Substring(index + 1);
      }
      byte[] data = (byte[]) Chart.LoadImage(chart + ".pal", true);
      if (data != null) return data;
      ResourceSet rset = null;
      // A missing file or a resource that isn't a byte array is caught here and returns null, so
      // loadOrDefault falls back.
      try {
        string[] values = name.Split('|');
        // The name is only read as a resource spec when the file load returned nothing and it has
        // at least two '|' parts.
        if (values.Length < 2) return data;
        rset = null;
        // Four parts stand for assembly, resource base name, resource key and sub-name.
        if (values.Length == 4) {
          Assembly asm = Assembly.Load(values[0]);
          ResourceManager r = new ResourceManager(values[1], asm, null);
          rset = r.GetResourceSet(CultureInfo.InvariantCulture, true, true);
          data = (byte[]) AxisFormatHelper.GetResourceObject(rset, values[2], true);
          subName = values[3];
        }
        // Otherwise the parts are resource file, key and an optional sub-name, and this path marks
        // the palette as a user palette.
        if (data == null) {
          if (values.Length < 3)
            subName = null;
          else
            subName = values[2];
          if (rset != null)
            rset.Close();
          rset = new ResourceSet(values[0]);
          data = (byte[]) AxisFormatHelper.GetResourceObject(rset, values[1], true);
          this.isUser = true;
        }
      } catch (System.IO.FileNotFoundException) {
      } catch (System.InvalidCastException) {
      } finally {
        if (rset != null)
          rset.Close();
      }
      return data;
    }
    /// <summary>
    /// If the default palette also fails to load, the arrays keep their previous values.
    /// </summary>
    private void loadOrDefault(string name) {
      if (name == null) name = Palette.DefaultPaletteName;
      if (!this.load(name))
        this.load(Palette.DefaultPaletteName);
    }
    
    /// <summary>
    /// The 147 color bytes (49 × 3) are followed by records, each holding a separator byte, a name
    /// ended by '.', and 44 index bytes (16 series, then 28 elements).
    /// </summary>
    private bool load(string name) {
      this.paletteName = name;
      string subName;
      byte[] data = this.loadData(name, out subName);
      if (data == null) return false;
      colors = new Color[ColorCount];
      int j = 0;
      for(int i1 = 0; i1 < ColorCount; i1++) {
        colors[i1] = Color.FromArgb(data[j], data[j+1], data[j+2]);
        j += 3;
      }
      int len = data.Length;
      StringBuilder name0 = new StringBuilder(20);
      while (true) {
        name0.Length = 0;
        j++;
        // Running out of records returns false, but colors and paletteName have already been
        // replaced.
        if (j > len) return false;
        while (j < len) {
          char c = (char) data[j];
          // A dot followed by a letter stays part of the name.
          if (c == '.' && (j + 1 >= len || !Char.IsLetter((char) data[j+1])))
            break;
          name0.Append(c);
          j++;
        }
        j++;
        // A null subName takes the first record, and names match without regard to case.
        if (subName == null || string.Compare(name0.ToString(), subName, true, CultureInfo.InvariantCulture) == 0)
          break;
        // Skips the 44 index bytes of a non-matching record, landing on the next separator.
        j += 44;
      }
      seriesIndices = new byte[SeriesCount];
      for(int i1 = 0; i1 < SeriesCount; i1++) {
        seriesIndices[i1] = data[j];
        j++;
      }
      elementIndices = new byte[28];
      for(int i1 = 0; i1 < 28; i1++) {
        elementIndices[i1] = data[j];
        j++;
      }
      return true;
    }

    public void GetSubPalettes(string sName, string[] palettes, int[] pos) {
      string chart1;
      byte[] data0 = this.loadData(sName, out chart1);
      if (data0 == null) return;
      // Walks the same record layout from offset 147 and stores "sName.sub" for the pp-th record
      // at index pos[pp], where -1 skips it; here any dot ends a name.
      int len = data0.Length, j = 147;
      StringBuilder sb = new StringBuilder(20);
      for(int pp = 0; pp < pos.Length; pp++) {
        sb.Length = 0;
        j++;
        while (j < len && data0[j] != '.') {
          sb.Append((char) data0[j]);
          j++;
        }
        if (pos[pp] != -1)
          palettes[pos[pp]] = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", sName, sb);
        j += 45;
      }
    }

    internal static bool IsCustomPalette(string sPalette) {
      // Only the exact, case-sensitive "Default" counts as built-in.
      return sPalette != DefaultPaletteName;
    }
    
    private static string normalizeName(string name) {
      if (name == null) return null;
      string[] s = name.Split('|');
      // In four-part names containing "DravoTec.", the first two parts are passed through
      // PaletteNameCodec.a before use.
      if (s.Length == 4 && name.IndexOf("DravoTec.") >= 0) {
        s[0] = PaletteNameCodec.a(s[0]);
        s[1] = PaletteNameCodec.a(s[1]);
        name = String.Format (CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}", s);
      }
      return name;
    }
  }
}
