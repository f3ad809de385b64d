/*
 * Two Windows Forms pieces sit over a chart. A small modal dialog offers two radio options and
 * reports through MoreInfoSelected whether the second was chosen. A chart options page builds its
 * controls the first time it becomes visible, then copies the chart's axes, stacking, color,
 * palette and 3D settings into them. The page lets the user set the 3D angles either with two
 * numeric boxes or by dragging a ball across a sphere picture; both paths meet in the
 * angleX/angleY fields and ballPosition. Refresh writes everything back to the chart and repaints
 * it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.UI {
	/// <summary>
	/// Modal dialog whose caller reads MoreInfoSelected after a DialogResult.OK close.
	/// </summary>
	internal sealed class DevStudioPromptDialog : System.Windows.Forms.Form {
		
		private RadioButton showChartRadio, moreInfoRadio;
		private Button okButton;
		
		/// <summary>
		/// Written only in OnOkClick, so it stays false if the dialog is closed any other way.
		/// </summary>
		public bool MoreInfoSelected;

		public DevStudioPromptDialog(Chart ch) {
			// Texts and layout for every named control come from this resource set, looked up per
			// control name through the dialog's type.
			ResourceSet set = ch.CreateResourceSet("UI.DevStudioPrompt", typeof(ResourceSetOptimized));
			ResourceLookup mng = new ResourceLookup(set, typeof(DevStudioPromptDialog));

			ControlFactory.ApplyFormProperties(mng, this);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.SuspendLayout();
			// Adds the four message labels lbMsg1 to lbMsg4; the invariant culture keeps the
			// resource keys independent of the user's locale.
			for (int i = 1; i <= 4; i++)
				this.Controls.Add(ControlFactory.CreateLabel(mng, String.Format(CultureInfo.InvariantCulture, "lbMsg{0}", i)));

			this.showChartRadio = ControlFactory.CreateRadioButton(mng, "rbShowChart");
			this.moreInfoRadio = ControlFactory.CreateRadioButton(mng, "rbMoreInfo");
			this.okButton = ControlFactory.CreateButton(mng, "");

			// OK stays disabled until either radio button is clicked, so the dialog cannot be
			// confirmed before a choice is made.
			this.okButton.Enabled = false;

			// Both radios share one handler that only enables OK; which option was chosen is read
			// later, when OK is clicked.
			EventHandler handler = new EventHandler(this.OnOptionClick);
			this.showChartRadio.Click += handler;
			this.moreInfoRadio.Click += handler;
			this.okButton.Click += new EventHandler(this.OnOkClick);
			this.Controls.AddRange(new Control[] {
								   this.showChartRadio, this.moreInfoRadio, this.okButton
							   });

			this.ResumeLayout();
		}

		private void OnOptionClick(object sender, EventArgs eventArgs) {
			this.okButton.Enabled = true;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			// True only when the more-info radio is checked at the moment OK is pressed; false
			// means the other option was chosen.
			MoreInfoSelected = this.moreInfoRadio.Checked;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	/// <summary>
	/// Options page that edits a Chart passed to Bind; its controls exist only after the page first
	/// becomes visible.
	/// </summary>
	internal sealed class Chart3DOptionsPanel : AxisPageBase {
		private ResourceSet resources;
		private Chart chart;
		private IAmbient ambient;
		
		private GroupBox colorsGroup, effectsGroup;
		private Label axesLabel;

		private CommandComboBox axesCombo;
		private Label stackedLabel;
		private CommandComboBox stackedCombo;
		private CheckBox view3DCheck;
		private CheckBox clusterCheck;
		private CheckBox rotatedCheck;
		private Label insideColorLabel;
		private Label backColorLabel;
		private Label paletteLabel;
		private ComboBox paletteCombo;
		private CommandDropDown backColorDropDown, insideColorDropDown;
		private PictureBox rotatePicture;
		private GroupBox view3DGroup;
		private Label xAngleLabel;
		private NumericUpDown xAngleUpDown;
		private Label yAngleLabel;
		private NumericUpDown yAngleUpDown;
		private CheckBox smoothCheck;
		/// <summary>
		/// Radius of the drag sphere in screen pixels, set in CreateControls and shared by the drag
		/// and ball-position math.
		/// </summary>
		private int radius;
		/// <summary>
		/// Current 3D angles in degrees, normalised into -180..180 and mirrored into the numeric
		/// boxes.
		/// </summary>
		private int angleX;
		private int angleY;
		private Bitmap ballsBitmap;
		/// <summary>
		/// Centre of the ball in rotatePicture coordinates, recomputed by UpdateBallPosition.
		/// </summary>
		private Point ballPosition;
		/// <summary>
		/// The balls bitmap holds two square frames side by side, so its height is also the width
		/// of one frame.
		/// </summary>
		private int ballSize;
		/// <summary>
		/// True from a mouse-down on the ball until the next mouse-up; mouse moves are ignored
		/// otherwise.
		/// </summary>
		private bool dragging;

		public Chart3DOptionsPanel(ResourceSet resources) {
			this.resources = resources;
			ballPosition = new Point();
		}

		public override void Bind(object obj, IUIObject uiobj, ControlFactory origin) {
			// Throws InvalidCastException if obj is not a Chart; the chart also serves as the
			// ambient for strings and palette colors.
			this.chart = (Chart) obj;
			ambient = chart;
			Text = ambient.GetStringFromTable("General");
		}

		public override bool IsValid() {
			return true;
		}

		protected override void OnVisibleChanged(EventArgs ev) {
			// Controls are built once, on the first time the page becomes visible; the Count check
			// stops a rebuild on later shows.
			if (this.Visible && (this.Controls.Count == 0)) {
				this.CreateControls();
			}
		}

		private void CreateControls() {
			this.SuspendLayout();
			ResourceLookup mng = new ResourceLookup(this.resources, typeof(Chart3DOptionsPanel));
			CommandCollection commands = this.chart.Commands;
			this.axesCombo = ControlFactory.CreateCommandComboBox(mng, "cbAxes", commands, -1, 0x40, -1);
			this.axesLabel = ControlFactory.CreateLabel(mng, "lbAxes");
			this.stackedCombo = ControlFactory.CreateCommandComboBox(mng, "cbStacked", commands, -1, 0x3d, -1);
			this.stackedLabel = ControlFactory.CreateLabel(mng, "lbStacked");
			this.clusterCheck = ControlFactory.CreateCheckBox(mng, "checkCluster");
			this.view3DCheck = ControlFactory.CreateCheckBox(mng, "check3D");
			this.rotatedCheck = ControlFactory.CreateCheckBox(mng, "checkRotated");
			this.insideColorLabel = ControlFactory.CreateLabel(mng, "lbInsideColor");
			// Both color editors start from the chart's current colors as ARGB values.
			this.backColorDropDown = ControlFactory.CreateCommandEditor(mng, "cbBackColor", commands, 0x13, this.chart.BackColor.ToArgb());
			this.backColorLabel = ControlFactory.CreateLabel(mng, "lbBackColor");
			this.insideColorDropDown = ControlFactory.CreateCommandEditor(mng, "cbInsideColor", commands, 0x13, this.chart.PlotAreaColor.ToArgb());
			this.paletteLabel = ControlFactory.CreateLabel(mng, "lbPalette");
			this.paletteCombo = ControlFactory.CreateComboBox(mng, "cbPalette");
			this.xAngleLabel = ControlFactory.CreateLabel(mng, "lbXAngle");
			this.xAngleUpDown = ControlFactory.CreateNumericUpDown(mng, "udXAngle");
			this.yAngleLabel = ControlFactory.CreateLabel(mng, "lbYAngle");
			this.yAngleUpDown = ControlFactory.CreateNumericUpDown(mng, "udYAngle");
			this.rotatePicture = ControlFactory.CreatePictureBox(mng, "pictureRotate");
			this.smoothCheck = ControlFactory.CreateCheckBox(mng, "checkSmooth");
			// X ranges from -90 to 90 and Y from -180 to 180, each in steps of 5; LoadValues and
			// the drag code keep the angles inside these ranges.
			this.xAngleUpDown.Increment = new decimal(5);
			this.xAngleUpDown.Maximum = new decimal(90);
			this.xAngleUpDown.Minimum = new decimal(-90);
			this.yAngleUpDown.Increment = new decimal(5);
			this.yAngleUpDown.Maximum = new decimal(180);
			this.yAngleUpDown.Minimum = new decimal(-180);
			this.rotatePicture.Image = (Image) Chart.LoadImage("Rotate.png", true);
			((Bitmap) this.rotatePicture.Image).MakeTransparent(Color.Magenta);
			this.ballsBitmap = (Bitmap) Chart.LoadImage("RotateBalls.png", true);
			this.ballsBitmap.MakeTransparent(Color.Magenta);
			this.ballSize = this.ballsBitmap.Height;
			this.rotatePicture.SizeMode = PictureBoxSizeMode.StretchImage;
			// The sphere radius is a fixed logical size converted to screen pixels, so dragging
			// scales with the display.
			this.radius = ScaleInfoBase.LogicalToScreen(0x37);
			this.effectsGroup = ControlFactory.CreateGroupBox(mng, "groupEffects", new Control[] {
																		  this.axesCombo,
																		  this.axesLabel,
																		  this.stackedCombo,
																		  this.stackedLabel,
																		  this.smoothCheck
																	  });
			this.colorsGroup = ControlFactory.CreateGroupBox(mng, "groupColors", new Control[] {
																		 this.backColorLabel,
																		 this.backColorDropDown,
																		 this.insideColorLabel,
																		 this.insideColorDropDown,
																		 this.paletteLabel,
																		 this.paletteCombo
																	 });
			this.view3DGroup = ControlFactory.CreateGroupBox(mng, "group3D", new Control[] {
																	  this.clusterCheck,
																	  this.view3DCheck,
																	  this.rotatedCheck,
																	  this.xAngleLabel,
																	  this.xAngleUpDown,
																	  this.yAngleLabel,
																	  this.yAngleUpDown,
																	  this.rotatePicture
																  });
			// The palette list is owner-drawn; OnPaletteDrawItem paints a palette sample instead
			// of the plain text.
			this.paletteCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.paletteCombo.DrawItem += new DrawItemEventHandler(this.OnPaletteDrawItem);
			this.xAngleUpDown.ValueChanged += new EventHandler(this.OnXAngleChanged);
			// LostFocus also re-reads the box, so the angle is taken again when focus leaves, as
			// well as on each value change.
			this.xAngleUpDown.LostFocus += new EventHandler(this.OnXAngleChanged);
			this.yAngleUpDown.ValueChanged += new EventHandler(this.OnYAngleChanged);
			this.yAngleUpDown.LostFocus += new EventHandler(this.OnYAngleChanged);
			this.rotatePicture.MouseDown += new MouseEventHandler(this.OnRotateMouseDown);
			this.rotatePicture.MouseUp += new MouseEventHandler(this.OnRotateMouseUp);
			this.rotatePicture.MouseMove += new MouseEventHandler(this.OnRotateMouseMove);
			this.rotatePicture.Paint += new PaintEventHandler(this.OnRotatePaint);
			// Both checks change which angle controls may be used, so each one refreshes the
			// enabled state.
			this.view3DCheck.CheckedChanged += new EventHandler(this.OnView3DChanged);
			this.rotatedCheck.CheckedChanged += new EventHandler(this.OnView3DChanged);
			this.Controls.AddRange(new Control[] {
								   this.colorsGroup, this.effectsGroup, this.view3DGroup
							   });
			this.Size = new Size(0x178, 0xde);
			this.TabIndex = 0;
			// Runs after every handler is attached; setting the numeric boxes inside it fires
			// OnXAngleChanged and OnYAngleChanged, which place the ball.
			this.LoadValues();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reads the controls, so it relies on CreateControls having run. The angles come from the
		/// fields rather than the boxes, which keeps values set by dragging.
		/// </summary>
		public override void Refresh() {
			bool enabled3D = this.view3DCheck.Checked;
			Stacked stacked = (Stacked) this.stackedCombo.SelectedIndex;
			if (stacked != this.chart.AllSeries.Stacked)
				this.chart.AllSeries.Stacked = stacked;

			this.chart.AxesStyle = (AxesStyle) this.axesCombo.SelectedIndex;
			Attributes3D view3D = this.chart.View3D;
			view3D.Cluster = this.clusterCheck.Checked;
			view3D.AngleX = this.angleX;
			view3D.AngleY = this.angleY;
			view3D.Rotated = this.rotatedCheck.Checked;
			view3D.Enabled = enabled3D;

			// An indeterminate check leaves the chart's antialiasing unchanged.
			if (this.smoothCheck.CheckState != CheckState.Indeterminate)
				this.chart.Antialiasing = this.smoothCheck.Checked;

			// Indices line up with PaletteNames because LoadValues added the items in that order;
			// -1 means nothing was selected.
			if (this.paletteCombo.SelectedIndex != -1)
				this.chart.Palette = ((IContainerX) this.chart).PaletteNames[this.paletteCombo.SelectedIndex];

			// -1 means no color was picked, so the chart keeps its current back color.
			int colorIndex = this.backColorDropDown.GetSelectedId();
			if (colorIndex != -1)
				this.chart.BackColor = this.ambient.GetPaletteColor(colorIndex);

			colorIndex = this.insideColorDropDown.GetSelectedId();
			if (colorIndex != -1)
				this.chart.PlotAreaColor = this.ambient.GetPaletteColor(colorIndex);

			this.chart.RePaint((RepaintFlags) 0x1F0020);
		}

		private void LoadValues() {
			// Clustering can be toggled only when the gallery type neither forces nor forbids it.
			this.clusterCheck.Enabled = (this.chart.AllSeries.TypeProp & (GalleryProp.MustCluster | GalleryProp.NoCluster)) == 0L;
			Attributes3D view3D = this.chart.View3D;
			this.view3DCheck.Checked = view3D.Enabled;
			this.clusterCheck.Checked = view3D.Cluster;
			this.rotatedCheck.Checked = view3D.Rotated;
			this.angleX = view3D.AngleX;
			this.angleY = view3D.AngleY;
			this.stackedCombo.SelectedIndex = (int) this.chart.AllSeries.Stacked;
			this.axesCombo.SelectedIndex = (int) this.chart.AxesStyle;
			this.smoothCheck.Checked = this.chart.Antialiasing;

			// Maps angles above 180 into the negative range, for example 270 becomes -90, to fit
			// the numeric box limits.
			if (this.angleX > 180)
				this.angleX -= 360;
			if (this.angleY > 180)
				this.angleY -= 360;

			this.xAngleUpDown.Value = this.angleX;
			this.yAngleUpDown.Value = this.angleY;
			this.UpdateBallPosition();

			ComboBox.ObjectCollection items = this.paletteCombo.Items;
			string[] paletteNames = ((IContainerX) this.chart).PaletteNames;
			string palette = this.chart.Palette;
			if (paletteNames != null) {
				foreach (string name in paletteNames) {
					// Only the part after the last dot is shown, for example "Set.Pastel" shows as
					// "Pastel", but the comparison with the chart's palette uses the full name.
					int dot = name.LastIndexOf('.');
					string text = (dot != -1) ? name.Substring(dot + 1) : name;
					int index = items.Add(text);
					if (name == palette)
						this.paletteCombo.SelectedIndex = index;
				}
			} else {
				// With no palette names the combo stays empty and disabled, so Refresh sees
				// SelectedIndex -1 and leaves the palette alone.
				this.paletteCombo.Enabled = false;
			}

			this.UpdateEnabledState();
		}

		private void UpdateEnabledState()
		{
			bool is3D = this.view3DCheck.Checked;
			this.view3DCheck.Enabled = chart.IsAllowed(AllowChanges.View3D) && (chart.AllSeries.TypeProp & GalleryProp.No3D) == 0L;

			// Rotation needs permission and a gallery type that allows both 3D and a 3D view. The
			// angle controls also need 3D and Rotated to be checked.
			bool canRotate = chart.IsAllowed(AllowChanges.Rotate) && (chart.AllSeries.TypeProp & (GalleryProp.No3D | GalleryProp.No3DView)) == 0L;
			this.rotatedCheck.Enabled = is3D && canRotate;

			bool anglesEnabled = canRotate && is3D && this.rotatedCheck.Checked;
			this.rotatePicture.Enabled = anglesEnabled;
			this.xAngleUpDown.Enabled = anglesEnabled;
			this.yAngleUpDown.Enabled = anglesEnabled;
		}

		private void OnPaletteDrawItem(object sender, DrawItemEventArgs e) {
			string item;
			// The index is -1 when no item is being drawn, so the chart's current palette is drawn
			// instead.
			if (e.Index >= 0)
				item = ((IContainerX) this.chart).PaletteNames[e.Index];
			else
				item = this.chart.Palette;

			if (item != null)
				AxisFormatHelper.DrawPaletteSample(e.Graphics, e.Bounds, item, (e.State & DrawItemState.Selected) != 0);
		}

		private void OnXAngleChanged(object sender, EventArgs e) {
			// The boxes stay within ±180, so the decimal always fits in Int16.
			this.angleX = Convert.ToInt16(this.xAngleUpDown.Value, CultureInfo.CurrentCulture);
			this.UpdateBallPosition();
			this.rotatePicture.Invalidate();
		}

		private void OnYAngleChanged(object sender, EventArgs e) {
			this.angleY = Convert.ToInt16(this.yAngleUpDown.Value, CultureInfo.CurrentCulture);
			this.UpdateBallPosition();
			this.rotatePicture.Invalidate();
		}

		private void OnView3DChanged(object sender, EventArgs e) {
			this.UpdateEnabledState();
		}

		private void OnRotateMouseDown(object sender, MouseEventArgs e) {
			// Only a press on the ball's square starts a drag; presses elsewhere on the picture
			// are ignored.
			Rectangle rectangle = new Rectangle((this.ballPosition.X - (this.ballSize / 2)), (this.ballPosition.Y - (this.ballSize / 2)), this.ballSize, this.ballSize);
			if (!rectangle.Contains(e.X, e.Y))
				return;

			this.dragging = true;
			try {
				// Capture keeps mouse events coming while the pointer leaves the picture; a
				// SecurityException is ignored, so dragging still works without capture.
				this.rotatePicture.Capture = true;
			} catch (SecurityException) {
			}
		}

		private void OnRotateMouseUp(object sender, MouseEventArgs e)
		{
			this.dragging = false;
			try {
				this.rotatePicture.Capture = false;
			} catch (SecurityException) {
			}
		}

		private void OnRotateMouseMove(object sender, MouseEventArgs e) {
			if (!this.dragging)
				return;

			int centerX = this.rotatePicture.Width / 2;
			int centerY = this.rotatePicture.Height / 2;
			double dx = e.X - centerX;
			double dy = centerY - e.Y;
			double dx2 = dx * dx;
			double dy2 = dy * dy;
			double radius2 = this.radius * this.radius;
			// Points outside the sphere's circle are ignored, so the last valid angles remain.
			if (dx2 + dy2 > radius2)
				return;

			// depth is the sphere's z at the point, so the ball is treated as a point on a
			// hemisphere facing the viewer. The centre (0,0) gives depth r, angleX 0 and angleY 0.
			// The right rim (r,0) gives depth 0 and angleY 90. The top rim (0,r) gives angleX 90.
			double depth = Math.Sqrt(radius2 - dx2 - dy2);
			double depth2 = depth * depth;
			double distanceY = Math.Sqrt(depth2 + dy2);
			double distanceX = Math.Sqrt(depth2 + dx2);

			// distanceY is zero only when depth and dy are both zero, that is on the horizontal
			// rim; the guard keeps acos from dividing by zero.
			if (distanceY == 0.0)
				this.angleX = 0;
			else
				this.angleX = (int) Math.Round(GeometryHelper.ToDegrees(Math.Acos(depth / distanceY)));

			if (distanceX == 0.0)
				this.angleY = 0;
			else
				this.angleY = 90 - (int) Math.Round(GeometryHelper.ToDegrees(Math.Asin(depth / distanceX)));

			// Holding Shift mirrors the point onto the back hemisphere, for example 30 becomes
			// 150.
			if ((Control.ModifierKeys & Keys.Shift) != 0)
				this.angleY = 180 - this.angleY;

			// acos and asin give only positive angles, so the quadrant of the point supplies the
			// signs.
			if (dy < 0.0)
				this.angleX = -this.angleX;

			if (dx < 0.0)
				this.angleY = -this.angleY;

			if (this.angleX > 180)
				this.angleX -= 360;

			if (this.angleY > 180)
				this.angleY -= 360;

			// Setting the boxes raises ValueChanged, whose handlers move the ball and invalidate
			// the picture; this is how a drag redraws.
			this.xAngleUpDown.Value = this.angleX;
			this.yAngleUpDown.Value = this.angleY;
		}

		private void OnRotatePaint(object sender, PaintEventArgs e) {
			Rectangle srcRect;
			if (!this.rotatePicture.Enabled)
				return;

			// Angles beyond ±90 face away from the viewer, so the second frame of the bitmap is
			// drawn.
			if ((this.angleY < -90) || (this.angleY > 90))
				srcRect = new Rectangle(this.ballSize, 0, this.ballSize, this.ballSize);
			else
				srcRect = new Rectangle(0, 0, this.ballSize, this.ballSize);

			e.Graphics.DrawImage(this.ballsBitmap, (this.ballPosition.X - (this.ballSize / 2)), (this.ballPosition.Y - (this.ballSize / 2)), srcRect, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Does the reverse of the drag math. Angles (0,0) put the ball at the centre. angleY 90
		/// puts it offset r to the right. angleX 90 puts it r above the centre.
		/// </summary>
		private void UpdateBallPosition() {
			double sinX = Math.Sin(GeometryHelper.ToRadians(this.angleX));
			double cosX = Math.Cos(GeometryHelper.ToRadians(this.angleX));
			double cosY = Math.Cos(GeometryHelper.ToRadians(90 - this.angleY));
			double radius2 = this.radius * this.radius;
			// Reaches zero only when angleX is ±90 and angleY is ±90; then the ball is placed
			// fully horizontal, with offset r and no vertical offset.
			double denominator = 1.0 - (((sinX * sinX) * cosY) * cosY);

			double horizontal2;
			if (denominator == 0.0)
				horizontal2 = radius2;
			else
				horizontal2 = Math.Abs(radius2 * cosY * cosY * cosX * cosX / denominator);

			double vertical2 = Math.Abs((radius2 - horizontal2) * sinX * sinX);
			int offsetX = (int) Math.Sqrt(horizontal2);
			int offsetY = (int) Math.Sqrt(vertical2);

			// The square roots lose the signs, so they are restored from the angles.
			if (this.angleY < 0)
				offsetX = -offsetX;

			if (this.angleX < 0)
				offsetY = -offsetY;

			this.ballPosition.X = this.rotatePicture.Width / 2 + offsetX;
			// Screen Y grows downward, so a positive vertical offset is subtracted.
			this.ballPosition.Y = this.rotatePicture.Height / 2 - offsetY;
		}
	}
}
