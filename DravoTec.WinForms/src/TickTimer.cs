/*
 * Windows Forms Timer adapted to ITimer. The constructor sets the interval and subscribes the tick
 * handler; Stop(interval, dispose) stops the timer, changes its interval unless given -1, and
 * optionally disposes it; Start() starts it.
 */
#define TRACE
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed class TickTimer : Timer, ITimer
	{
		public TickTimer(EventHandler handler, int interval)
			: base()
		{
			this.Interval = interval;
			this.Tick += handler;
		}

		void ITimer.Stop(int interval, bool dispose)
		{
			Stop();
			if (interval != -1)
				this.Interval = interval;
			if (dispose)
				base.Dispose();
		}

		void ITimer.Start()
		{
			Start();
		}

		int ITimer.Interval
		{
			get { return this.Interval; }
			set { this.Interval = value; }
		}
	}
}
