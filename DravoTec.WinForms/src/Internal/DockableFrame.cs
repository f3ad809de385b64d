/*
 * Binds the docking frame to a WinForms control. An added bar's control goes into the client's
 * control collection before the base records the bar, and it is taken out before the base removes
 * the bar and relays out. The outside area always follows the client's DisplayRectangle. The
 * Controls property can point bar controls at a different collection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

namespace DravoTec.WinForms.Internal
{
   /// <summary>
   /// The dockable container base control.
   /// </summary>
   public sealed class DockableFrame : DockableFrameCore
   {
      Control client;
      Control.ControlCollection clientControls;

      /// <summary>
      /// Initializes a new instance of the DockableFrame class.
      /// </summary>
      /// <param name="frameClient">The client.</param>
      internal DockableFrame(IFrameClient frameClient)
         : base(frameClient)
      {
         client = (Control)frameClient;
         clientControls = client.Controls;
      }

      #region IContainerBase Members

      /// <inheritdoc/>
      public override void Add(IDockableBar bar, bool designMode)
      {
         // A disabled control does not take mouse or keyboard input on the design surface.
         if (designMode)
            ((Control)bar.Control).Enabled = false;
         clientControls.Add((Control)bar.Control);
         base.Add(bar, designMode);

         // The bar learns the client's current visibility only after the base has inserted it.
         bar.BarEvent(BarEvent.ParentVisible, client.Visible);
      }

      /// <inheritdoc/>
      public override void PostAdd(IDockableBar bar)
      {
         // Layout is left to the client rather than done here.
         Ambient.RecalcLayout();
      }

      /// <inheritdoc/>
      public override void DeleteAll(bool disposing, object controlMain)
      {
         // Controls are disposed from the end backwards when disposing; otherwise the Clear only
         // detaches them.
         for (int i = clientControls.Count - 1; i >= 0; i--)
         {
            Control control = clientControls[i];
            if (disposing)
               control.Dispose();
         }
         clientControls.Clear();
         if (disposing)
         {
            // Bars are disposed before the base clears the list and relays out.
            foreach (object bar in Bars)
            {
               IDisposable disp = bar as IDisposable;
               if (disp != null)
                  disp.Dispose();
            }
         }
         base.DeleteAll(disposing, controlMain);
      }

      /// <inheritdoc/>
      public override void RemoveBar(IDockableBar barImpl)
      {
         clientControls.Remove((Control)barImpl.Control);
         base.RemoveBar(barImpl);
      }
      #endregion

      internal Control.ControlCollection Controls
      {
         get { return clientControls; }
         set { clientControls = value; }
      }

      /// <inheritdoc/>
      public override System.Drawing.Rectangle OutsideRectangle
      {
         get
         {
            return client.DisplayRectangle;
         }
         // Assignments are ignored; the rectangle always comes from the client.
         set
         {
         }
      }

      internal Control Container
      {
         get { return client; }
      }
   }
}
