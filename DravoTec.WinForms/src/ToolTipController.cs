/*
 * Shows tooltips for a control using text polled from an IToolTipProvider. Each tick asks the
 * provider for the text at the pointer and stops the timer, loading ReshowDelay when text is found
 * and InitialDelay when it is not. TryReleaseTip, called on mouse moves, starts the timer again,
 * and RestartDelay rearms it with the initial delay and hides the tip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed class ToolTipController : IDisposable
	{
		ToolTip toolTip;
		ITimer timer;
		string currentText;
		/// <summary>
		/// Set whenever text is shown or assigned; the next TryReleaseTip only clears it and
		/// returns true, without restarting the timer.
		/// </summary>
		bool pending;
		Control control;
		IToolTipProvider provider;

		public ToolTipController(Control control, IToolTipProvider provider, int initialDelay, int autoPopDelay)
		{
			this.control = control;
			this.provider = provider;

			toolTip = new ToolTip();
			toolTip.Active = true;
			toolTip.ShowAlways = true;
			if (autoPopDelay > 0)
				toolTip.AutoPopDelay = autoPopDelay;
			// A negative delay falls back to the ToolTip's default initial delay.
			if (initialDelay < 0)
				initialDelay = toolTip.InitialDelay;

			timer = new TickTimer(new EventHandler(OnTimerTick), initialDelay);
		}

		public void Dispose()
		{
			toolTip.Dispose();
			if (this.timer != null)
			{
				this.timer.Dispose();
				this.timer = null;
			}
		}

		public void SetToolTipText(string text)
		{
			pending = true;
			currentText = text;
			toolTip.SetToolTip(control, text);
		}

		public void ShowTip(string text)
		{
			pending = true;
			currentText = text;

			Point p = control.PointToClient(Control.MousePosition); 
			// Places the tip 1 pixel right of and 21 pixels below the pointer.
			p.Offset(1, 21);
			toolTip.Show(text, control, p);
		}

		public void HideTip()
		{
			currentText = null;
			try
			{
				toolTip.Hide(control);
			}
			catch
			{}
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			Point r_clientPos = control.PointToClient(Control.MousePosition);
			string r_text = this.provider.GetToolTipText(r_clientPos);
			int r_reshowDelay;
			if (!string.IsNullOrEmpty(r_text))
			{
				// Text is reassigned only when it changes.
				if (currentText != r_text)
					this.SetToolTipText(r_text);
				r_reshowDelay = toolTip.ReshowDelay;
			}
			else
			{
				this.HideTip();
				r_reshowDelay = toolTip.InitialDelay;
			}

			if (this.timer != null)
				this.timer.Stop(r_reshowDelay, false);
		}

		public void DisposeTimer()
		{
			if (this.timer != null)
			{
				this.timer.Stop(-1, true);
				this.timer = null;
			}
		}

		public bool TryReleaseTip()
		{
			if (this.pending)
			{
				this.pending = false;
				return true;
			}

			// When the provider's HasToolTips() is false, all tooltip texts are removed and the timer stays
			// stopped.
			if (!provider.HasToolTips())
			{
				toolTip.RemoveAll();
				return false;
			}

			if (timer != null)
				timer.Start();
			return false;
		}

		public void Rebind(Control control, object provider)
		{
			this.control = control;
			this.provider = provider as IToolTipProvider;
		}

		public void RestartDelay()
		{
			if (this.timer != null)
				this.timer.Stop(toolTip.InitialDelay, false);
			this.HideTip();
		}
	}
}
