/*
 * Keeps the ordered list of annotation objects drawn over a chart container, along with the
 * selection, hit-test and mouse-tracking state used to edit them. DrawSelection paints objects in
 * list order for either the behind pass or the in-front pass. While painting, it shifts unattached
 * objects into the invalid rectangle's coordinates, re-anchors them to size changes since the last
 * paint, and draws selection handles during a drag. Mouse input runs through UpdateDrag (hover
 * hit-test or live drag feedback), BeginDrag (select or activate, then record the start) and
 * HandleMouseUp (commit, cancel or click-select), which share HitObject, HitState, DragStartPoint
 * and the tracking flags. The remaining methods create, group, reorder, recolor, copy and paste
 * the selection, and persist the last painted rectangles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DravoTec.WinForms.Annotation
{
    public class AnnotationList : AnnotationListBase, DravoTec.WinForms.Internal.IPersistable
    {
        #region Fields & properties

        // A type is assigned while an object is being created interactively
        internal Type DefaultObjectType;

        /// <summary>
        /// Colors given to objects made by CreateObject. SetPaletteColor overwrites them with the
        /// last palette color picked, so later objects inherit it.
        /// </summary>
        internal System.Drawing.Color DefaultFillColor = System.Drawing.Color.Transparent;
        internal System.Drawing.Color DefaultBorderColor = System.Drawing.Color.Black;

        // mouse state
        internal bool IsDragging = false;
        /// <summary>
        /// DragStartPoint is the fixed origin that ComputeDragSize measures the whole drag from.
        /// LastMousePoint only lets UpdateDrag skip mouse moves that did not change position.
        /// </summary>
        internal Point DragStartPoint;
        internal Point LastMousePoint;
        internal HitFlag HitState;
        internal AnnotationObject HitObject;

        /// <summary>
        /// Reset at the start of every DrawSelection. It only grows when a non-empty invalid
        /// rectangle is given.
        /// </summary>
        Rectangle rectInvalidAnnotations; // union of the bounds of the objects painted last
        /// <summary>
        /// Indexed by the low four bits of HitState, so the order set in the constructor must match
        /// those bit values.
        /// </summary>
        Cursor[] cursors;

        // bounds of the selection when tracking started
        Rectangle rectInitialSelectedArea;
        // whether the selection has been moved since tracking started
        bool bMoved;
        /// <summary>
        /// True between a BeginDrag that reaches the tracking step and the HandleMouseUp that ends
        /// it. While false, UpdateDrag only hit-tests and sets the cursor.
        /// </summary>
        bool bTracking;

        /// <summary>
        /// Both values are written by the front pass of DrawSelection and are empty until the first
        /// paint, so the first paint never re-anchors. The plot area is stored relative to the
        /// invalid rectangle's origin.
        /// </summary>
        Rectangle lastPlotArea;
        Rectangle lastInvalidRect;

        // index of the object which is currently painted
        int currentObjectIndex;

        // selected annotation objects
        internal SelectionList Selection;

        /// <summary>
        /// Changed only through SetActiveObject, so the old and new objects are both told about the
        /// change.
        /// </summary>
        internal AnnotationObject ActiveObject;

        // attach all new objects with that mode
        internal AttachMode DefaultAttachMode;

        #endregion

        #region Constructors

        /// <summary>
        /// The selection gets the same owner here, and the Annotations setter keeps the two in step
        /// afterwards.
        /// </summary>
        public AnnotationList(Annotations annotations)
            : base(annotations)
        {
            DefaultObjectType = null;

            // annotation object cursors
            cursors = new Cursor[8];
            cursors[0] = Cursors.Arrow;
            cursors[1] = Cursors.SizeAll;
            cursors[2] = Cursors.SizeWE;
            cursors[3] = Cursors.SizeNS;
            cursors[4] = Cursors.SizeNWSE;
            cursors[5] = Cursors.SizeNESW;
            cursors[6] = Cursors.Cross;
            cursors[7] = Cursors.IBeam;

            HitObject = null;
            ActiveObject = null;

            bTracking = false;

            Selection = new SelectionList(annotations);

            rectInvalidAnnotations = Rectangle.Empty;
            DefaultAttachMode = AttachMode.Point;

            IsDragging = false;
        }
        /// <summary>
        /// With no owner, Container is null. Annotations must be assigned before painting or mouse
        /// handling, since those dereference Container.
        /// </summary>
        public AnnotationList() : this(null)
        {
        }
        #endregion

        #region Public properties
        DravoTec.WinForms.Internal.IContainerX Container
        {
            get 
            {
                if (Annotations == null)
                    return null;
                return Annotations.Container;
            }
        }
        /// <summary>
        /// Gets the currently painted object index. 
        /// can be used within user defined paint events to get the index of the currently painted 
        /// object within the list of annotation objects.
        /// </summary>
        public int CurrentObjectIndex
        {
            get { return currentObjectIndex; }
        }
        internal override Annotations Annotations
        {
            get { return base.Annotations; }
            set 
            {
                base.Annotations = value;
                // Without this, the selection would keep pointing at the previous owner.
                Selection.Annotations = value;
            }
        }
        #endregion

        #region internal Paint
        internal void DrawSelection(
            DravoTec.WinForms.Internal.IGraphicsEx gr, 
            // Invalid area
            Rectangle rectInvalid, 
            bool bForceDirectRedraw,
            // Drawing behind or in front of chart
            bool drawBehind,
            // target resolution; zero means the resolution of gr
            int xDpi,
            int yDpi)
        {
            int x = 0;
            int y = 0;
            int xRes = 0;
            int yRes = 0;

            // With zero DPI, screen and target resolution both come from gr, so the rectangles are
            // scaled between equal resolutions. Otherwise the screen resolution is read from a
            // temporary container Graphics and the target comes from the arguments, for example 96
            // and 600 when printing.
            if (xDpi == 0 || yDpi == 0)
            {
                xRes = x = (int)gr.Graphics.DpiX;
                yRes = y = (int)gr.Graphics.DpiY;
            }
            else
            {
                Graphics gg = Container.CreateGraphics();
                xRes = (int)gg.DpiX;
                yRes = (int)gg.DpiY;
                x = xDpi;
                y = yDpi;
                gg.Dispose();
            }

            Point ptTarget = new Point(x, y);
            Point ptScreen = new Point(xRes, yRes);
            rectInvalidAnnotations = Rectangle.Empty;
            // An empty invalid rectangle means drawing the whole surface. Every object is drawn
            // without the intersection test, and rectInvalidAnnotations stays empty.
            bool bSurfaceOnly = rectInvalid.IsEmpty;
            Rectangle plotArea = Container.PlotArea;
            Region clip = gr.Clip;
            Region area = new Region(plotArea);

            // Both flags stay false while lastInvalidRect is empty, which skips anchoring on the
            // first paint.
            bool bInvalidChanged = !lastInvalidRect.IsEmpty && !rectInvalid.Equals(lastInvalidRect);
            bool bPlotAreaChanged = !lastInvalidRect.IsEmpty && !plotArea.Equals(lastInvalidRect);

            // OS version = OffSet version
            Rectangle invalidOS = rectInvalid;
            Rectangle plotAreaOS = plotArea;
            Rectangle lastInvalidOS = lastInvalidRect;
            Rectangle lastPlotAreaOS = lastPlotArea;
            GeometryUtils.ScaleRectangle(ref invalidOS, ptScreen, ptTarget);
            GeometryUtils.ScaleRectangle(ref plotAreaOS, ptScreen, ptTarget);
            GeometryUtils.ScaleRectangle(ref lastInvalidOS, ptScreen, ptTarget);
            GeometryUtils.ScaleRectangle(ref lastPlotAreaOS, ptScreen, ptTarget);

            // Starts at -1 and is incremented before the pass filter, so it always equals the
            // object's position in the list, even when objects from the other pass are skipped.
            currentObjectIndex = -1;

            foreach (AnnotationObject o in this)
            {
                ++currentObjectIndex;
                // Each object is handled in exactly one of the two calls, the one whose drawBehind
                // matches its PaintBefore.
                if (o.PaintBefore != drawBehind)
                    continue;

                bool bDrawOnPlotAreaOnly = o.PlotAreaOnly;
                Rectangle rcClip;
                Rectangle rcNew;
                Rectangle rcOld;
                // Plot-area objects measure against the plot area shifted to the invalid
                // rectangle's origin, the same form stored at the end of the previous paint. Other
                // objects measure against the invalid rectangle.
                if (bDrawOnPlotAreaOnly)
                {
                    rcClip = plotArea;
                    rcNew = plotAreaOS;
                    rcNew.Offset(-invalidOS.X, -invalidOS.Y);
                    rcOld = lastPlotAreaOS;
                }
                else
                {
                    rcClip = rectInvalid;
                    rcNew = invalidOS;
                    rcOld = lastInvalidOS;
                }
                bool bChanged = bDrawOnPlotAreaOnly ? bPlotAreaChanged : bInvalidChanged;

                // Only objects with AttachState zero are re-anchored and shifted into
                // invalid-rectangle coordinates.
                if (o.AttachState == 0)
                {
                    AnchorStyles anchorStyle = o.Anchor;
                    if (bChanged)
                    {
                        // An unanchored object stays centred. If the area grows from 400 to 500
                        // wide, Left increases by (500 - 400) / 2 = 50.
                        if (anchorStyle == AnchorStyles.None)
                        {
                            o.Top += (rcNew.Height - rcOld.Height) / 2;
                            o.Left += (rcNew.Width - rcOld.Width) / 2;
                        }
                        else
                        {
                            // Anchored on both sides, the object stretches; on one side only, it
                            // moves. With Right only, a width change from 400 to 500 moves it
                            // right by 100. Bottom and Top behave the same way vertically.
                            if ((anchorStyle & AnchorStyles.Right) != 0)
                            {
                                if ((anchorStyle & AnchorStyles.Left) != 0)
                                    o.Width += rcNew.Width - rcOld.Width;
                                else
                                    o.Left += rcNew.Width - rcOld.Width;
                            }
                            if ((anchorStyle & AnchorStyles.Bottom) != 0)
                            {
                                if ((anchorStyle & AnchorStyles.Top) != 0)
                                    o.Height += rcNew.Height - rcOld.Height;
                                else
                                    o.Top += rcNew.Height - rcOld.Height;
                            }
                            // Plot-area objects also follow a moved plot-area origin when they are
                            // anchored left or top.
                            if (bDrawOnPlotAreaOnly)
                            {
                                if ((anchorStyle & AnchorStyles.Left) != 0)
                                    o.Left += rcNew.Left - rcOld.Left;
                                if ((anchorStyle & AnchorStyles.Top) != 0)
                                    o.Top += rcNew.Top - rcOld.Top;
                            }
                        }
                    }
                    // A temporary shift for drawing. The reverse shift after drawing leaves only
                    // the anchoring changes in the stored position.
                    o.MoveByDelta(invalidOS.Left, invalidOS.Top);
                }

                // When ApplyResize adapts the object to the target resolution, RestoreBackup
                // undoes that after drawing.
                bool bResized = o.ApplyResize(ptTarget, ptScreen);

                if (bSurfaceOnly)
                {
                    o.DrawObject(gr);
                }
                else
                {
                    // The object's bounds count toward the painted union even when it is not
                    // drawn. It is drawn only if it overlaps its clip rectangle with a
                    // non-degenerate area, and plot-area objects get the plot-area region as clip,
                    // restored afterwards.
                    Rectangle rectObject = o.Bounds;
                    rectInvalidAnnotations = Rectangle.Union(rectInvalidAnnotations, rectObject);
                    if (bDrawOnPlotAreaOnly)
                        gr.Clip = area;
                    Rectangle rcIntersect = Rectangle.Intersect(rcClip, rectObject);
                    if (!GeometryUtils.IsDegenerate(rcIntersect))
                        o.DrawObject(gr);
                    if (bDrawOnPlotAreaOnly)
                        gr.Clip = clip;
                }

                if (bResized)
                    o.RestoreBackup();

                if (o.AttachState == 0)
                    o.MoveByDelta(-invalidOS.X, -invalidOS.Y);
            }

            if (clip != null)
                clip.Dispose();
            area.Dispose();

            // The behind pass stops here, so both passes compare against the same previous
            // rectangles, and only the front pass draws handles and records new ones.
            if (drawBehind)
                return;

            // Handles are drawn only during a drag that is not a forced direct redraw.
            if (IsDragging && !bForceDirectRedraw)
            {
                foreach (AnnotationObject o in Selection)
                {
                    if (bSurfaceOnly)
                    {
                        o.DrawSelectionHandles(gr);
                    }
                    else
                    {
                        Rectangle rectObject = o.Bounds;
                        Rectangle rcIntersect = Rectangle.Intersect(rectInvalid, rectObject);
                        if (!GeometryUtils.IsDegenerate(rcIntersect))
                            o.DrawSelectionHandles(gr);
                    }
                }
            }

            // Stored relative to the invalid origin, matching rcNew for plot-area objects. A plot
            // area at (50,40) with invalid rectangle at (10,10) is stored as (40,30).
            plotArea.Offset(-rectInvalid.X, -rectInvalid.Y);
            lastPlotArea = plotArea;
            lastInvalidRect = rectInvalid;
        }
        #endregion

        #region internal CreateObject()
        /// <summary>
        /// Returns null for a null type or one with no parameterless constructor. A type that is
        /// not an AnnotationObject makes the cast throw. The object is added first, then attached
        /// with DefaultAttachMode, moved by (x1,y1), resized by (x2,y2) and given the default
        /// colors.
        /// </summary>
        internal AnnotationObject CreateObject(Type objectType, int x1, int y1, int x2, int y2)
        {
            if (objectType == null)
                return null;
            ConstructorInfo constructorInfo = objectType.GetConstructor(new Type[] { });
            if (constructorInfo == null)
                return null;

            AnnotationObject obj = (AnnotationObject)constructorInfo.Invoke(
                    System.Reflection.BindingFlags.Default, null, new object[] { }, System.Globalization.CultureInfo.CurrentCulture);
            if (obj == null)
                return null;

            this.Add(obj);

            obj.SetAttach(DefaultAttachMode, null);
            dirty = true;
            obj.MoveBy(x1, y1, true);
            obj.ResizeBy(x2, y2, true, HitFlag.ReverseX | HitFlag.ReverseY
                 | HitFlag.NoMove);
            obj.Color = DefaultFillColor;
            obj.Border.Color = DefaultBorderColor;
            return obj;
        }
        #endregion

        #region internal methods
        // We have more than one selected annotation object
        internal bool HasMultipleObjects()
        {
            if (!HasSelection())
                return false;
            return Selection.Count > 1;
        }

        /// <summary>
        /// True only when exactly one object is selected and that object is in edit mode.
        /// </summary>
        internal bool CanModifySelection()
        {
            if (!HasSelection())
                return false;
            if (HasMultipleObjects())
                return false;
            return Selection[0].IsInEditMode();
        }

        internal void ClearSelection(bool bBackup)
        {
            Selection.ResetAll();
        }

        internal Rectangle GetSelectionBounds()
        {
            return Selection.GetVisibleBounds();
        }

        // Returns true if objects are selected
        internal bool HasSelection()
        {
            return (Selection.Count != 0);
        }

        // No object is selected
        internal void ClearActiveObject()
        {
            SelectObject(null, false, false);
        }

        /// <summary>
        /// The old object is notified before the new one. Passing null only deactivates.
        /// </summary>
        internal void SetActiveObject(AnnotationObject newObject)
        {
            if (ActiveObject != null)
                ActiveObject.OnSelectionChanged(false);
            ActiveObject = newObject;
            if (ActiveObject != null)
                ActiveObject.OnSelectionChanged(true);
        }

        internal void NudgeSelection(int dx, int dy, bool bFinal)
        {
            dirty = true;
            Selection.Arrange(dx, dy, bFinal, true);
        }

        // Delete any selected object
        internal bool DeleteSelection()
        {
            // Returns false when nothing is selected. A highlighted hover target is forgotten so a
            // later BeginDrag cannot act on a removed object.
            if (!HasSelection())
                return false;

            dirty = true;
            if (HitObject != null && HitObject.IsHighlighted())
            {
                HitState = HitFlag.NoHit;
                HitObject = null;
            }

            ClearSelection(true);
            foreach (AnnotationObject o in Selection)
                Remove(o);
            Selection.Clear();

            return true;
        }

        internal void MoveSelection(int dx, int dy, bool bFinal, HitFlag hitFlag)
        {
            dirty = true;
            Selection.ApplyHit(dx, dy, bFinal, hitFlag);
        }
        #endregion // internal methods

        /// <summary>
        /// Needs at least two selected objects. Highlighted objects are collected in list order,
        /// the originals are removed, and the group is appended on top and selected alone.
        /// </summary>
        internal void GroupSelection()
        {
            if (!HasMultipleObjects())
                return;

            dirty = true;
            AnnotationGroup grp = new AnnotationGroup();
            foreach (AnnotationObject o in this)
            {
                if (o.IsHighlighted())
                    grp.AddChild(o);
            }
            grp.RecalcBounds();
            DeleteSelection();
            this.Add(grp);
            SelectObject(grp, false, false);
        }
        /// <summary>
        /// The single selected object is cast to AnnotationGroup, which throws if it is not a
        /// group. Its children are then added to the selection and appended to the list by
        /// RefreshSelectionObjects, and the group is removed.
        /// </summary>
        internal void UngroupSelection()
        {
            if (!CanModifySelection())
                return;
            dirty = true;
            ClearSelection(true);
            AnnotationObject obj = Selection[0];
            AnnotationGroup grp = (AnnotationGroup)obj;
            ClearActiveObject();
            foreach (AnnotationObject o in grp.Children)
                this.Selection.Add(o);
            List.Remove(grp);
            ClearSelection(true);
            RefreshSelectionObjects(true);
            ClearSelection(true);
        }
        // Move the selected objects to the end of the list
        internal void BringSelectionToFront()
        {
            // Rebuilds the list with the unselected objects in their current order followed by the
            // selected ones. Painting follows list order and HitTest2 scans from the end, so these
            // objects draw on top and are hit first.
            ArrayList ar = new ArrayList(Count);
            foreach (AnnotationObject o in List)
                if (!Selection.Contains(o))
                    ar.Add(o);

            List.Clear();
            foreach (object o in ar)
                List.Add(o);
            foreach (object o in Selection)
                List.Add(o);

            ClearSelection(false);
        }
        // Move the selected objects to the start of the list
        internal void SendSelectionToBack()
        {
            // Mirror of BringSelectionToFront: selected objects first, so they paint underneath
            // the rest.
            ArrayList ar = new ArrayList(Count);
            foreach (AnnotationObject o in List)
                if (!Selection.Contains(o))
                    ar.Add(o);

            List.Clear();
            foreach (object o in Selection)
                List.Add(o);
            foreach (object o in ar)
                List.Add(o);

            ClearSelection(false);
        }
        // Set the fill or border color of all selected objects
        internal void SetPaletteColor(int nColor, bool bFill)
        {
            dirty = true;
            // nColor indexes the container's palette, and an index outside it throws.
            Color c = Container.GetPaletteColors()[nColor];
            if (bFill)
            {
                DefaultFillColor = c;
                Selection.SetAttribute(StdAttr.Color, 0, c);
            }
            else
            {
                DefaultBorderColor = c;
                Selection.SetAttribute(StdAttr.BorderColor, 0, c);
            }
            ClearSelection(true);
        }

        /*
         * Mouse
         */
        // Gets the annotation object at the given point
        internal AnnotationObject HitTest2(Point refPoint, ref HitFlag hitFlag)
        {
            // Selected objects are tested first, using HitTest, from the last selected backwards.
            // Then every object is tested by pixel from the top of the list down. A positive flag
            // counts as a hit; on a miss, hitFlag keeps the last tested result.
            AnnotationObject pAnnotation;
            for (int i = Selection.Count - 1; i >= 0; i--)
            {
                pAnnotation = Selection[i];
                hitFlag = pAnnotation.HitTest(refPoint);
                if ((int)hitFlag > 0)
                    return pAnnotation;
            }
            for (int i = Count - 1; i >= 0; i--)
            {
                pAnnotation = this[i];
                hitFlag = pAnnotation.HitTestByPixel(refPoint);
                if ((int)hitFlag > 0)
                    return pAnnotation;
            }
            return null;
        }

        internal void CopySelectionToClipboard()
        {
            // The selection is serialized with the container's binary writer into a memory stream.
            // Clipboard errors are swallowed, and passing false means the data does not outlive
            // the application.
            System.IO.Stream stream = new System.IO.MemoryStream();
            DravoTec.WinForms.Internal.IPersistBase pBinWriter = Container.CreateBinaryWriter(stream);
            pBinWriter.Serialize("Selection", Selection, null, DravoTec.WinForms.Internal.ObjFlags.Member);
            try
            {
                Clipboard.SetDataObject(new SelectionClipboardData(stream), false);
            }
            catch
            {
            }
        }
        internal void PasteFromClipboard()
        {
            DravoTec.WinForms.Internal.IPersistBase pBinReader;

            SelectionClipboardData pAO = null;
            object pObj = null;
            try
            {
                // Any clipboard failure, or data of another type, ends the paste with nothing
                // changed.
                pObj = Clipboard.GetDataObject().GetData(typeof(SelectionClipboardData));
            }
            catch
            {
                return;
            }

            pAO = pObj as SelectionClipboardData;
            if (pAO == null)
            {
                return;
            }

            pBinReader = Container.CreateBinaryReader(pAO.GetStream());
            ClearActiveObject();

            // The deserialized list replaces the Selection instance, so its owner is set again.
            // Each pasted object is added, offset by 10,10 so it does not cover its source, and
            // highlighted.
            Selection = (SelectionList)pBinReader.Serialize("Selection", Selection, null, DravoTec.WinForms.Internal.ObjFlags.Member);
            Selection.Annotations = this.Annotations;

            foreach (AnnotationObject o in Selection)
            {
                Add(o);
                o.MoveBy(10, 10, true);
                o.SetHighlighted(true);
            }
        }
        /// <summary>
        /// A null object with no shift clears the selection. If the object is already highlighted,
        /// bForceMultiple returns false with nothing changed, and shift toggles it off. Otherwise,
        /// without shift the selection is cleared first, then the object is added and highlighted.
        /// </summary>
        internal bool SelectObject(AnnotationObject newSelection, bool bShift, bool bForceMultiple)
        {
            bool bHighlighted;
            AnnotationObject obj;
            if (newSelection == null)
            {
                bHighlighted = false;
                obj = null;
            }
            else
            {
                obj = newSelection;
                bHighlighted = obj.IsHighlighted();
            }

            if (bHighlighted && bForceMultiple)
                return false;

            if (newSelection != ActiveObject)
                SetActiveObject(null);

            if (bHighlighted && bShift)
            {
                if (Selection.Contains(newSelection))
                    Selection.Remove(newSelection);
                obj.SetHighlighted(false);
                return true;
            }

            if (!bShift)
            {
                foreach (AnnotationObject o in Selection)
                    o.SetHighlighted(false);
                Selection.Clear();
            }

            if (obj != null)
            {
                Selection.Add(obj);
                obj.SetHighlighted(true);
            }

            return true;
        }
        /// <summary>
        /// Appends every selected object to the list, highlighting each one when asked.
        /// </summary>
        internal void RefreshSelectionObjects(bool bHighlight)
        {
            dirty = true;
            foreach (AnnotationObject o in Selection)
            {
                if (bHighlight)
                    o.SetHighlighted(true);
                Add(o);
            }
        }
        /// <summary>
        /// Returns false when nothing was hit. If SelectObject refuses because the object is
        /// already highlighted, the Multi bit is cleared. An Activate hit activates the object and
        /// returns without tracking. Shift sets Multi for the click case in HandleMouseUp. The
        /// selection bounds are kept so the mouse-up can invalidate the starting area.
        /// </summary>
        internal bool BeginDrag(Point refPoint, bool shiftPressed)
        {
            Point anchor;
            if (HitObject == null)
                return false;
            if ((HitState & HitFlag.Select) == HitFlag.Select)
            {
                if (!SelectObject(HitObject, shiftPressed, true))
                {
                    HitState &= ~HitFlag.Multi;
                }
            }
            if ((HitState & HitFlag.Activate) == HitFlag.Activate)
            {
                SetActiveObject(HitObject);
                return true;
            }
            if (shiftPressed)
            {
                HitState |= HitFlag.Multi;
            }

            bTracking = true;
            bMoved = false;
            DragStartPoint = anchor = refPoint;
            LastMousePoint = anchor;
            rectInitialSelectedArea = GetSelectionBounds();
            return true;
        }
        /// <summary>
        /// When not tracking, creation mode shows the cross cursor, otherwise HitObject and
        /// HitState are refreshed from the hover point. While tracking, a Locked hit or an
        /// unchanged point does nothing. Otherwise, after the first step, the selection is painted
        /// once before applying the new total delta and again after it.
        /// </summary>
        internal bool UpdateDrag(Point refPoint, bool bProportional)
        {
            DravoTec.WinForms.Internal.GraphicsEx ptr = null;
            Size s = Size.Empty;
            Control window = (Control)Container.Window;

            if (!bTracking)
            {
                if (DefaultObjectType != null)
                {
                    window.Cursor = Cursors.Cross;
                    return true;
                }
                AnnotationObject obj = HitObject = HitTest2(refPoint, ref HitState);
                if (obj != null)
                {
                    window.Cursor = cursors[(int)HitState & 15];
                    return true;
                }
                window.Cursor = Cursors.Arrow;
                return false;
            }

            window.Cursor = cursors[(int)HitState & 15];
            if ((HitState & HitFlag.Locked) == HitFlag.Locked)
                return true;
            if (refPoint.X == LastMousePoint.X && refPoint.Y == LastMousePoint.Y)
                return true;

            ptr = new DravoTec.WinForms.Internal.GraphicsEx(Container.CreateGraphics());
            if (bMoved)
                Selection.PaintItems(ptr);

            // The delta is measured from DragStartPoint and is not final, so objects can still be
            // adjusted by later moves.
            ComputeDragSize(ref s, refPoint, HitState, bProportional);
            if ((HitState & HitFlag.Move) != HitFlag.Move)
                MoveSelection(s.Width, s.Height, false, HitState);
            else
                NudgeSelection(s.Width, s.Height, false);

            Selection.PaintItems(ptr);
            ptr.Dispose();
            bMoved = true;
            LastMousePoint = refPoint;
            return true;
        }
        internal bool HandleMouseUp(Point refPoint, bool bProportional)
        {
            // The release path without cancel; it returns false while tracking with a Capture
            // hit, which keeps tracking alive.
            return HandleMouseUp(refPoint, bProportional, false);
        }
        /// <summary>
        /// A Capture hit returns false and keeps tracking alive. Without movement, the release acts
        /// as a click, using Multi as shift and Select as force. A cancel deletes an object being
        /// created or re-applies a zero final nudge. Otherwise the final delta is committed and the
        /// starting area is invalidated.
        /// </summary>
        internal bool HandleMouseUp(Point refPoint, bool bProportional, bool bCancel)
        {
            if (!bTracking)
                return false;
            if ((HitState & HitFlag.Capture) == HitFlag.Capture)
                return false;

            bTracking = false;
            if (!bMoved)
            {
                SelectObject(HitObject, (HitState & HitFlag.Multi) == HitFlag.Multi, (HitState & HitFlag.Select) == HitFlag.Select);
                return true;
            }

            if (bCancel)
            {
                DravoTec.WinForms.Internal.IGraphicsEx ptr = new DravoTec.WinForms.Internal.GraphicsEx(Container.CreateGraphics());
                Selection.PaintItems(ptr);
                ptr.Dispose();
                if (DefaultObjectType != null)
                    DeleteSelection();
                else
                    NudgeSelection(0, 0, true);
                return true;
            }

            Size s = new Size(0, 0);
            ComputeDragSize(ref s, refPoint, HitState, bProportional);
            if ((HitState & HitFlag.Move) != HitFlag.Move)
                MoveSelection(s.Width, s.Height, true, HitState);
            else
                NudgeSelection(s.Width, s.Height, true);

            ClearSelection(false);
            Container.Invalidate(rectInitialSelectedArea);
            return true;
        }
        /// <summary>
        /// In proportional mode the larger axis wins. For a drag of (30,-10), a resize becomes
        /// (30,30), while a move, when HitState has the Move bit, becomes (30,0).
        /// </summary>
        internal void ComputeDragSize(ref Size s, Point refPoint, HitFlag nHitFlags, bool bProportional)
        {
            s.Width = refPoint.X - DragStartPoint.X;
            s.Height = refPoint.Y - DragStartPoint.Y;
            if (!bProportional)
                return;

            int w = Math.Abs(s.Width);
            int h = Math.Abs(s.Height);
            if (w > h)
            {
                if ((HitState & HitFlag.Move) == 0)
                    s.Height = s.Width;
                else
                    s.Height = 0;
            }
            else
            {
                if ((HitState & HitFlag.Move) == 0)
                    s.Width = s.Height;
                else
                    s.Width = 0;
            }
        }

        /// <summary>
        /// The same calls store or load, depending on bStore, so the two names must stay in this
        /// order.
        /// </summary>
        void DravoTec.WinForms.Internal.IPersistable.Serialize(bool bStore, 
            DravoTec.WinForms.Internal.IPersistBase pBinIO)
        {
            GeometryUtils.SerializeBounds(bStore, pBinIO, "Paint", ref lastInvalidRect);
            GeometryUtils.SerializeBounds(bStore, pBinIO, "Draw", ref lastPlotArea);
        }
        protected override void OnClear()
        {
            base.OnClear();
        }
    }
}
