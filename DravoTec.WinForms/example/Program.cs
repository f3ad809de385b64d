// Puts a chart on a form, gives it three series of data, picks a gallery and saves what it draws
// to <gallery>.png. Usage: ChartExample [gallery] [show]
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		Gallery gallery = args.Length > 0 ? (Gallery)Enum.Parse(typeof(Gallery), args[0], true) : Gallery.Lines;
		Form form = new Form { Text = "Chart example", ClientSize = new Size(640, 480) };
		Chart chart = new Chart { Dock = DockStyle.Fill };
		form.Controls.Add(chart);
		chart.Data.Series = 3;
		chart.Data.Points = 8;
		for (int s = 0; s < 3; s++)
			for (int p = 0; p < 8; p++)
				chart.Data[s, p] = 30 - 10 * s + 5 * Math.Sin(p + s);
		chart.Gallery = gallery;
		using (FileStream file = File.Create(gallery + ".png"))
			chart.Export(FileFormat.Bitmap, file);
		if (args.Length > 1)
			Application.Run(form);
	}
}
