/*
 * Parses delimited text from a file or TextReader into chart records, one line per record.
 * GetItemProperties reads the first line, and sometimes the second, to settle column names and
 * types, and leaves one line buffered. MoveNext then walks the lines one ahead. Current splits the
 * current line into fields, which the nested column descriptors convert to double, DateTime or
 * string when read. Open must run first, since it sets the reader and the parsing state that the
 * other members rely on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using DravoTec.WinForms.Internal;
using PropertyDescriptor = System.ComponentModel.PropertyDescriptor;

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Textual data source definition.
	/// </summary>
	public class TextProvider : IDataProvider
	{
		/// <summary>
		/// Initializes a new instance of the TextProvider class.
		/// </summary>
		public TextProvider()
		{
		}

		/// <summary>
		/// Initializes a new instance of the TextProvider class for data in the specified file. 
		/// </summary>
		/// <param name="fileName">Data file name.</param>
		public TextProvider(string fileName) 
		{
			Open(fileName);
		}

		/// <summary>
		/// Initializes a new instance of the TextProvider class that reads from 
		/// the specified reader.
		/// </summary>
		/// <param name="reader">Data reader.</param>
		public TextProvider(TextReader reader) 
		{
			Open(reader);
		}

		/// <summary>
		/// Both Open overloads call this, so Separators and Culture set before Open are reset to
		/// comma/tab and en-US; set them after Open. Clearing propDesc makes the next read detect
		/// the columns again.
		/// </summary>
		private void InitOpen() 
		{
			this.separators = new char[] { ',', '\t' };
			this.buf = new StringBuilder();
			this.firstRecord = false;
			this.decimalSeparator = '.';
			this.culture = new CultureInfo("en-US");
			this.propDesc = null;
		}

		/// <summary>
		/// Reads data from the specified file.
		/// </summary>
		/// <param name="fileName">File name</param>
		public void Open(string fileName) 
		{
			// Only a reader this class opened itself is closed before it is replaced. ownerReader
			// also decides whether MoveNext closes the reader at the end of the data.
			if (ownerReader && reader != null)
				reader.Close();
			reader = File.OpenText(fileName);
			ownerReader = true;
			this.InitOpen();
		}

		/// <summary>
		/// Reads data from the specified reader.
		/// </summary>
		/// <param name="reader">Data reader.</param>
		public void Open(TextReader reader) 
		{
			this.reader = reader;
			ownerReader = false;
			this.InitOpen();
		}

		/// <summary>
		/// Closes the open file or reader.
		/// </summary>
		public void Close() 
		{
			if (reader != null) 
			{
				reader.Close();
				reader = null;
			}
			propDesc = null;
		}

		#region IDataProvider implementation

		object IDataProvider.Current 
		{
			get 
			{
				// Splits the line taken by the last MoveNext into fields. AddField flags the end
				// of the line with Quoted, and every column past that point is set to null. It
				// returns the provider itself, so column values hold only until Current is read
				// again.
				int j;
				int index, len;
				index = 0;
				len = text.Length;
				for (j=0;j<colCount;j++) 
				{
					ColumnTypeFlags format = AddField(text, len, ref index, false);
					fields[j] = this.field;
					if ((format & ColumnTypeFlags.Quoted) != 0) 
					{
						for (j++;j<colCount;j++)
							fields[j] = null;
					}
				}
				return this;
			}
		}

		PropertyDescriptorCollection IDataProvider.GetItemProperties() 
		{
			int index, len, j;
			char ch;
			bool legend;
			ArrayList columns;
			bool allStrings;
			string name;
			ColumnTypeFlags format;
			Type type;

			if (this.propDesc != null)
				return this.propDesc;

			legend = false;
			// The culture's pattern is stored in dateFormat, so it is kept for later Opens unless
			// DateFormat is set back to null.
			if (dateFormat == null) 
			{
				dateFormat = culture.DateTimeFormat.ShortDatePattern;
			}

			buffer = reader.ReadLine();
			if (buffer == null || buffer.Length == 0)
			{
				colCount = 0;
				this.fields = new string[0];
				this.propDesc = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
				return this.propDesc;
			}
			// A line that starts with a separator is a header whose first cell labels the rows. It
			// gets a leading string column named Legend, the separator is skipped, and the line
			// counts as column names.
			ch = buffer[0];
			foreach (char findDelimChar in separators) 
			{
				if (ch == findDelimChar) 
				{
					firstRecord = legend = true;
					break;
				}
			}

			columns = new ArrayList();
			allStrings = true;
			len = buffer.Length;
			index = 0;
			j = 0;

			if (legend)
			{
				index++;
				columns.Add(new TextColumnDescriptor(0, "Legend", typeof(string)));
				j++;
			}

			// Reads fields until AddField reports the end of the line, and an empty name falls
			// back to the column index. For example, ",Q1,,Q3" gives the columns Legend, Q1, 2 and
			// Q3.
			for (;;) 
			{
				format = AddField(buffer, len, ref index, true);
				type = GetType(format);
				name = field.Trim();
				columns.Add(new TextColumnDescriptor(j, 
					(name.Length == 0) ? j.ToString(this.culture) : name, type));
				if (type != typeof(string))
					allStrings = false;
				if ((format & ColumnTypeFlags.Quoted) != 0)
					break;
				j++;
			}

			colCount = columns.Count;
			this.fields = new string[colCount];

			// When every first-line field is text, or the line is a Legend header, the first line
			// supplies the names. The types are then detected again from the second line, which
			// stays buffered as the first record; "Name,Value" followed by "A,1.5" makes Value a
			// double. Otherwise the first line is data, and its values serve as the column names.
			if (allStrings || this.firstRecord) 
			{
				buffer = reader.ReadLine();
				len = (buffer == null) ? 0 : buffer.Length;
				index = 0;
				j = 0;
				if (legend)
				{
					AddField(buffer, len, ref index, true);
					j++;
				}
				// Fields missing from the second line come out empty, which AddField counts as
				// numeric, so those columns become double.
				for (;j<colCount;j++) 
				{
					format = AddField(buffer, len, ref index, true);
					type = GetType(format);
					TextColumnDescriptor col = (TextColumnDescriptor)columns[j];
					columns[j] = new TextColumnDescriptor(j, col.Name, type);
				}
				this.firstRecord = true;
			}

			PropertyDescriptor[] props = 
				(PropertyDescriptor[])columns.ToArray(typeof(PropertyDescriptor));
			this.propDesc = new PropertyDescriptorCollection(props);
			return this.propDesc;
		}

		int IDataProvider.Position 
		{
			get { return -1; }
			set {}
		}

		int IDataProvider.Count 
		{
			get { return -1; }
		}

		/// <summary>
		/// Keeps one line of look-ahead: the buffered line becomes the current text, and the next
		/// line is read. Running GetItemProperties first makes sure any header has already been
		/// consumed.
		/// </summary>
		bool IDataProvider.MoveNext()
		{
			if (this.propDesc == null) 
			{
				((IDataProvider)this).GetItemProperties();
			} 
			text = buffer;
			if (text != null)
			{
				buffer = reader.ReadLine();
				return true;
			}
			if (ownerReader) 
			{
				reader.Close();
				reader = null;
			}
			return false;
		}

		DataProviderFlags IDataProvider.Flags
		{
			get 
			{ 
				DataProviderFlags flags = DataProviderFlags.None;
				if (this.firstRecord) 
				{
					flags |= DataProviderFlags.ColumnNames;
				}
				return flags;
			}
		}

		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add {}
			remove {}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Data separators. The default separators are comma-delimited and tab-delimited.
		/// If you want to use semicolon-delimited or other format you may use following
		/// code <c>Separators = ";\t"</c> .
		/// </summary>
		public string Separators 
		{
			get { return new string(this.separators); }
			set { separators = value.ToCharArray(); }
		}

		/// <summary>
		/// Format for parsing date values, 'null' by default. When it is 'null', the 
		/// <c>DateTimeFormatInfo.ShortDatePattern</c> for the specified 
		/// <see cref="TextProvider.Culture"/> culture is used.
		/// </summary>
		/// <example>
		/// <code>
		/// provider.DateFormat = "dd.MM.yyyy";
		/// </code>
		/// </example>
		public string DateFormat 
		{
			get { return this.dateFormat; }
			set { this.dateFormat = value; }
		}

		/// <summary>
		/// Define the culture for parsing string representations of numbers and dates, the <c>en-US</c> by default. 
		/// </summary>
		/// <example>
		/// <code>
		/// provider.Culture = new CultureInfo("fr-FR");
		/// </code>
		/// </example>
		public CultureInfo Culture
		{
			get { return this.culture; }
			set 
			{
				this.culture = value;
				// Only the first character of the culture's decimal separator is kept. AddField
				// uses it to decide whether a field is numeric.
				this.decimalSeparator = 
					this.culture.NumberFormat.NumberDecimalSeparator[0];
			}
		}
		#endregion

		#region Logic
		/// <summary>
		/// Scans one field from index, leaves index just past the separator that ended it, and
		/// stores the text in field. j tracks buf's length so that an escape can overwrite its
		/// backslash placeholder. A field stays numeric while it holds only digits, '-' and the
		/// decimal separator, so an empty field counts as numeric.
		/// </summary>
		private ColumnTypeFlags AddField(string buffer, int len, ref int index, bool detectType) 
		{
			char ch;
			bool quot, numeric, escape, done, append;
			ColumnTypeFlags format;
			int j;
			j = 0;
			quot = false;
			numeric = true;
			escape = false;
			done = false;
			format = 0;
			this.buf.Length = 0;	// simpler way to get the string buffer ready for columns
			while (!done && index < len) 
			{
				ch = buffer[index];
				// Outside quotes, a backslash starts an escape and appends a placeholder that a
				// following n, t or quote replaces. A second backslash cancels the escape, so two
				// backslashes give one. Inside quotes it is kept as is.
				if (ch == '\\') 
				{
					if (quot) 
					{
						this.buf.Append("\\");
						j++;
					} 
					else 
					{
						escape = !escape;
						if (escape) 
						{
							this.buf.Append('\\');
							j++;
							numeric = false;
						}
					}
				} 
				else 
				{
					if (ch == '\0') 
					{
						done = true;
					} 
					else if (ch == 'n') 
					{
						if (escape) 
						{
							this.buf[j - 1] = '\r';
							this.buf.Append('\n');
						} 
						else 
						{
							this.buf.Append('n');
						}
						j++;
						numeric = false;
					} 
					else if (ch == 't') 
					{
						if (escape) 
						{
							this.buf[j - 1] = '\t';
						} 
						else 
						{
							this.buf.Append('t');
							j++;
						}
						numeric = false;
					} 
					else if (ch == '"') 
					{
						// An unescaped quote toggles quoted mode and is left out of the text. An
						// escaped quote outside quotes replaces the placeholder with a literal
						// quote.
						if (escape && !quot) 
							this.buf[j - 1] = '"';
						else 
							quot = !quot;
						numeric = false;
					} 
					else if (ch != '\n' || j != 0) 
					{
						append = true;
						// Inside quotes a separator is kept as text, while outside it ends the
						// field without being appended.
						if ((ch < '0' || ch > '9') && ch != this.decimalSeparator && ch != '-') 
						{
							foreach (char findDelimChar in this.separators) 
							{
								if (ch == findDelimChar) 
								{
									append = quot;
									done = !quot;
									break;
								}
							}
							if (!done)
								numeric = false;
						}
						if (append) 
						{
							this.buf.Append(ch);
							j++;
						}
					}
					escape = false;
				}
				index++;
			}
			this.field = this.buf.ToString();
			if (detectType) 
			{
				if (numeric)
					format |= ColumnTypeFlags.Numeric;
				else
					format |= ColumnTypeFlags.Text2;
			}
			// Quoted here means the scan reached the end of the line, not that the field was
			// quoted. A trailing separator therefore adds no empty column.
			if (index == len)
				format |= ColumnTypeFlags.Quoted;
			return format;
		}

		/// <summary>
		/// Numeric fields map to double. Other fields become DateTime when they parse with
		/// dateFormat and culture, and otherwise string.
		/// </summary>
		private Type GetType(ColumnTypeFlags format) 
		{
		    DateTime result;
		    if ((format & ColumnTypeFlags.Numeric) != 0) 
				return typeof(double);

			if (field == null)
				return typeof(string);

		    if (AxisFormatHelper.TryParseDate(field, dateFormat, culture, out result))
				return typeof(DateTime);

		    return typeof(string);
		}

		private class TextColumnDescriptor : TypedDescriptor 
		{
			public TextColumnDescriptor(int col, string name, Type type) :
				base(name, type)
			{
				colIndex = col;
			}

			/// <summary>
			/// Empty fields, and columns past the end of a short line, read as null. Text that
			/// fails to parse as the column type is returned as the raw string.
			/// </summary>
			public override object GetValue(object dataProvider)
			{
				object value;
				TextProvider provider = (TextProvider)dataProvider;
				string text = provider.fields[colIndex];
				if (text == null || text.Length == 0)
					return null;
				try 
				{
					switch (Type.GetTypeCode(PropertyType)) 
					{
						case TypeCode.DateTime:
							value = DateTime.ParseExact(text, provider.dateFormat, provider.culture);
							break; 
						case TypeCode.Double:
							value = Double.Parse(text, provider.culture);
							break; 
						case TypeCode.Int32:
							value = Int32.Parse(text, provider.culture);
							break;
						case TypeCode.String:
							value = text;
							break;
						default:
							value = text;
							break;
					}
				}
				catch (FormatException)
				{
					value = text;
				}
				return value;
			}

			private int colIndex;
		}

		#endregion

		#region Fields
		private TextReader reader;
		private char[] separators;
		private string buffer;
		private string text;
		private StringBuilder buf;
		private string field;
		private string dateFormat;
		private int colCount;
		private bool firstRecord;
		private char decimalSeparator;
		private bool ownerReader;
		private CultureInfo culture;
		private PropertyDescriptorCollection propDesc;
		private string[] fields;
		#endregion
	}
}
