/*
 * Keeps a chart's command bar in step with the chart's settings and carries out the chart's
 * commands. Attach stores the chart and subscribes to the command collection's command, measure
 * and draw events, so it must run before any other member is used. RefreshCommands, driven by
 * repaint bit flags, sets each command's checked and enabled state by collection index, which is
 * the command id minus 29440. A command event enters through OnCommandEvent2: HandleCommand first
 * offers it to the chart's user and internal command events, then ExecuteCommand and
 * ExecuteStandardCommand toggle settings, zoom, rotate, print, import or export. OnMeasureItem and
 * OnDrawItem size and paint the palette and color picker items.
 */
namespace DravoTec.WinForms
{
	using global::System;
	using global::System.Diagnostics;
	using global::System.Diagnostics.CodeAnalysis;
	using global::System.Drawing;
	using global::System.Drawing.Printing;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Resources;
	using global::System.Runtime.CompilerServices;
	using global::System.Security;
	using global::System.Text;
	using global::System.Windows.Forms;
	using global::DravoTec.WinForms;
	using global::DravoTec.WinForms.Internal;
	using ChartInternal = global::DravoTec.WinForms.Internal;

	/// <summary>
	/// One instance serves one chart; the chart and ambient fields hold the same object, seen
	/// through its class and through the IAmbient interface.
	/// </summary>
	internal class ChartCommandHandler
	{
		internal ChartCommandHandler()
		{
		}

		/// <summary>
		/// Both fields are set before the handlers are hooked, because the handlers read them as
		/// soon as an event fires.
		/// </summary>
		internal void Attach(Chart chart)
		{

			this.chart = chart;

			this.ambient = chart;
			ChartInternal.ICommandCollection dCommands = this.chart.Commands;
			dCommands.CommandEvent += new ChartInternal.CommandEventHandler(this.OnCommandEvent2);
			dCommands.MeasureItem += new ChartInternal.MeasureItemCmdEventHandler(this.OnMeasureItem);
			this.HookDrawItem(dCommands);
		}

		/// <summary>
		/// Syncs the six axis commands for one axis; isYAxis true picks the Y axis and its group
		/// starting at AxisGrid, false picks the X axis and its group starting at AxisXGrid. Both
		/// groups must be six consecutive ids in the order grid, interlaced, visible, labels,
		/// angle, two levels, since the id is simply incremented. All six are enabled only when the
		/// current gallery type has axes.
		/// </summary>
		internal void UpdateCommandStates(ChartInternal.ICommandCollection commands, bool isYAxis)
		{

			Axis dAxis;
			CommandId dCom;
			if (isYAxis)
			{
				dAxis = this.chart.AxisY;
				dCom = CommandId.AxisGrid;
			}
			else
			{
				dAxis = this.chart.AxisX;
				dCom = CommandId.AxisXGrid;
			}
			bool dFlag1 = (this.ambient.GlobalAttributes.typeProp & GalleryProp.Axis) != 0;
			// Command ids start at 29440, so subtracting it gives the index in the collection.
			Command command = commands.GetCommandFromIndex((int)dCom - 29440);
			command.Checked = dAxis.Grids.Major.Visible;
			command.Enabled = dFlag1;
			dCom = dCom + 1;
			command = commands.GetCommandFromIndex((int)dCom - 29440);
			command.Checked = dAxis.Grids.Interlaced;
			command.Enabled = dFlag1;
			dCom = dCom + 1;
			command = commands.GetCommandFromIndex((int)dCom - 29440);
			command.Checked = dAxis.Visible;
			command.Enabled = dFlag1;
			dCom = dCom + 1;
			command = commands.GetCommandFromIndex((int)dCom - 29440);
			command.Checked = (dAxis.Style & AxisStyles.HideText) == 0;
			command.Enabled = dFlag1;
			dCom = dCom + 1;
			command = commands.GetCommandFromIndex((int)dCom - 29440);
			// Any label angle other than zero counts as checked.
			command.Checked = dAxis.LabelAngle != 0;
			command.Enabled = dFlag1;
			dCom = dCom + 1;
			command = commands.GetCommandFromIndex((int)dCom - 29440);
			command.Checked = !((dAxis.Style & AxisStyles.Show2Levels) == 0);
			command.Enabled = dFlag1;
		}

		/// <summary>
		/// Checks the command when the bar is visible and returns that same state to the caller.
		/// </summary>
		static internal bool SetBarChecked(ChartInternal.ICommandCollection commands, IDockableBar bar, CommandId commandId)
		{
			bool dFlag;
			Command command = commands.GetCommandFromIndex((int)commandId - 29440);
			command.Checked = dFlag = ChartInternal.CommandBuilder.IsBarVisible(bar);
			return dFlag;
		}

		/// <summary>
		/// Each bit of flags selects one group of commands to resync, so a caller can refresh only
		/// what changed. Nothing is done when the chart reports its commands need no serializing.
		/// </summary>
		internal void RefreshCommands(ChartInternal.RepaintFlags flags)
		{
			Command command;

			ChartInternal.ICommandCollection dCommands;
			Gallery gal;
			int dGallery;
			bool dFlag;
			double dPDouble;

			if (!this.chart.ShouldSerializeCommands())
			{
				return;
			}
			dCommands = this.chart.Commands;
			if (((int)flags & 131072) != 0)
			{
				// Gallery values up to 20 are mapped by CommandBuilder; larger values are treated
				// as command ids and looked up directly, and if the id is not found (-1) no
				// command is checked.
				if ((int)(gal = this.ambient.GlobalAttributes.gallery) <= 20)
				{
					command = ChartInternal.CommandBuilder.GetGalleryCommand(dCommands, gal);
				}
				else
				{
					command = null;
					if ((dGallery = dCommands.GetCommandIndexFromID((int)this.ambient.GlobalAttributes.gallery)) != -1)
					{
						command = dCommands.GetCommandFromIndex(dGallery);
					}
				}
				if (command != null)
				{
					command.Checked = true;
				}
			}
			dFlag = (this.ambient.GlobalAttributes.typeProp & GalleryProp.Axis) != 0;
			if (((int)flags & 65536) != 0)
			{
				command = dCommands.GetCommandFromIndex(0x19);
				command.Enabled = this.chart.IsAllowed(AllowChanges.Fonts);
				bool dAllowClipboard = this.chart.IsAllowed(AllowChanges.Clipboard);
				command = dCommands.GetCommandFromIndex(0x11);
				command.Enabled = dAllowClipboard;
				bool dAllowPrint = this.chart.IsAllowed(AllowChanges.Print);
				command = dCommands.GetCommandFromIndex(0x02);
				command.Enabled = dAllowPrint;
				command = dCommands.GetCommandFromIndex(0x03);
				command.Enabled = dAllowPrint;
				command = dCommands.GetCommandFromIndex(0x68);
				command.Enabled = dAllowPrint;
				command = dCommands.GetCommandFromIndex(0x04);
				command.Enabled = dAllowPrint;
				// Stacked, axes style and fill mode each own a run of consecutive commands whose
				// offset equals the enum value, matching ExecuteCommand, which assigns the
				// sub-position back as the enum. For example, a Stacked value of 1 selects index
				// 0x3d + 1 = 62.
				command = dCommands.GetCommandFromIndex((int)(0x3d + this.chart.AllSeries.Stacked));
				command.Checked = true;
				command = dCommands.GetCommandFromIndex((int)(this.chart.AxesStyle + 0x40));
				command.Checked = true;
				command = dCommands.GetCommandFromIndex((int)(this.ambient.GlobalAttributes.fillMode + 0x44));
				command.Checked = true;
				command = dCommands.GetCommandFromIndex(0x4D);
				command.Checked = this.chart.Antialiasing;
				command = dCommands.GetCommandFromIndex(0x52);
				command.Enabled = dFlag;
				command = dCommands.GetCommandFromIndex(0x5F);
				command.Enabled = dFlag;
				command = dCommands.GetCommandFromIndex(0x1a);
				command.Checked = this.ambient.GlobalAttributes.pointLabels.visible;
				// A bar is passed only when the chart says it should be serialized; otherwise null
				// is passed in its place.
				ChartCommandHandler.SetBarChecked(dCommands, this.chart.ShouldSerializeToolBar() ? this.chart.ToolBar : null, CommandId.ToolBar);
				ChartCommandHandler.SetBarChecked(dCommands, this.chart.ShouldSerializeMenuBar() ? this.chart.MenuBar : null, CommandId.MenuBar);
				ChartCommandHandler.SetBarChecked(dCommands, this.chart.ShouldSerializeDataGrid() ? this.chart.DataGrid : null, CommandId.DataGrid);
				ChartCommandHandler.SetBarChecked(dCommands, this.chart.ShouldSerializeLegendBox() ? this.chart.LegendBox : null, CommandId.LegendBox);
				command = dCommands.GetCommandFromIndex(0x4C);
				command.Enabled = this.chart.Personalize.CanRestore;
				command = dCommands.GetCommandFromIndex(75);
				command.Enabled = this.chart.Personalize.Enabled;
				command = dCommands.GetCommandFromIndex(74);
				command.Enabled = this.chart.Personalize.Enabled;
				command = dCommands.GetCommandFromIndex(10);
				// Title editing is enabled only when titles may be changed and either no title
				// exists yet or the first one is not rich text.
				command.Enabled = this.chart.IsAllowed(AllowChanges.Titles) && (this.chart.Titles.Count == 0 || !this.chart.Titles[0].RichText);
				command = dCommands.GetCommandFromIndex(97);
				((ICommand)command).State = (CommandStates)6;
				command = dCommands.GetCommandFromIndex(98);
				((ICommand)command).State = (CommandStates)6;
			}
			// Both axes are synced here (none while the Y axes are cleared for a rebuild), and for
			// date labels the compaction command nearest the current interval is checked.
			if (((int)flags & 524288) != 0 && this.chart.AxesY.Count > 0)
			{
				this.UpdateCommandStates(dCommands, true);
				this.UpdateCommandStates(dCommands, false);
				if (this.chart.AxisX.LabelsFormat.IsDate)
				{
					dPDouble = this.chart.Data.CompactedBy;
					int dnPos1 = 0;

					// Finds the first interval at or above CompactedBy; with CompactedBy 7 the
					// loop stops at index 2 and checks command 0x77 + 2. A value above every entry
					// leaves the index at 0, so the first command is checked. The search needs
					// compactIntervals in ascending order.
					for (int iIndex = 0; iIndex < this.compactIntervals.Length; iIndex++)
					{
						if (this.compactIntervals[iIndex] >= dPDouble)
						{
							dnPos1 = iIndex;
							break;
						}
					}
					command = dCommands.GetCommandFromIndex(0x77 + dnPos1);
					command.Checked = true;
				}
			}
			if (((int)flags & 262144) != 0)
			{
				bool dFlag1 = this.chart.View3D.Enabled;
				command = dCommands.GetCommandFromIndex(5);
				command.Checked = dFlag1;
				command.Enabled = (this.ambient.GlobalAttributes.typeProp & (GalleryProp.No3D)) == 0 && this.chart.IsAllowed(AllowChanges.View3D);
				// Rotation is offered only when 3D is on, rotating is allowed, and the gallery
				// type forbids neither 3D nor the 3D view.
				bool dFlag2 = dFlag1 && this.chart.IsAllowed(AllowChanges.Rotate) && (this.ambient.GlobalAttributes.typeProp & (GalleryProp.No3D | GalleryProp.No3DView)) == 0;
				command = dCommands.GetCommandFromIndex(0x51);
				command.Enabled = dFlag2;
				command.Checked = this.chart.View3D.Rotated;
				// Commands 80 and 79 additionally need the view to be rotated already.
				dFlag2 &= this.chart.View3D.Rotated;
				command = dCommands.GetCommandFromIndex(80);
				command.Enabled = dFlag2;
				command = dCommands.GetCommandFromIndex(79);
				command.Enabled = dFlag2;
				command = dCommands.GetCommandFromIndex(0x7);
				command.Checked = this.chart.View3D.Cluster;
				command.Enabled = dFlag1 && (this.ambient.GlobalAttributes.typeProp & (GalleryProp.MustCluster | GalleryProp.NoCluster)) == 0;
			}
			// The mask 327680 is 65536 | 262144, so the zoom command is refreshed when either of
			// those groups is refreshed.
			if (((int)flags & 327680) != 0)
			{
				command = dCommands.GetCommandFromIndex(0x08);
				// Zoom needs a gallery with axes or one that forces zoom, and is never available
				// while the 3D view is rotated.
				command.Enabled = (dFlag || (this.ambient.GlobalAttributes.typeProp & GalleryProp.ForcesZoom) != 0) && !this.chart.View3D.Rotated;
				command.Checked = this.chart.Zoom;
			}
		}

		/// <summary>
		/// Returns true when the command was fully handled here. redraw starts true and is later read
		/// by OnCommandEvent2; notifications (nNotify other than 0) return false with redraw false, so
		/// ExecuteCommand still answers them without the follow-up call.
		/// </summary>
		internal bool HandleCommand(ChartInternal.CommandsEventArgs e, out bool redraw)
		{
			redraw = true;
			if (e.nNotify != 0)
			{
				redraw = false;
				return false;
			}
			// A pending repaint is dealt with before the command runs and the flag is cleared so
			// it happens once.
			if (this.RepaintPending)
			{
				this.chart.Redraw(false);
				this.RepaintPending = false;
			}
			if (e.nID <= 30207)
			{
				CommandUIEventArgs dUIArgs = new CommandUIEventArgs(e.nID, e.nID2, e.uiObject);
				// Ids below 29440 are user commands: they are raised to the chart and always count
				// as handled. Ids 29440 to 30207 go to the internal command event and stop here
				// only if a listener set Handled.
				if (e.nID < 29440)
				{
					this.chart.OnUserCommand(dUIArgs);
					return true;
				}
				this.chart.OnInternalCommand(dUIArgs);
				if (dUIArgs.Handled)
				{
					return true;
				}
			}
			this.chart.BeginCommand();
			return false;
		}

		/// <summary>
		/// The UI object that raised the command gets the first chance to run it; the chart itself,
		/// or no object, goes straight to ExecuteCommand.
		/// </summary>
		internal void OnCommandEvent2(object sender, ChartInternal.CommandsEventArgs e)
		{
			ChartInternal.IUIObject dObject = e.uiObject;
			bool dFlag1;
			if (this.HandleCommand(e, out dFlag1))
			{
				return;
			}
			if (dObject == null || dObject == this.chart.DrawWindow)
			{
				this.ExecuteCommand(sender, e, ref dFlag1);
			}
			else
			{
				// bContinue is cleared first so the object must explicitly set it to let the
				// default handling run as well.
				e.bContinue = false;
				dObject.OnCommandEvent(sender, e, ref dFlag1);
				if (e.bContinue)
				{
					this.ExecuteCommand(sender, e, ref dFlag1);
				}
			}
			// dFlag1 may have been cleared by the command, for example after dialogs, printing or
			// exports.
			if (dFlag1)
			{
				this.chart.EndCommand();
			}
		}

		/// <summary>
		/// nID2 carries the position within a command group (gallery, color, palette, compaction,
		/// stacked, axes, fill mode), and nNotify tells a real selection (0) apart from size and
		/// count queries. redraw is set to false for commands that need no follow-up after they run.
		/// </summary>
		internal void ExecuteCommand(object sender, ChartInternal.CommandsEventArgs e, ref bool redraw)
		{
			string[] dNames;
			CommandId dID = (CommandId)e.nID;
			int dnPos = e.nID2;
			int dnPos2;
			switch (dID)
			{
				case CommandId.Line:
					this.chart.ApplyGalleryCommand(-1, 29481 + dnPos);
					return;
				case CommandId.Show3D:
					this.chart.View3D.Enabled = !this.chart.View3D.Enabled;
					return;
				case CommandId.Cluster:
					this.chart.View3D.Cluster = !this.chart.View3D.Cluster;
					return;
				case CommandId.Zoom:
					this.chart.Zoom = !this.chart.Zoom;
					return;
				case CommandId.DataGrid:
					this.chart.DataGrid.Visible = !this.chart.DataGrid.Visible;
					return;
				case CommandId.ToolBar:
					this.chart.ToolBar.Visible = !this.chart.ToolBar.Visible;
					return;
				case CommandId.MenuBar:
					this.chart.MenuBar.Visible = !this.chart.MenuBar.Visible;
					return;
				case CommandId.LegendBox:
					this.chart.LegendBox.Visible = !this.chart.LegendBox.Visible;
					return;
				case CommandId.PointLabels:
					this.chart.AllSeries.PointLabels.Visible = !this.chart.AllSeries.PointLabels.Visible;
					return;
				case CommandId.Gallery:
					if (e.nNotify == 0)
					{
						this.chart.ApplyGalleryCommand(-1, dnPos);
					}
					return;
				case CommandId.Color:
					if (e.nNotify == 0)
					{
						this.chart.BackColor = this.ambient.GetPaletteColor(dnPos);
					}
					return;
				case CommandId.Zoom100:
					this.chart.Zoom = false;
					return;
				case CommandId.Zoom150:
					this.chart.ZoomToPercentage(150);
					return;
				case CommandId.Zoom200:
					this.chart.ZoomToPercentage(200);
					return;
				case CommandId.Zoom400:
					this.chart.ZoomToPercentage(400);
					return;
				// Position 0 undoes compaction; any other position compacts by that entry of
				// compactIntervals, so it must be below the array's length of six.
				case CommandId.CompactNone:
					if (dnPos == 0)
					{
						this.chart.Data.UndoCompact();
					}
					else
					{
						this.chart.Data.Compact(this.compactIntervals[dnPos]);
					}
					return;
				case CommandId.StackedNo:
					this.chart.AllSeries.Stacked = (Stacked)dnPos;
					return;
				case CommandId.AxesNone:
					this.chart.AxesStyle = (AxesStyle)dnPos;
					return;
				case CommandId.FillModeSolid:
					this.chart.AllSeries.FillMode = (FillMode)dnPos;
					return;
				case CommandId.LoadPersonalized:
					this.chart.Personalize.Load();
					return;
				case CommandId.SavePersonalized:
					this.chart.Personalize.Save();
					redraw = false;
					return;
				case CommandId.RestoreDefaults:
					this.chart.Personalize.RestoreDefault();
					return;
				case CommandId.Antialiasing:
					this.chart.Antialiasing = !this.chart.Antialiasing;
					return;
				case CommandId.PaletteSelector:
					dNames = ((ChartInternal.IContainerX)this.chart).PaletteNames;
					// Notify 0 applies the palette at the chosen position, 1 reports a single row
					// holding one cell per palette, and 2 reports the palette count in nID2; other
					// values are ignored.
					switch ((int)e.nNotify)
					{
						case 0:
							this.chart.Palette = dNames[dnPos];
							return;
						case 1:
							e.size = new Size(dNames.Length, 1);
							return;
						case 2:
							e.nID2 = dNames.Length;
							return;
					}
					return;
				case CommandId.RotateX:
					dnPos2 = this.chart.View3D.AngleX;
					// Shift steps backwards. AngleX skips the band between 90 and 270: going up,
					// 75 becomes 90 and then 270; going down, 270 jumps to 90.
					if (this.IsShiftPressed())
					{
						if (dnPos2 != 270)
						{
							dnPos2 -= RotationStep;
						}
						else
						{
							dnPos2 = 90;
						}
					}
					else
					{
						if (dnPos2 != 90)
						{
							dnPos2 += RotationStep;
						}
						else
						{
							dnPos2 = 270;
						}
					}
					this.chart.View3D.AngleX = dnPos2;
					return;
				case CommandId.RotateY:
					// AngleY steps up or down by RotationStep with no wrapping done here.
					dnPos2 = this.chart.View3D.AngleY;
					if (this.IsShiftPressed())
					{
						dnPos2 -= RotationStep;
					}
					else
					{
						dnPos2 += RotationStep;
					}
					this.chart.View3D.AngleY = dnPos2;
					return;
				case CommandId.View3D:
					this.chart.View3D.Rotated = !this.chart.View3D.Rotated;
					return;
				case CommandId.AxisGrid:
				case CommandId.AxisInterlaced:
				case CommandId.AxisVisible:
				case CommandId.AxisShowLabels:
				case CommandId.AxisVertical:
				case CommandId.Axis2Levels:
					((ChartInternal.IUIObject)this.chart.AxisY).OnCommandEvent(sender, e, ref redraw);
					return;
				case CommandId.AxisXGrid:
				case CommandId.AxisXInterlaced:
				case CommandId.AxisXVisible:
				case CommandId.AxisXShowLabels:
				case CommandId.AxisXVertical:
				case CommandId.AxisX2Levels:
					// Moves the id down by 6 (29529 minus 29523) so the X axis receives the
					// matching id from the Y-axis group, which both axes understand.
					e.nID = (int)dID - 29529 + 29523;
					((ChartInternal.IUIObject)this.chart.AxisX).OnCommandEvent(sender, e, ref redraw);
					return;
				default:
					this.ExecuteStandardCommand(e, ref redraw);
					return;
			}
		}

		/// <summary>
		/// Only the palette selector items get a custom size, 90 by 20 logical units converted to
		/// screen pixels.
		/// </summary>
		internal void OnMeasureItem(object sender, ChartInternal.MeasureItemCmdEventArgs e)
		{
			CommandId dCom = (CommandId)e.Index;
			if (dCom != CommandId.PaletteSelector)
			{
				return;
			}
			e.ItemWidth = ScaleInfoBase.LogicalToScreen(90);
			e.ItemHeight = ScaleInfoBase.LogicalToScreen(20);
		}

		private void HookDrawItem(ChartInternal.ICommandCollection commands)
		{
			commands.DrawItem += new ChartInternal.DrawItemCmdEventHandler(this.OnDrawItem);
		}

		private bool IsShiftPressed()
		{
			return (Control.ModifierKeys & Keys.Shift) != 0;
		}

		/// <summary>
		/// Handles the commands that open dialogs, print, import or export; permission and printer
		/// errors are caught and reported through the chart instead of being thrown.
		/// </summary>
		private void ExecuteStandardCommand(ChartInternal.CommandsEventArgs e, ref bool redraw)
		{
			CommandId dID = (CommandId)e.nID;
			switch (dID)
			{
				case CommandId.FirstPredefined:
					this.ImportData();
					return;
				case CommandId.ExportFile:
					redraw = false;
					this.ExportData();
					return;
				case CommandId.Print:
					redraw = false;
					try
					{
						this.chart.Printer.Print();
					}
					catch (SecurityException dex)
					{
						this.ShowPermissionError(dex);
					}
					catch (InvalidPrinterException dex1)
					{
						this.chart.DisplayError(dex1.Message, null);
					}
					return;
				case CommandId.PrintDialog:
					redraw = false;
					try
					{
						this.chart.Printer.PrintDialog();
					}
					catch (SecurityException dex)
					{
						this.ShowPermissionError(dex);
					}
					return;
				case CommandId.PageSetup:
					try
					{
						this.chart.Printer.PageSetup();
					}
					catch (InvalidPrinterException dex2)
					{
						this.chart.DisplayError(dex2.Message, null);
					}
					return;
				case CommandId.Rotate:
				case CommandId.Options:
					redraw = false;
					((ChartInternal.IAmbient)this.chart).ShowPropertiesDialog(null, 0);
					return;
				case CommandId.EditTitle:
					redraw = false;
					// A title is created first when none exists, because the edit always works on
					// the first title.
					if (this.chart.Titles.Count == 0)
					{
						this.chart.Titles.Add(new TitleDockable());
					}
					this.chart.Titles[0].BeginEdit();
					return;
				case CommandId.PrintPreview:
					redraw = false;
					try
					{
						this.chart.Printer.PrintPreview();
					}
					catch (InvalidPrinterException dex3)
					{
						this.chart.DisplayError(dex3.Message, null);
					}
					return;
				case CommandId.ExportBitmap:
					redraw = false;
					try
					{
						this.chart.Export(FileFormat.Bitmap);
					}
					catch (SecurityException dex)
					{
						this.ShowPermissionError(dex);
					}
					return;
				case CommandId.ExportMetafile:
					redraw = false;
					try
					{
						this.chart.Export(FileFormat.Metafile);
					}
					catch (SecurityException)
					{
						// When a metafile may not be exported, a bitmap export is tried instead,
						// and only its failure shows the permission message.
						try
						{
							this.chart.Export(FileFormat.Bitmap);
						}
						catch (SecurityException dex)
						{
							this.ShowPermissionError(dex);
						}
					}
					return;
				case CommandId.ExportData:
					redraw = false;
					try
					{
						this.chart.Export(FileFormat.Text);
					}
					catch (SecurityException dex)
					{
						this.ShowPermissionError(dex);
					}
					return;
				case CommandId.Font:
					this.chart.Font = AxisFormatHelper.QueryFont(this.chart.Font, ref redraw);
					return;
				case CommandId.AxesOptionsDialog:
					// The follow-up flag is cleared only when the properties dialog returns false.
					if (!((ChartInternal.IAmbient)this.chart).ShowPropertiesDialog(null, 2))
					{
						redraw = false;
					}
					return;
				default:
					return;
			}
		}

		internal void ShowPermissionError(Exception exception)
		{
			this.chart.DisplayError(this.ambient.GetStringFromTable("NoPermission"), null);
		}

		internal void OnDrawItem(object sender, ChartInternal.DrawItemCmdEventArgs e)
		{
			CommandId dCom = (CommandId)e.Index;
			switch (dCom)
			{
				case CommandId.PaletteSelector:
					this.DrawPaletteSelector(e);
					return;
				case CommandId.ColorCombo:
				case CommandId.TextColor:
				case CommandId.Color:
				case CommandId.ColorSelector:
					this.DrawColorItem(e, dCom);
					return;
				default:
					return;
			}
		}

		/// <summary>
		/// Paints a bordered color swatch; items other than the combo are squared to their height,
		/// and all are inset by 3 logical units per side. A negative sub-index draws palette color
		/// 0 unless the edit field supplies a value.
		/// </summary>
		internal void DrawColorItem(ChartInternal.DrawItemCmdEventArgs e, CommandId commandId)
		{
			Rectangle dRect = e.Bounds;
			int dnSubIndex = e.SubIndex;
			ChartInternal.IAmbient dIAmbient = this.ambient;
			Color dItemColor = dIAmbient.GetPaletteColor((dnSubIndex >= 0) ? dnSubIndex : 0);
			ChartInternal.IUIObject dObject = this.chart.DrawWindow.GetLastHitObject();
			if (commandId != CommandId.ColorCombo)
			{
				dRect.Width = dRect.Height;
			}
			int dnInflate = -ScaleInfoBase.LogicalToScreen(3);
			dRect.Inflate(dnInflate, dnInflate);
			if ((e.State & DrawItemCmdState.Disabled) != 0)
			{
				dItemColor = Color.Transparent;
			}
			else if ((e.State & DrawItemCmdState.ComboBoxEdit) != 0)
			{
				if (commandId == CommandId.Color)
				{
					dItemColor = (Color)dObject.GetValue((UIValue)3);
				}
				else if (commandId == CommandId.TextColor)
				{
					dItemColor = (Color)dObject.GetValue((UIValue)4);
				}
				else if (dnSubIndex < 0)
				{
					dItemColor = Color.FromArgb(e.Param);
				}
			}
			Pen dBorderPen;
			// The system pen is shared and must not be disposed, so only the pen created here is
			// disposed below.
			if ((e.State & DrawItemCmdState.Disabled) != 0)
			{
				dBorderPen = SystemPens.ControlDark;
			}
			else
			{
				dBorderPen = new Pen(SystemColors.InactiveBorder);
			}
			SolidBrush dItemColorBrush = new SolidBrush(dItemColor);
			e.Graphics.FillRectangle(dItemColorBrush, dRect);
			e.Graphics.DrawRectangle(dBorderPen, dRect);
			if ((e.State & DrawItemCmdState.Disabled) == 0)
			{
				dBorderPen.Dispose();
			}
			dItemColorBrush.Dispose();
		}

		/// <summary>
		/// The edit field of the palette combo is not drawn; list entries use SubIndex to pick a
		/// palette name, so it must lie within PaletteNames.
		/// </summary>
		internal void DrawPaletteSelector(ChartInternal.DrawItemCmdEventArgs e)
		{
			if ((e.State & DrawItemCmdState.ComboBoxEdit) != 0)
			{
				return;
			}
			AxisFormatHelper.DrawPaletteSample(e.Graphics, e.Bounds, ((ChartInternal.IContainerX)this.chart).PaletteNames[e.SubIndex], (e.State & DrawItemCmdState.Selected) != 0);
		}

		/// <summary>
		/// FilterIndex is 1-based, so the filter entries in the ImportFilter string must list
		/// formats in the same order as dFormats.
		/// </summary>
		internal void ImportData()
		{
			OpenFileDialog dDialog = new OpenFileDialog();
			dDialog.Filter = this.ambient.GetStringFromTable("ImportFilter");
			if (dDialog.ShowDialog() == DialogResult.OK)
			{
				FileFormat[] dFormats = new FileFormat[]
				{
					default(FileFormat),
					FileFormat.Text,
					FileFormat.Xml
				};

				Stream dStream;
				dStream = dDialog.OpenFile();
				try
				{
					this.chart.Import(dFormats[dDialog.FilterIndex - 1], dStream);
				}
				catch (Exception dex)
				{
					this.chart.DisplayError(this.ambient.GetStringFromTable("ErrRead"), dex.Message);
				}
				// Every exception from Import is caught, so the stream is always closed once
				// opened.
				dStream.Close();
			}
		}

		/// <summary>
		/// The ExportFilter entries must match the five formats of dFormats in order, since
		/// FilterIndex minus 1 indexes it.
		/// </summary>
		internal void ExportData()
		{
			SaveFileDialog dDialog = new SaveFileDialog();
			dDialog.Filter = this.ambient.GetStringFromTable("ExportFilter");
			if (dDialog.ShowDialog() == DialogResult.OK)
			{
				FileFormat[] dFormats = new FileFormat[]
				{
					default(FileFormat),
					FileFormat.Text,
					FileFormat.Xml,
					FileFormat.Bitmap,
					FileFormat.Metafile
				};

				Stream dStream;
				dStream = dDialog.OpenFile();
				try
				{
					this.chart.Export(dFormats[dDialog.FilterIndex - 1], dStream);
				}
				catch (Exception dex)
				{
					this.chart.DisplayError(this.ambient.GetStringFromTable("ErrWrite"), dex.Message);
				}
				dStream.Close();
			}
		}

		internal const CommandId ExtraCommandId = (CommandId)29951;

		internal const CommandId SecondExtraCommandId = (CommandId)29952;

		/// <summary>
		/// Amount added to or taken from AngleX and AngleY per rotate command.
		/// </summary>
		private const int RotationStep = 15;

		private Chart chart;

		private ChartInternal.IAmbient ambient;

		/// <summary>
		/// Set by other code to request a repaint; HandleCommand runs it before the next command
		/// and clears it.
		/// </summary>
		internal bool RepaintPending;

		/// <summary>
		/// Ascending intervals for Data.Compact; the position of a compaction command indexes this
		/// array, and RefreshCommands relies on the ascending order in its search.
		/// </summary>
		private double[] compactIntervals = new double[]
		{
			0.0,
			1.0,
			7.0,
			30.0,
			90.0,
			365.0
		};
	}
}
