/*
 * A picture box that shows one FrameData and lets the user pick its sprites, holding the selection
 * as indices into Frame.OAMs. The mouse handlers move a small state machine between idle,
 * dragging, single selection and group selection. Every state change and every setting change
 * calls ReRender. ReRender builds a fresh bitmap from the background grid, the frame's own render
 * and a selection outline. Frame, TileSource and PaletteSource must all be set before anything is
 * drawn, because ReRender returns early while any of them is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RhythmHeavenOAMEditor.Properties;

namespace RhythmHeavenOAMEditor
{
    /// <summary>
    /// Shows one frame on a 256x256 canvas scaled by ScaleFactor and handles selection by click or
    /// drag box. Mouse positions are mapped to canvas coordinates before any hit test.
    /// </summary>
    class OamViewer : PictureBox
    {
        private FrameData m_frame;
        public FrameData Frame
        {
            get { return m_frame; }
            set { m_frame = value; }
        }
        /// <summary>
        /// The raw tile and palette buffers are passed unchanged to FrameData.Draw on every render.
        /// </summary>
        private byte[] m_tilesource;
        private byte[] m_palettesource;


        #region modifiables
        private OamViewerState m_currentstate;
        int m_scalefactor;
        /// <summary>
        /// Anchored at the mouse-down point in canvas pixels; its width and height follow the mouse
        /// and may go negative.
        /// </summary>
        Rectangle m_dragregion;
        Rectangle m_selectedregion;
        /// <summary>
        /// Indices into Frame.OAMs, in the order they were hit.
        /// </summary>
        List<int> m_selectedoams;
        public int ScaleFactor
        {
            get { return m_scalefactor; }
            // Setting the scale redraws at once, at the new bitmap size of 256 times the factor.
            set { m_scalefactor = value; ReRender(); }
        }
        bool m_drawborder;
        public BackgroundType BackGroundType
        {
            get { return m_backgroundtype; }
            set { m_backgroundtype = value; ReRender(); }
        }

        #endregion
        /// <summary>
        /// The last mouse position in canvas coordinates; it is the drag anchor on mouse-down and
        /// the base for movement deltas.
        /// </summary>
        private Point m_lastpoint;
      

        #region   statemanager
        public event EventHandler SelectedOamsChanged;

        protected virtual void OnSelectedOamsChanged()
        {
            if(SelectedOamsChanged!=null)
                SelectedOamsChanged(this,new EventArgs());
        }

        /// <summary>
        /// Assigning a list replaces the one held and picks the state from its count. With an empty
        /// list, SetState(idle) raises SelectedOamsChanged and this setter raises it again, so
        /// listeners see two calls.
        /// </summary>
        public List<int> SelectedOams
        {
            get { return m_selectedoams; }
            set
            {
                m_selectedoams = value;
                if (m_selectedoams.Count == 1)
                {
                    SetState(OamViewerState.singleselected);
                }
                else if (m_selectedoams.Count > 1)
                {
                    SetState(OamViewerState.groupselected);
                }
                else
                {
                    SetState(OamViewerState.idle);
                }


                OnSelectedOamsChanged();
            }
        }

        public byte[] TileSource
        {
            set { m_tilesource = value; }
            get { return m_tilesource; }
        }

        public byte[] PaletteSource
        {
            set { m_palettesource = value; }
            get { return m_palettesource; }
        }

        BackgroundType m_backgroundtype;
        #endregion

        public OamViewer()
        {
            m_currentstate = OamViewerState.idle;
            m_selectedoams = new List<int>();
            m_scalefactor = 1;
            m_drawborder = true;
            SizeMode = PictureBoxSizeMode.CenterImage;
            m_backgroundtype = BackgroundType.light;
        }


        #region viewerstates
        /// <summary>
        /// Every transition redraws. Entering idle clears the selection list in place and raises
        /// the change event. Entering dragging starts a zero-size box at m_lastpoint, so
        /// m_lastpoint must already hold the press position.
        /// </summary>
        private void SetState(OamViewerState newstate)
        {
            switch (newstate)
            {
                case OamViewerState.idle:
                    m_selectedregion = new Rectangle(0, 0, 0, 0);
                    m_selectedoams.Clear();
                    OnSelectedOamsChanged();
                    break;
                case OamViewerState.dragging:
                    m_dragregion = new Rectangle(m_lastpoint, new Size(0, 0));
                    break;
                case OamViewerState.singleselected:
                    break;
                case OamViewerState.groupselected:
                    break;
            }
            m_currentstate = newstate;
            ReRender();
        }
        #endregion

        #region mouse event calls
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Before a frame is set there is nothing to select.
            if (m_frame == null)
                return;
            // A press while idle hit-tests the sprites; a press in any other state only drops the
            // selection, so picking another sprite takes a second click.
            if (m_currentstate == OamViewerState.idle)
            {
                bool selected = false;

                m_lastpoint = ToCanvas(e.Location);

                // Tests run from index 0 upward and stop at the first hit, which is the sprite
                // FrameData.Draw paints last and so shows on top.
                for (int i = 0; i < m_frame.OAMs.Count; i++)
                {
                    OamData oam = m_frame.OAMs[i];

                    Rectangle oambound = oam.GetDimensions();
                    int oamcenterx = oambound.X + 128;
                    int oamcentery = oambound.Y + 128;

                    // The strict comparisons leave edge pixels out: a 16x16 sprite at (-8, -8) is
                    // hit only for canvas points 121 to 135 on each axis.
                    if (m_lastpoint.X > oamcenterx && m_lastpoint.X < oamcenterx + oambound.Width &&
                        m_lastpoint.Y > oamcentery && m_lastpoint.Y < oamcentery + oambound.Height)
                    {
                        selected = true;
                        m_selectedoams.Add(i);
                        OnSelectedOamsChanged();
                        // The index is added before the state change so that ReRender can outline
                        // m_selectedoams[0].
                        SetState(OamViewerState.singleselected);
                        break;
                    }
                }

                // A press on empty canvas starts a box selection anchored at the press point.
                if (!selected)
                {
                    SetState(OamViewerState.dragging);
                }
            }
            else
            {
                SetState(OamViewerState.idle);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Deltas and m_lastpoint update in every state, so each drag step measures from the
            // previous mouse position, starting from the press point set in OnMouseDown.
            Point location = ToCanvas(e.Location);
            int deltax, deltay;
            deltax = location.X - m_lastpoint.X;
            deltay = location.Y - m_lastpoint.Y;
            m_lastpoint = location;

            switch (m_currentstate)
            {
                case OamViewerState.idle:
                    break;
                case OamViewerState.dragging:
                    // The box grows by mouse deltas from its anchor, so dragging up or left gives
                    // negative width or height; DragBox puts its corners in order.
                    m_dragregion.Width += deltax;
                    m_dragregion.Height += deltay;
                    ReRender();
                    break;
                case OamViewerState.singleselected:
                    break;
                case OamViewerState.groupselected:
                    break;
            }

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_currentstate == OamViewerState.dragging)
            {
                // DragBox puts the corners in order, so the containment test below works whichever
                // way the user dragged.
                Rectangle box = DragBox();
                // There is no null check on the frame here; the dragging state is only entered
                // after OnMouseDown has found a frame.
                for (int i = 0; i < m_frame.OAMs.Count; i++)
                {
                    OamData oam = m_frame.OAMs[i];

                    Rectangle oambound = oam.GetDimensions();
                    int oamcenterx = oambound.X + 128;
                    int oamcentery = oambound.Y + 128;

                    // Only a sprite's top-left corner has to fall inside the box.
                    if (oamcenterx > box.Left && oamcenterx < box.Right &&
                        oamcentery > box.Top && oamcentery < box.Bottom)
                    {
                        m_selectedoams.Add(i);
                    }
                }

                // Raised once after all hits are added; the SetState to idle below raises it again
                // when the box caught nothing.
                OnSelectedOamsChanged();

                if (m_selectedoams.Count == 1)
                {
                    SetState(OamViewerState.singleselected);
                }
                else if (m_selectedoams.Count > 1)
                {
                    SetState(OamViewerState.groupselected);
                }
                else
                {
                    SetState(OamViewerState.idle);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
           
         
        }

        /// <summary>
        /// Maps a mouse position to canvas coordinates: less the offset at which CenterImage draws
        /// the 256*scale image, divided by the scale.
        /// </summary>
        private Point ToCanvas(Point location)
        {
            // With a 600-pixel-wide box at scale 2, the image is 512 wide and starts at
            // (600-512)/2 = 44. A mouse x of 300 then maps to (300-44)/2 = 128, the canvas centre
            // where sprite coordinate 0 sits. Points outside the image map outside 0 to 255.
            int size = 256 * m_scalefactor;
            return new Point((location.X - (ClientSize.Width - size) / 2) / m_scalefactor,
                (location.Y - (ClientSize.Height - size) / 2) / m_scalefactor);
        }

        /// <summary>
        /// The drag box with its corners in order, whichever way it was dragged.
        /// </summary>
        private Rectangle DragBox()
        {
            return Rectangle.FromLTRB(Math.Min(m_dragregion.Left, m_dragregion.Right), Math.Min(m_dragregion.Top, m_dragregion.Bottom),
                Math.Max(m_dragregion.Left, m_dragregion.Right), Math.Max(m_dragregion.Top, m_dragregion.Bottom));
        }
        #endregion

        #region rendering
        public void ReRender()
        {
            // Returning early leaves the previous image on screen.
            if (m_frame == null || m_tilesource == null || m_palettesource == null)
            {
                return;

            }

            // A square canvas of 256 times the scale; every layer below is stretched to fill it.
            Bitmap final = new Bitmap(256 * m_scalefactor, 256 * m_scalefactor);
            Graphics g = Graphics.FromImage(final);
            // Nearest-neighbour scaling keeps pixel edges sharp instead of blending neighbouring
            // pixels.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

            // BackgroundType.none matches no case, so no grid is drawn and the canvas keeps
            // transparent pixels behind the sprites.
            switch(m_backgroundtype)
            {
                case BackgroundType.light:
                    g.DrawImage(Resources.grid, 0, 0, 256 * m_scalefactor, 256 * m_scalefactor);
                    break;
                case BackgroundType.dark:
                    g.DrawImage(Resources.grid_dark, 0, 0, 256 * m_scalefactor, 256 * m_scalefactor);
                    break;
            }

            // Draw returns a new bitmap on each call; it is disposed once it has been copied onto
            // the canvas.
            Bitmap drawn = m_frame.Draw(m_tilesource, m_palettesource);

            g.DrawImage(drawn, 0, 0, 256 * m_scalefactor, 256 * m_scalefactor);
            drawn.Dispose();

            switch (m_currentstate)
            {
                case OamViewerState.dragging:
                    // The drag box is already in canvas pixels, so it is only scaled; the sprite
                    // bounds below are centre-relative and also need 128 added.
                    Rectangle r = DragBox();
                    r.X *= m_scalefactor;
                    r.Y *= m_scalefactor;
                    r.Width *= m_scalefactor;
                    r.Height *= m_scalefactor;
                    g.DrawRectangle(Pens.Lime, r);
                    break;
                case OamViewerState.singleselected:
                    Rectangle selectedoambounds = m_frame.OAMs[m_selectedoams[0]].GetDimensions();
                    selectedoambounds.X *= m_scalefactor;
                    selectedoambounds.Y *= m_scalefactor;
                    selectedoambounds.X += 128 * m_scalefactor;
                    selectedoambounds.Y += 128 * m_scalefactor;
                    selectedoambounds.Width *= m_scalefactor;
                    selectedoambounds.Height *= m_scalefactor;
                    if (m_drawborder)
                    {
                        g.DrawRectangle(Pens.Red, selectedoambounds);
                    }
                    break;
                case OamViewerState.groupselected:
                    int groupx, groupy, groupwidth, groupheight;
                    // groupwidth and groupheight actually track the right and bottom edges. The
                    // starting values are beaten by every sprite, since positions lie between -128
                    // and 127. Width and height are taken as edge minus origin at the end.
                    groupx = 256;
                    groupy = 256;
                    groupwidth = -256;
                    groupheight = -256;
                    foreach (int index in m_selectedoams)
                    {
                        Rectangle oamdim = m_frame.OAMs[index].GetDimensions();
                        if (groupx > oamdim.X)
                        {
                            groupx = oamdim.X;
                        }
                        if (groupy > oamdim.Y)
                        {
                            groupy = oamdim.Y;
                        }
                        if (groupwidth < (oamdim.X + oamdim.Width))
                        {
                            groupwidth = (oamdim.X + oamdim.Width);
                        }
                        if (groupheight < (oamdim.Y + oamdim.Height))
                        {
                            groupheight = (oamdim.Y + oamdim.Height);
                        }
                    }
                    groupx *= m_scalefactor;
                    groupy *= m_scalefactor;
                    groupwidth *= m_scalefactor;
                    groupheight *= m_scalefactor;
                    if (m_drawborder)
                    {
                        // Sprites at (-8, -8) sized 16x16 and at (4, 0) sized 8x8 give left -8,
                        // top -8, right 12 and bottom 8, so at scale 1 the outline is drawn at
                        // (120, 120) sized 20x16.
                        g.DrawRectangle(Pens.Red, new Rectangle(new Point(groupx + 128 * m_scalefactor, groupy + 128 * m_scalefactor), new Size(groupwidth - groupx, groupheight - groupy)));
                    }
                    break;
                case OamViewerState.idle:
                    break;
            }

            g.Dispose();
            // The previous image is disposed once replaced; CenterImage keeps the new one centred
            // in the box.
            Image previous = Image;
            Image = final;
            if (previous != null)
                previous.Dispose();
        }
        #endregion

        /// <summary>
        /// Sets the same defaults as the parameterless constructor plus the frame. Nothing is drawn
        /// until ReRender runs, for example from a setter.
        /// </summary>
        public OamViewer(FrameData frame)
        {
            m_frame = frame;
            m_currentstate = OamViewerState.idle;
            m_selectedoams = new List<int>();
            m_scalefactor = 1;
            m_drawborder = true;
            SizeMode = PictureBoxSizeMode.CenterImage;
            m_backgroundtype = BackgroundType.light;
        }

        /// <summary>
        /// Turns the red selection outline on or off; the drag box is drawn either way.
        /// </summary>
        public bool DrawBorder
        {
            get { return m_drawborder; }
            set { m_drawborder = value; ReRender(); }
        }



        /// <summary>
        /// Selects the grid drawn behind the frame; none draws no grid.
        /// </summary>
        public enum BackgroundType
        {
            none,
            light,
            dark
        }


        /// <summary>
        /// idle means nothing is selected; dragging means a box is active; singleselected holds
        /// exactly one index; groupselected holds more than one.
        /// </summary>
        private enum OamViewerState
        {
            idle,
            dragging,
            singleselected,
            groupselected
        }
    }
}
