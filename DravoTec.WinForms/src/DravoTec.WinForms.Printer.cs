using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using DravoTec.WinForms;

using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms
{
	///<summary>
	///  Handles printing tasks associated with the control.
	/// </summary>
	public class Printer: IPersistable, IRequiresAmbient, IDisposable
	{
		private Chart chartControl;
		private IAmbient ambient;
		private bool forceColors;
		private bool compress;
		private bool useDriverResolution;
		private bool drawBackground;
		private PageOrientation orientation;
		private MarginSettings margins;
		private LayoutFlag layoutFlags;
		private LayoutFlag layoutFlags2;
		private ChartStyles oldStyles;
		private int[] scrollPositions;
		private int fromPage;
		private int toPage;
		private PrintDocument doc;
		private int curPage;
		private bool printingSelection;
		private bool internalInternalPainting;
		/// <summary>
		///  Creates a new instance of <see cref='DravoTec.WinForms.Printer'/> with default settings.
		/// </summary>
		public Printer()
		{
			// Default margins are half an inch on each side, in hundredths of an inch.
			margins = new MarginSettings(50, 50, 50, 50);
		}
		internal Printer(Chart chartControl):this()
		{
			this.chartControl = chartControl;
			this.ambient = chartControl;
		}
		void IDisposable.Dispose()
		{
			if(doc != null)
				doc.Dispose();
		}
		void DravoTec.WinForms.Internal.IRequiresAmbient.SetAmbient(DravoTec.WinForms.Internal.IAmbient ambient)
		{
			this.ambient = ambient;
			this.chartControl = (Chart)ambient;
		}
		void DravoTec.WinForms.Internal.IPersistable.Serialize(bool load, DravoTec.WinForms.Internal.IPersistBase store)
		{
			store.Serialize("ForceColors", ref forceColors,false);
			store.Serialize("UsePrinterResolution", ref useDriverResolution,false);
			store.Serialize("Compress", ref compress,false);
			orientation = (PageOrientation)store.Serialize("Orientation", orientation, PageOrientation.Default);
			margins = (MarginSettings)store.Serialize("Margins", margins, "MyMargins", DravoTec.WinForms.Internal.ObjFlags.DotNet);
			store.Serialize("DrawBackground", ref drawBackground,false);
		}
		private void createDocument()
		{
			// Reuses an existing document so settings made through Document survive until the next
			// print call disposes it.
			if (doc != null)
				return;
			doc = new PrintDocument();
			if (chartControl.ShouldSerializeTitles() && chartControl.Titles[0] != null)
				doc.DocumentName = chartControl.Titles[0].Text;
			else
				doc.DocumentName = ambient.GetStringFromTable("Chart");
			// Default orientation leaves the printer's own choice untouched.
			if (orientation != PageOrientation.Default)
				doc.DefaultPageSettings.Landscape = orientation==PageOrientation.Landscape;
			if (margins != null)
				doc.DefaultPageSettings.Margins = (System.Drawing.Printing.Margins)margins;
			doc.BeginPrint += new PrintEventHandler(PrintDoc_BeginPrint);
			doc.EndPrint += new PrintEventHandler(PrintDoc_EndPrint);
			doc.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPage);
			printingSelection = false;
		}
		/// <summary>
		///  Gets a reference to the underlying <see cref="PrintDocument"/> object.
		///  This can be useful to customize print options such <see cref="DefaultPaperSize"/> and 
		///  <see cref="PrinterSettings"/> directly.
		///  For more info refer to the .NET framework documentation.
		/// </summary>
		public PrintDocument Document {
			get { 
				if(doc == null)
					createDocument();
				return doc; 
			}
			set { 
				// Replacing the document disposes the old one; the new one gets no print handlers
				// attached by this class.
				if (doc != null)
					doc.Dispose();
				doc = value; 
			}
		}
		///<summary>
		/// Prints the chart immediately, using default settings and printing all pages.
		/// </summary>
		public void Print() {
			Print(0, 0);
		}
		///<summary>
		/// Prints the chart immediately, using default settings and from the specified to the specified page.
		/// <param name="fromPage">Specifies the initial page to be printed.</param>
		/// <param name="toPage">Specifies the last page to be printed.</param>
		/// </summary>
		/// <remarks>
		/// Passing -1 for both pages prints only the current view of the chart.
		/// </remarks>
		public void Print(int fromPage, int toPage) {
			createDocument();
			// -1 for both bounds selects a current-view print; other negative values leave that
			// bound unchanged.
			if ((fromPage==-1)&&(toPage==-1)){
				// current view only
				printingSelection = true;
			}else{
				if (fromPage>=0){
					// user specified start page
					doc.PrinterSettings.FromPage = fromPage;
				}
				if (toPage>=0){
					// user specified last page
					doc.PrinterSettings.ToPage = toPage;
				}
			}
				
			doc.Print();
			// The document is discarded after every print, so the next call builds a fresh one
			// from the stored margins and orientation.
			doc.Dispose();
			doc = null;
		}
		///<summary>
		/// Shows the print dialog, and then 
		/// prints the chart.
		/// </summary>
		/// <returns>The result of the print dialog.</returns>
		public DialogResult PrintDialog() {
			return PrintDialog(false);
		}
		///<summary>
		/// Shows the print dialog to let the user select page ranges or the chart
		/// as selection, and then prints the chart.
		/// <param name="fromTo">If true, user can select a range of pages to be printed.</param>
		/// </summary>
		/// <returns>The result of the print dialog.</returns>
		/// <remarks>
		/// When printing current selection, only the current view of the chart is printed.
		/// <para>Use <see cref="PrintDialog()"/> to print without selecting a page range.</para>
		/// </remarks>
		public DialogResult PrintDialog(bool fromTo) {
			createDocument();
			DialogResult result;
			PrintDialog dlg = new PrintDialog();
			dlg.Document = doc;
			dlg.AllowSomePages = fromTo;
			dlg.AllowSelection = true;
			result = dlg.ShowDialog();
			if (result == DialogResult.OK){
				// The dialog may change the document's settings; the print range decides between a
				// selection and a paged print.
				doc = dlg.Document;
				printingSelection = dlg.PrinterSettings.PrintRange==PrintRange.Selection;
				doc.Print();
			}
			dlg.Dispose();
			// The document is dropped whether or not the user confirmed.
			doc.Dispose();
			doc = null;
			return result;
		}
		///<summary>
		/// Shows the standard print preview dialog, and then 
		/// prints the chart.
		/// </summary>
		/// <returns>The result of the print dialog.</returns>
		public System.Windows.Forms.DialogResult PrintPreview() 
		{
			createDocument();
			DialogResult result;
			PrintPreviewDialog dlg = new PrintPreviewDialog();
			dlg.Document = doc;
			result = dlg.ShowDialog();
			dlg.Dispose();
			doc.Dispose();
			doc = null;
			return result;
		}
		/// <summary>
		///  Shows the <see cref='PageSetupDialog'/> to adjust page related settings like margins.
		/// </summary>
		/// <returns>The result of the print dialog.</returns>
		public DialogResult PageSetup() {
			DialogResult result;
			PageSetupDialog dlg = new PageSetupDialog();
			// Only margins and orientation are editable here; the results are stored and used by
			// the next document created, not the current one.
			PageSettings pageSettings = new PageSettings();
			if (Margins!=null){
				pageSettings.Margins = Margins;
			}
			if (orientation != PageOrientation.Default)
				pageSettings.Landscape = orientation==PageOrientation.Landscape;
			dlg.PageSettings = pageSettings;
			dlg.AllowPaper = false;
			dlg.AllowPrinter = false;
			result = dlg.ShowDialog();
			if (result == DialogResult.OK){
				margins = new MarginSettings(pageSettings.Margins);
				orientation = pageSettings.Landscape?PageOrientation.Landscape:PageOrientation.Portrait;
			}
			dlg.Dispose();
			return result;
		}
		private void PrintDoc_BeginPrint(object source, PrintEventArgs ev) {
			Axis[] axises;
			int idx = 0;
			chartControl.BeginUpdate();
			// IgnoreLayout is lowered here and raised again in EndPrint; the two handlers must
			// stay paired or the count drifts.
			chartControl.Frame.IgnoreLayout--;
			// Styles and axis scroll positions are saved so EndPrint can undo the Compress,
			// Monochrome and paging changes.
			oldStyles = chartControl.ExtraStyle;
			axises = chartControl.GetAllAxes(true);
			scrollPositions = new int[axises.Length];
			foreach(Axis axis in axises)
			{
				// Null axes are skipped, and EndPrint restores in the same order with the same
				// null checks, so indexes line up only if the axis list is unchanged during the
				// job.
				if (axis != null)
					scrollPositions[idx++] = axis.ScrollPosition;
			}
			if (printingSelection){
				// A selection print is always exactly one page showing the current view.
				fromPage = toPage = 1;
			}else{
				fromPage = doc.PrinterSettings.FromPage;
				toPage = doc.PrinterSettings.ToPage;
				// PrinterSettings.FromPage is 0 when no range was chosen, so printing starts at
				// page 1.
				if (fromPage<=0){
					fromPage = 1;
				}
			}
			ScaleInfoBase scaleInfo = ambient.ScaleInfo;
			if (useDriverResolution)
			{
				scaleInfo.m_nLogX = (short)doc.DefaultPageSettings.PrinterResolution.X;
				scaleInfo.m_nLogY = (short)doc.DefaultPageSettings.PrinterResolution.Y;
			}
			else
			{
				// Zero resolution values select the default screen scaling.
				scaleInfo.m_nLogX = 0;
				scaleInfo.m_nLogY = 0;
			}
			if (compress)
			{
				chartControl.ExtraStyle &= ~ChartStyles.RasterPixels;
			}
			// Monochrome is applied only when the printer lacks color and ForceColors is off.
			if(!forceColors && !doc.PrinterSettings.SupportsColor)
			{
				chartControl.ExtraStyle |= ChartStyles.Monochrome;
			}
			internalInternalPainting = true;
		}

		private void PrintDoc_EndPrint(object source, PrintEventArgs ev) {
			Axis[] axises;
			int idx=0;
			ScaleInfoBase scaleInfo = ambient.ScaleInfo;
			// Resolution is reset before restoring styles so later screen painting is not scaled
			// for the printer.
			scaleInfo.m_nLogX = scaleInfo.m_nLogY = 0;
			chartControl.ExtraStyle = oldStyles;
			{
				axises = chartControl.GetAllAxes(true);
				foreach(Axis axis in axises)
				{
					if (axis != null)
						axis.ScrollPosition = scrollPositions[idx++];
				}
			}
			// Closes the paint begun on the first page and hands back the layout flags saved
			// there.
			chartControl.Frame.EndPaint(null, layoutFlags2); 
			chartControl.Frame.IgnoreLayout ++;
			// CancelUpdate ends the BeginUpdate from BeginPrint.
			chartControl.CancelUpdate();
		}

		private void PrintDoc_PrintPage(object source, PrintPageEventArgs ev) {
			IGraphicsEx g;
			PaintBar paintMode;
			Rectangle marginBounds = ev.MarginBounds;
			ScaleInfoBase scaleInfo = ambient.ScaleInfo;
			if (useDriverResolution)	
			{
				ev.Graphics.PageUnit = GraphicsUnit.Pixel;
				Rectangle bounds = marginBounds;
				// Margin bounds arrive in hundredths of an inch; scaling by the printer DPI over
				// 100 gives device pixels, e.g. X=50 at 600 DPI becomes 300.
				marginBounds.X = AxisFormatHelper.MulDiv(bounds.X, scaleInfo.m_nLogX, 100);
				marginBounds.Width = AxisFormatHelper.MulDiv(bounds.Width, scaleInfo.m_nLogX, 100);
				marginBounds.Y = AxisFormatHelper.MulDiv(bounds.Y, scaleInfo.m_nLogY, 100);
				marginBounds.Height = AxisFormatHelper.MulDiv(bounds.Height, scaleInfo.m_nLogY, 100);
			}
			// Per-page drawing works in printer pixels when UsePrinterResolution is on; otherwise
			// the default page unit of hundredths of an inch is kept.
			g = new GraphicsEx(ev.Graphics);
			paintMode = PaintBar.Printing|PaintBar.NoFocusRect;
			if(drawBackground)
				paintMode |= PaintBar.PaintBackColor|PaintBar.PaintParentFlips;
			// Only the first page of a job sets the layout and clamps the page range; the flag is
			// raised again by BeginPrint for each new job.
			if (this.internalInternalPainting){
				this.internalInternalPainting = false;
				RepaintFlags repaintFlags = 
					RepaintFlags.DataUpdatePoints|RepaintFlags.DataUpdateStats|
					RepaintFlags.DataUpdateRefLine|RepaintFlags.DataUpdateLogic|RepaintFlags.DataUpdateBasePoints;
				this.chartControl.RecalculateData(repaintFlags);
				chartControl.Frame.BeginPaint(g, ref marginBounds, paintMode, out layoutFlags, out layoutFlags2);
				int numStrips = 0;
				if (scaleInfo.m_nNumMark != 0)
				{
					// One strip per m_nNumMark points, rounded up, plus one; e.g. ScrollSize 25
					// with 10 marks per view gives 3 + 1 = 4 strips. When m_nNumMark is zero the
					// count stays 0 and the range collapses to page 0.
					numStrips = 
						(chartControl.AxisX.ScrollSize + scaleInfo.m_nNumMark - 1) / 
						scaleInfo.m_nNumMark + 1;
				}
				// A ToPage of zero or past the last strip means "through the last strip".
				if ((toPage<=0)||(toPage>numStrips)){
					toPage = numStrips;
				}
				if(fromPage>toPage){
					fromPage = toPage;
				}
				curPage = fromPage;
			}
			if (!printingSelection){
				// Each page scrolls the X axis to the strip for its page, so page 1 is position 0;
				// a selection print keeps the current scroll position.
				chartControl.AxisX.ScrollPosition = (int)((curPage - 1) * scaleInfo.m_nNumMark / Math.Abs(chartControl.AxisX.MinorStep));
			}
			this.chartControl.Frame.DoPaint(g, ref marginBounds, paintMode, layoutFlags);
			this.curPage++;
			// Pages after the first reuse the layout flags produced by BeginPaint on the first
			// page.
			ev.HasMorePages = curPage <= toPage;
			return;
		}
		
		/// <summary>
		///  Gets or sets a flag indicating whether colors are kept when printing to a printer that does not support color.
		/// </summary>
		public bool ForceColors {
			get { return this.forceColors; }
			set 
			{
				this.forceColors = value;
			}
		}
		/// <summary>
		///  Gets or sets a flag which disables use of raster pixels while printing.
		/// </summary>
		public bool Compress {
			get { return this.compress; }
			set 
			{
				this.compress = value;
			}
		}
		/// <summary>
		///  Gets or sets a flag indicating whether to use the printer resolution instead of the default 96 DPI resolution.
		/// </summary>
		public bool UsePrinterResolution {
			get { return this.useDriverResolution; }
			set 
			{
				this.useDriverResolution = value;
			}
		}
		/// <summary>
		///  Gets or sets the print page orientation.
		/// </summary>
		public PageOrientation Orientation {
			get { return this.orientation; }
			set 
			{
				this.orientation = value;
			}
		}
		/// <summary>
		///  Gets or sets the page print margins.
		/// </summary>
		public System.Drawing.Printing.Margins Margins {
			get { return this.margins; }
			set { this.margins = new MarginSettings(value); }
		}
		/// <summary>
		///  Gets or sets a flag instructing the control to print the background.
		/// </summary>
		public bool DrawBackground {
			get { return this.drawBackground; }
			set
			{
				this.drawBackground = value;
			}
		}
		/// <summary>
		///  Gets the index of the page currently being printed.
		/// </summary>
		public int CurrentPage 
		{
			get {return curPage;}
		}
	}
}
