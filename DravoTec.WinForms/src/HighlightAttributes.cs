/*
 * Tracks mouse, keyboard and programmatic highlighting for a chart and reports each change through
 * the Highlighting and Highlighted events. The mouse handlers hit-test the pointer through an
 * IHighlightSource and count hover notifications against Speed. They pass hits to HighlightUI,
 * which swaps the current resolver and raises the events through StartResolver, while
 * ResetHighlight drops the resolver and sends a None event. All switches live in one flags field,
 * and its low three bits are copied into highlightMode whenever that mode is rebuilt. Lock counts
 * nested suspensions: while the count is above zero the Active bit is off and the mouse handlers
 * return early.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Object that specifies attributes related to highlighting.
	/// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class HighlightAttributes : IHighlightManager, IDisposable, IPersistable, IRequiresAmbient
    {
        #region Private instance variables

        /// <summary>
        /// Selects the low three flag bits, which hold Dimmed2 and HasUrl and are copied into
        /// highlightMode; every other flag lies above this mask.
        /// </summary>
        private const int ModeMask = 7;

        private HighlightModes highlightMode;
        private HighlightSpeed highlightSpeed = HighlightSpeed.Normal;
        private HighlightFlags flags = HighlightFlags.Default;
        /// <summary>
        /// Source on which an ignore began; while Ignored is set, OnMouseEnter from a different
        /// source ends the ignore.
        /// </summary>
        private IHighlightSource resolverStarter;
        private Chart highlightChart;
        /// <summary>
        /// Nesting depth of Lock calls; while it is nonzero the Active bit stays cleared.
        /// </summary>
        private int lock_count;
        /// <summary>
        /// Current highlight resolver; while it is null, GetState answers Normal and CanHighlight
        /// answers No.
        /// </summary>
        private IHighlightResolver resolver;
        /// <summary>
        /// Hover notifications received since the last mouse move or leave, compared with the
        /// numeric value of highlightSpeed.
        /// </summary>
        private int hoverCount;

        /// <summary>
        /// Specifies the attributes (color and visual properties) that are specified by the user.
        /// </summary>
        private PointAttributes userDefinedPointAttributes;

        /// <summary>
        /// Highlight attributes created by the gallery type.
        /// </summary>
        private PointAttributes seriesPointAttributesHighlight;
        /// <summary>
        /// Gallery for which seriesPointAttributesHighlight was built, compared with attr.gallery
        /// in ApplyHighlight.
        /// </summary>
        private Gallery seriesPointAttributesGallery;

        /// <summary>
        /// Highlight mode for which the series highlight attributes were created.
        /// </summary>
        private HighlightModes mode;

        /// <summary>
        /// Holds the subscribers of both the interface event and the internal Highlighted event, so
        /// both reach one list.
        /// </summary>
        private HighlightEventHandler m_hlEvent;
        private HighlightingEventHandler m_hghEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with no chart; SetAmbient supplies one later.
        /// </summary>
        public HighlightAttributes() : this(null)
        {
        }

        internal HighlightAttributes(Chart chart)
        {
            highlightChart = chart;
        }

        #endregion

        #region Private/internal methods

        /// <summary>
        /// Drops the cached gallery highlight attributes and stores -1 as their gallery.
        /// </summary>
        private void ClearInternalState()
        {
            seriesPointAttributesHighlight = null;
            seriesPointAttributesGallery = (Gallery)(-1);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// The user-defined attributes exist only after the PointAttributes getter has run or
        /// deserialization has set them.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (userDefinedPointAttributes != null)
            {
                ((IDisposable)userDefinedPointAttributes).Dispose();
            }
            ClearInternalState();
        }

        #endregion

        #region IPersitable implementation

        void IPersistable.Serialize(bool writeMode, IPersistBase ab)
        {
            // Only the persisted flag bits are written; transient bits such as Ignored, Hovered,
            // Transitioning and HasUrl are not written and keep their current values.
            this.flags = (HighlightFlags)ab.Serialize("Flags", flags & HighlightFlags.Persisted, HighlightFlags.Default) | (flags & ~HighlightFlags.Persisted);
            // Speed and the user point attributes round-trip with the defaults Normal and null.
            this.highlightSpeed = (HighlightSpeed)ab.Serialize("Speed", highlightSpeed, HighlightSpeed.Normal);
            this.userDefinedPointAttributes = (PointAttributes)ab.Serialize("PointAttributes", userDefinedPointAttributes, null, 0);
        }

        #endregion
        #region IRequiresAmbient implementation
        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            // An ambient that is not a Chart leaves highlightChart null.
            highlightChart = ambient as Chart;
        }

        #endregion

        #region IHighlightManager implementation

        void IHighlightManager.HighlightItem(object highlightObject, HighlightEventArgs args)
        {
            // Programmatic requests pass forceUI true, so when Highlighted has subscribers a
            // request for the resolver already shown is skipped in HighlightUI.
            HighlightUI(highlightObject, args, true);
        }

        void IHighlightManager.OnMouseMove(int x, int y, IHighlightSource sender)
        {
            if ((flags & HighlightFlags.Active) == 0)
            {
                return;
            }
            // OnMouseHover sets Hovered when a hover ends an ignore; the next move consumes the
            // bit and re-arms hovering through ResetMouse.
            bool start_mouse_hover = false;
            if ((flags & HighlightFlags.Hovered) != 0)
            {
                flags &= ~HighlightFlags.Hovered;
                start_mouse_hover = true;
            }
            // Any movement restarts the count, so Speed counts consecutive hovers at rest.
            hoverCount = 0;
            if (IsHighlighting)
            {
                HighlightEventArgs args = new HighlightEventArgs();
                if (sender.IsHighlight(highlightChart, new Point(x, y), args))
                {
                    // A hit on the current resolver leaves the highlight as it is. A different
                    // target is shown at once in Immediate mode; otherwise the highlight is
                    // cleared and the new target waits for a hover.
                    if (!resolver.Equals(args.Resolver))
                    {
                        if ((args.Mode & HighlightModes.Immediate) != 0)
                        {
                            HighlightUI(sender, args, false);
                        }
                        else
                        {
                            ResetHighlight(sender, false);
                            start_mouse_hover = true;
                        }
                    }
                }
                else
                {
                    // The pointer is over nothing highlightable, so the highlight is cleared and
                    // hovering re-armed.
                    ResetHighlight(sender, false);
                    start_mouse_hover = true;
                }
            }
            if (start_mouse_hover)
            {
                sender.ResetMouse();
            }
        }

        void IHighlightManager.OnMouseHover(object sender, IHighlightSource hsource)
        {
            if ((flags & HighlightFlags.Active) == 0)
            {
                return;
            }
            // While the chart holds mouse capture, hover notifications are dropped without
            // re-arming.
            if (highlightChart.Capture)
            {
                return;
            }
            this.hoverCount++;
            // The numeric value of Speed is the number of hovers needed; for example, with a value
            // of 3, hovers one and two only call ResetMouse and the third goes on to hit-test.
            if (this.hoverCount < (int)highlightSpeed)
            {
                hsource.ResetMouse();
                return;
            }
            // A hover during an ignore ends the ignore instead of highlighting, and sets Hovered
            // so the next OnMouseMove re-arms hovering.
            if ((flags & HighlightFlags.Ignored) != 0)
            {
                flags &= ~HighlightFlags.Ignored;
                flags |= HighlightFlags.Hovered;
                return;
            }
            // Hover carries no coordinates, so the cursor's screen position is converted into the
            // client space of sender, which must be a Control for the cast to succeed.
            Point p = ((Control)sender).PointToClient(Control.MousePosition);
            HighlightEventArgs highlightEventArgs = new HighlightEventArgs();
            if (hsource.IsHighlight(highlightChart, p, highlightEventArgs))
            {
                HighlightUI(hsource, highlightEventArgs, false);
                return;
            }
            ResetHighlight(hsource, false);
            hsource.ResetMouse();
        }

        void IHighlightManager.OnMouseLeave(IHighlightSource sender)
        {
            if ((flags & HighlightFlags.Active) == 0)
            {
                return;
            }
            // Leaving the source restarts the hover count and clears the highlight.
            this.hoverCount = 0;
            ResetHighlight(sender, false);
        }

        void IHighlightManager.OnMouseEnter(IHighlightSource hsource)
        {
            // Entering matters only while ignoring: the first source is recorded as starter,
            // entering a different one ends the ignore, and re-entering the same one keeps it.
            if ((flags & HighlightFlags.Ignored) != 0)
            {
                if (resolverStarter == null)
                {
                    resolverStarter = hsource;
                }
                else if (resolverStarter != hsource)
                {
                    flags &= ~HighlightFlags.Ignored;
                    resolverStarter = null;
                }
            }
        }

        IHighlightResolver IHighlightManager.Resolver
        {
            get
            {
                return resolver;
            }
        }

        HighlightState IHighlightManager.GetState(HighlightType type, object target)
        {
            return resolver != null ?
                resolver.GetState(type, target) : HighlightState.Normal;
        }

        Highlightable IHighlightManager.CanHighlight(HighlightType type, object target)
        {
            return resolver != null ?
                resolver.CanHighlight(type, target) : Highlightable.No;
        }

        HighlightModes IHighlightManager.Mode
        {
            get
            {
                return highlightMode;
            }
        }

        /// <summary>
        /// Gallery highlight attributes are applied first and user-defined ones after, so the
        /// user's values win wherever both set a property.
        /// </summary>
        void IHighlightManager.ApplyHighlight(AttributesBase attr)
        {
            // The series attributes are rebuilt when the gallery or the highlight mode differs
            // from the values recorded at the last build.
            if (seriesPointAttributesGallery != attr.gallery || mode != highlightMode)
            {
                // The highlight attributes for this series have been invalidated
                this.mode = highlightMode;
                this.seriesPointAttributesGallery = attr.gallery;
                ClearInternalState();
                // The gallery type builds highlight attributes for the series' gallery index and
                // receives this manager as an argument.
                seriesPointAttributesHighlight = (PointAttributes)attr.galleryType.GetAttr(attr.galleryIndex, GalleryAttribute.Highlight, this, null);
            }
            if (seriesPointAttributesHighlight != null)
            {
                seriesPointAttributesHighlight.Apply(attr);
            }
            if (userDefinedPointAttributes != null)
            {
                userDefinedPointAttributes.Apply(attr);
            }
        }

        /// <summary>
        /// While Ignored is set, OnMouseHover returns before hit-testing, so hover highlighting
        /// waits until a hover or entry into another source ends the ignore.
        /// </summary>
        void IHighlightManager.Ignore(IHighlightSource hsource)
        {
            flags |= HighlightFlags.Ignored;
            resolverStarter = hsource;
            if (hsource != null)
            {
                hsource.ResetMouse();
            }
        }

        IUIObject IHighlightManager.GetUIObject(HighlightEventArgs args)
        {
            // Always returns null.
            return null;
        }

        /// <summary>
        /// Example from zero: Lock(1) clears Active and returns 1, and a second Lock(1) returns 2.
        /// Lock(-1) then returns 1 and leaves Active off. The final Lock(-1) returns 0 and sets
        /// Active again only when Enabled is true.
        /// </summary>
        int IHighlightManager.Lock(int change)
        {
            if (lock_count == 0 && change > 0)
            {
                flags &= ~HighlightFlags.Active;
            }
            lock_count += change;
            if (lock_count == 0 && change < 0)
            {
                if ((flags & HighlightFlags.IsEnabled) != 0)
                {
                    flags |= HighlightFlags.Active;
                }
                else
                {
                    flags &= ~HighlightFlags.Active;
                }
            }
            return lock_count;
        }

        void IHighlightManager.GenerateEvent(HighlightEvent evname, IUIObject uio)
        {
            // Only Url events are handled, by forwarding them to the chart; other events are
            // dropped.
            switch (evname)
            {
                case HighlightEvent.Url:
                    highlightChart.OnProcessUrl(uio);
                    break;
            }
        }

        event HighlightEventHandler IHighlightManager.Highlighted
        {
            add
            {
                m_hlEvent += value;
            }
            remove
            {
                m_hlEvent -= value;
            }
        }

        void IHighlightManager.ShowHighlightedObject(IHitTestElement uio, MouseButtons mb)
        {
            // Elements that are not IHighlightObject are ignored. args starts with the current
            // resolver, IsHighlight fills it from uio.ContextData, and the highlight is shown only
            // on a hit that leaves a resolver in args.
            IHighlightObject obj = uio as IHighlightObject;
            if (obj != null)
            {
                HighlightEventArgs args = new HighlightEventArgs();
                args.Resolver = resolver;
                args.MouseButton = mb;
                if (obj.IsHighlight(highlightChart, uio.ContextData, args) && args.Resolver != null)
                {
                    this.HighlightUI(null, args, true);
                }
            }
        }

        void IHighlightManager.ClearHighlight(object sender)
        {
            ResetHighlight(sender, false);
        }

		#endregion IHighlightManager implementation

		#region Internal highlight methods


		internal event HighlightEventHandler Highlighted
		{
			// Synchronized accessors lock on the instance while changing the delegate list that
			// the interface event's accessors also change.
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				m_hlEvent += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				m_hlEvent -= value;
			}
		}

		internal event HighlightingEventHandler Highlighting
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				m_hghEvent += value;
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				m_hghEvent -= value;
			}
		}

		/// <summary>
		/// The On bit is set by HighlightUI and cleared by ResetHighlight and by HighlightUI's
		/// transition step.
		/// </summary>
		internal bool IsHighlighting
		{
			get
			{
				return (highlightMode & HighlightModes.On) != 0;
			}
		}


		/// <summary>
		/// Runs the Highlighting handlers first, which can substitute the resolver, then the
		/// Highlighted handlers with args, and returns the resolver that ends up current.
		/// </summary>
		private IHighlightResolver StartResolver(object sender, HighlightEventArgs args, IHighlightResolver oldResolver)
		{
			if (m_hghEvent != null)
			{
				HighlightingEventArgs herg;
				if (oldResolver != null)
				{
					// An existing resolver supplies its own event arguments, and it is attached to
					// them.
					herg = oldResolver.GetHighlightingEventArgs();
					herg.Resolver = oldResolver;
				}
				else
				{
					// With no resolver, handlers receive a made-up single left click at (0,0) and
					// no resolver.
					MouseEventArgs mouseArgs = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
					herg = new HighlightingEventArgs(mouseArgs, null);
				}
				m_hghEvent(sender, herg);
				if (herg.Resolver != oldResolver)
				{
					// Subscribers may replace the resolver
					oldResolver = herg.Resolver;
				}
			}
			if (m_hlEvent != null)
			{
				m_hlEvent(sender, args);
			}
			return oldResolver;
		}

		/// <summary>
		/// Works in two stages. If a highlight is showing and Highlighted has subscribers, a
		/// Transition event carrying the old resolver goes out first. Then the new resolver becomes
		/// current and a final event is raised with the merged mode.
		/// </summary>
		private void HighlightUI(object sender, HighlightEventArgs args, bool forceUI)
		{
			if (m_hlEvent != null && IsHighlighting)
			{
                // Forced requests for the resolver already shown return here, so repeated
                // programmatic calls raise no events.
                if (forceUI && resolver.Equals(args.Resolver))
				{
					return;
				}
				// The On bit is dropped before the transition event, so the mode during the
				// transition holds only flag bits.
				highlightMode = (HighlightModes)((int)flags & ModeMask);
				HighlightEventArgs transitionArgs = new HighlightEventArgs(HighlightModes.Transition);
				transitionArgs.Resolver = resolver;
				resolver = args.Resolver;
				resolver = StartResolver(sender, transitionArgs, resolver);
			}
			bool wasTransitioning = (flags & HighlightFlags.Transitioning) != 0;
			// Asks the new resolver, using empty point info, whether it can highlight series; when
			// the answer differs from the Transitioning bit, the cached gallery highlight
			// attributes are discarded.
			bool canHighlight = args.Resolver.CanHighlight(HighlightType.Series, new SeriesPointInfo()) != Highlightable.No;
			if (canHighlight != wasTransitioning)
			{
				ClearInternalState();
			}
			if (canHighlight)
			{
				flags |= HighlightFlags.Transitioning;
			}
			else
			{
				flags &= ~HighlightFlags.Transitioning;
			}
			// Example: args.Mode Immediate with Dimmed set gives Immediate, On and the Dimmed2
			// bit, and this mode is written back into args so the handlers see it.
			highlightMode = args.Mode | HighlightModes.On;
			resolver = args.Resolver;
			highlightMode |= (HighlightModes)((int)flags & ModeMask);
			args.Mode = highlightMode;
			resolver = StartResolver(sender, args, resolver);
		}
        #endregion
        #region Internal HandleKey()

        internal void HandleKey(bool keyDown, KeyEventArgs arg, IHighlightSource hs)
		{
			// The resolver decides whether the key changes the highlight; if so, it is re-shown in
			// Immediate mode with the same resolver, and forceUI false keeps it from being skipped
			// as a repeat.
			if (resolver != null && resolver.OnKey(keyDown, arg))
			{
				HighlightEventArgs args = new HighlightEventArgs(HighlightModes.Immediate);
				args.Resolver = resolver;
				HighlightUI(hs, args, false);
			}
		}

        #endregion

        #region RefreshHighlight()
        /// <summary>
		/// Updates the highlight mode from the current flags and notifies subscribers.
		/// </summary>
		internal void RefreshHighlight()
		{
			// Only the mask bits are replaced while On and the other bits are kept, so flag
			// changes reach the handlers without clearing a highlight; the returned resolver is
			// discarded.
			highlightMode &= (HighlightModes)~ModeMask;
			highlightMode |= (HighlightModes)((int)flags & ModeMask);
			StartResolver(null, new HighlightEventArgs(highlightMode | HighlightModes.GlobalChange), resolver);
		}
        #endregion

        internal bool Url
        {
            get
            {
                return (flags & HighlightFlags.HasUrl) != 0;
            }
            set
            {
                // HasUrl lies inside ModeMask, so the setter refreshes the mode at once.
                if (value)
                {
                    flags |= HighlightFlags.HasUrl;
                }
                else
                {
                    flags &= ~HighlightFlags.HasUrl;
                }
                RefreshHighlight();
            }
        }

        #region Internal ResetHighlight() implementation

        /// <summary>
        /// With unlock true the whole lock is released in one call; for example, a count of 2 leads
        /// to Lock(-2), which restores Active from IsEnabled before the test below.
        /// </summary>
        private void ResetHighlight(object sender, bool unlock)
		{
			if (unlock && lock_count != 0)
			{
				((IHighlightManager)this).Lock(-lock_count); //unlock highlighting
			}
			// While locked, Active is off, so a reset without unlock changes nothing.
			if (IsHighlighting && (flags & HighlightFlags.Active) != 0)
			{
				highlightMode = (HighlightModes)((int)flags & ModeMask);
				if (m_hlEvent != null)
				{
					// Handlers get a None event with no old resolver, so StartResolver builds the
					// made-up mouse arguments.
					StartResolver(sender, new HighlightEventArgs(HighlightModes.None), null);
				}
				resolver = null;
			}
		}

		#endregion

		public override string ToString()
		{
			return "Highlight Attributes";
		}

		#region Public properties

        /// <summary>
        /// Gets / Sets whether highlighting is enabled or not.
        /// </summary>
        [
        EldevexDescription("HighlightAttributes.Enabled"),
        DefaultValue(true),
        NotifyParentProperty(true)
        ]
        public bool Enabled
        {
            get
            {
                return (flags & HighlightFlags.IsEnabled) != 0;
            }
            set
            {
                // Active follows Enabled only while unlocked; otherwise the new value applies when
                // the last Lock call brings the count back to zero.
                if (value)
                {
                    flags |= HighlightFlags.IsEnabled;
                    if (0 == lock_count)
                    {
                        flags |= HighlightFlags.Active;
                    }
                }
                else
                {
                    flags &= ~HighlightFlags.IsEnabled;
                    if (0 == lock_count)
                    {
                        flags &= ~HighlightFlags.Active;
                    }
                }
            }
        }

        /// <summary>
        /// Gets / Sets whether highlighting is dimmed or not.
        /// </summary>
        [
        EldevexDescription("HighlightAttributes.Dimmed"),
        NotifyParentProperty(true),
        DefaultValue(true)
        ]
        public bool Dimmed
        {
            get
            {
                return (flags & HighlightFlags.Dimmed2) != 0;
            }
            set
            {
                if (value)
                {
                    // Dimmed2 lies inside ModeMask, but this setter does not refresh, so the
                    // change shows the next time highlightMode is rebuilt from the flags.
                    flags |= HighlightFlags.Dimmed2;
                }
                else
                {
                    flags &= ~HighlightFlags.Dimmed2;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to ignore Chart.PointAttributes.
        /// </summary>
        [
        EldevexDescription("HighlightAttributes.IgnorePointAttributes"),
        DefaultValue(false),
        NotifyParentProperty(true)
        ]
        public bool IgnorePointAttributes
        {
            get
            {
                return (flags & HighlightFlags.IgnoreHighlightPoints) != 0;
            }
            set
            {
                if (value)
                {
                    flags |= HighlightFlags.IgnoreHighlightPoints;
                }
                else
                {
                    flags &= ~HighlightFlags.IgnoreHighlightPoints;
                }
            }
        }

        /// <summary>
        /// Gets / Sets the highlighting speed.
        /// </summary>
        [
        EldevexDescription("HighlightAttributes.Speed"),
        DefaultValue(HighlightSpeed.Normal),
        NotifyParentProperty(true)
        ]
        public HighlightSpeed Speed
        {
            get
            {
                return highlightSpeed;
            }
            set
            {
                // OnMouseHover reads the numeric value as its hover threshold; the value is not
                // range-checked.
                highlightSpeed = value;
            }
        }

        /// <summary>
        /// If set the specified point attributes will override any highlight attributes specified for Series / DataPoint.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public PointAttributes PointAttributes
        {
            get
            {
                // Created on first read, so after any read ApplyHighlight applies these attributes
                // and Dispose disposes them.
                if (userDefinedPointAttributes == null)
                {
                    userDefinedPointAttributes = new PointAttributes();
                }
                return userDefinedPointAttributes;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Highlights specified Series / DataPoint.
        /// </summary>
        /// <param name="item">Series or datapoint to be highlighted</param>
        public void HighlightItem(object item)
        {

            IHitTestElement hitElement;

            // Clearing also releases any lock, so the lock taken by an earlier call cannot block
            // this one; the lock taken at the end keeps Active off, so the mouse handlers leave
            // this highlight in place until ClearHighlight.
            ClearHighlight(null);

            hitElement = item as IHitTestElement;
            // Items that are not hit-test elements return after the clear, so HighlightItem(null)
            // only clears.
            if (hitElement == null)
            {
                return;
            }
            // Point attributes are wrapped in a series-point hit element built from their Series
            // and Point.
            PointAttributes attr = item as PointAttributes;
            if (attr != null)
            {
                hitElement = new SeriesPointHitElement(highlightChart, attr.Series, attr.Point, true, false);

            }

            ((IHighlightManager)this).ShowHighlightedObject(hitElement, MouseButtons.Left);
            ((IHighlightManager)this).Lock(1);
        }

        /// <summary>
        /// Clears highlighting
        /// </summary>
        public void ClearHighlight(object sender)
        {
            // Unlike mouse-driven resets, this releases every lock before resetting.
            ResetHighlight(sender, true);
        }
        #endregion

        #region Flags
        /// <summary>
        /// Dimmed2 and HasUrl fall inside ModeMask and are mirrored into highlightMode; the higher
        /// bits hold internal state.
        /// </summary>
        [System.Flags]
        private enum HighlightFlags
        {
            Dimmed2 = 2,
            HasUrl = 4,
            Active = 256,
            Ignored = 512,
            Hovered = 1024,
            IsEnabled = 2048,
            Transitioning = 4096,
            IgnoreHighlightPoints = 8192,
            /// <summary>
            /// HasUrl, Ignored, Hovered and Transitioning are left out, so they are never written.
            /// </summary>
            Persisted = IgnoreHighlightPoints | IsEnabled | Active | Dimmed2,
            /// <summary>
            /// Matches the DefaultValue attributes, with Enabled and Dimmed true and
            /// IgnorePointAttributes false, and Active is set because a new instance starts
            /// unlocked.
            /// </summary>
            Default = IsEnabled | Active | Dimmed2,
        }
        #endregion
    }
}
