/*
 * Shows a borderless, always-on-top, semi-transparent window as an on-screen pixel ruler, drawn
 * horizontal when wider than tall and vertical otherwise. The form and its docked picture box send
 * their mouse events to the same handlers, which share the last pointer position, a measuring flag
 * with its start offset, and resize flags set while the pointer hovers near the far edge. A left
 * drag moves the window, resizes it from that edge, or with Shift measures a span, and the label
 * shows the coordinate, span or length. The wheel, keys, flip button and double-click move, resize
 * or fade the window or call Flip, and each change invalidates the picture so OnPaint redraws from
 * the shared state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lineal
{
	public class IxsaRio: Form
	{
		/// <summary>
		/// In diesem Bildschirmbereich (Pixel) muss immer ein Teil des Lineals sichtbar
		/// sein, damit es sich bei Bewegungen nicht verirrt.
		/// </summary>
		private const int m_SichtbarkeitsRand = 4;
		
		/// <summary>
		/// Cursor put back on the picture box on mouse enter, after a move drag ends and when the
		/// pointer leaves the resize edge.
		/// </summary>
		private Cursor   m_Cursor;
		/// <summary>
		/// Negated press position inside the control; adding it to the screen pointer position
		/// gives a form location that keeps the grabbed point under the pointer.
		/// </summary>
		private Point    m_PosOffset;
		/// <summary>
		/// Translucent red (alpha 64) used to fill the measured span between the start line and the
		/// pointer line.
		/// </summary>
		private Brush	 m_brushMess = new SolidBrush (Color.FromArgb (64, 255, 0, 0));
		/// <summary>
		/// True while the pointer hovers near the right edge (horizontal ruler) or bottom edge
		/// (vertical ruler); a left drag then resizes instead of moving.
		/// </summary>
		private bool     m_bResizeMgl;
		/// <summary>
		/// Chooses which side a resize drag changes: Width when true, Height when false.
		/// </summary>
		private bool     m_bResizeHoriz;
		/// <summary>
		/// Pointer position in form client coordinates, built from the event position plus the
		/// sender's location, so events from the label land on the same scale.
		/// </summary>
		private Point    m_MausPos;
		private bool	 m_bMessmodus;
		/// <summary>
		/// Start coordinate of a measurement along the ruler's axis: X for a horizontal ruler, Y
		/// for a vertical one.
		/// </summary>
		private int	     m_iMessOffset;
		
		private System.ComponentModel.IContainer components;
		private PictureBox        m_picture;
		private Button            m_btClose;
		private Button            m_btFlip;
		private Label             m_lblPixel;
		private ContextMenuStrip  m_ContextMenu;
		private ToolStripMenuItem m_MenuItemAbout;
		private ToolTip           m_ToolTip;
		private ToolStripMenuItem hilfeToolStripMenuItem;
		
		#region Construction & Initialization
		/// <summary>
		/// Fills the about item from resources and picks German help and tooltip texts only when
		/// the UI language's three-letter code is "deu", otherwise English.
		/// </summary>
		public IxsaRio ()
		{
			InitializeComponent ();
			m_MenuItemAbout.Text = string.Format ("{0} {1}  © {2} by {3}", Properties.Resources.ProgrammName, Properties.Resources.Version, Properties.Resources.Jahr, Properties.Resources.Autor);
			var strLanguage = System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
			if (strLanguage == "deu")
			{
				hilfeToolStripMenuItem.Text = Properties.Resources.HelpTooltipDeutsch;
				m_ToolTip.SetToolTip (m_btClose, Properties.Resources.CloseTooltipDeutsch);
				m_ToolTip.SetToolTip (m_btFlip, Properties.Resources.FlipTooltipDeutsch);
			}
			else
			{
				hilfeToolStripMenuItem.Text = Properties.Resources.HelpTooltipEnglisch;
				m_ToolTip.SetToolTip (m_btClose, Properties.Resources.CloseTooltipEnglisch);
				m_ToolTip.SetToolTip (m_btFlip, Properties.Resources.FlipTooltipEnglisch);
			}
			m_ToolTip.SetToolTip (m_lblPixel, "[pixel]");
			// Makes the form repaint whenever its size changes, so ticks are redrawn after a
			// resize or flip.
			SetStyle (ControlStyles.ResizeRedraw, true);
		}
		
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
				components.Dispose ();
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Builds the controls; the picture box fills the form and its handlers are the same
		/// methods as the form's, so input works on either surface.
		/// </summary>
		private void InitializeComponent ()
		{
			components = new System.ComponentModel.Container ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (IxsaRio));
			m_picture = new PictureBox ();
			m_ContextMenu = new ContextMenuStrip (components);
			m_MenuItemAbout = new ToolStripMenuItem ();
			hilfeToolStripMenuItem = new ToolStripMenuItem ();
			m_btClose = new Button ();
			m_btFlip = new Button ();
			m_lblPixel = new Label ();
			m_ToolTip = new ToolTip (components);
			((System.ComponentModel.ISupportInitialize)m_picture).BeginInit ();
			m_ContextMenu.SuspendLayout ();
			SuspendLayout ();
			
			/// m_picture
			m_picture.BackColor = Color.White;
			m_picture.ContextMenuStrip = m_ContextMenu;
			m_picture.Cursor = Cursors.Default;
			m_picture.Dock = DockStyle.Fill;
			m_picture.Location = new Point (0, 0);
			m_picture.Name = "m_picture";
			m_picture.Size = new Size (800, 51);
			m_picture.TabIndex = 0;
			m_picture.TabStop = false;
			// The picture box's Paint event drives all ruler drawing.
			m_picture.Paint += new PaintEventHandler (OnPaint);
			m_picture.MouseDoubleClick += new MouseEventHandler (OnDblClick);
			m_picture.MouseDown += new MouseEventHandler (OnMouseDown);
			m_picture.MouseEnter += new EventHandler (OnMouseEnter);
			m_picture.MouseMove += new MouseEventHandler (OnMouseMove);
			m_picture.MouseUp += new MouseEventHandler (OnMouseUp);
			// Registered on the picture, both buttons and the form so arrow keys reach OnKeyDown
			// whichever has focus.
			m_picture.PreviewKeyDown += new PreviewKeyDownEventHandler (OnPreviewKeyDown);
			
			/// m_ContextMenu
			m_ContextMenu.Items.AddRange (new ToolStripItem[] { m_MenuItemAbout, hilfeToolStripMenuItem });
			m_ContextMenu.Name = "m_ContextMenu";
			m_ContextMenu.Size = new Size (192, 70);
			
			/// m_MenuItemAbout
			m_MenuItemAbout.ForeColor = SystemColors.MenuHighlight;
			m_MenuItemAbout.Image = (Image)resources.GetObject ("m_MenuItemAbout.Image");
			m_MenuItemAbout.Name = "m_MenuItemAbout";
			m_MenuItemAbout.Size = new Size (191, 22);
			m_MenuItemAbout.Text = "[Programmname etc.]";
			
			/// hilfeToolStripMenuItem
			hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
			hilfeToolStripMenuItem.ShortcutKeys = Keys.F1;
			hilfeToolStripMenuItem.Size = new Size (270, 22);
			hilfeToolStripMenuItem.Text = "[Hilfe]";
			hilfeToolStripMenuItem.Click += new EventHandler (HilfeToolStripMenuItemClick);
			
			/// m_btClose
			m_btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_btClose.BackColor = SystemColors.Control;
			m_btClose.Cursor = Cursors.Default;
			m_btClose.Image = (Image)resources.GetObject ("m_btClose.Image");
			m_btClose.Location = new Point (776, 3);
			m_btClose.Name = "m_btClose";
			m_btClose.RightToLeft = RightToLeft.No;
			m_btClose.Size = new Size (22, 22);
			m_btClose.TabIndex = 1;
			m_btClose.UseVisualStyleBackColor = false;
			m_btClose.Click += new EventHandler (CloseClick);
			m_btClose.PreviewKeyDown += new PreviewKeyDownEventHandler (OnPreviewKeyDown);
			
			/// m_btFlip
			m_btFlip.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_btFlip.Cursor = Cursors.Arrow;
			m_btFlip.FlatAppearance.MouseOverBackColor = Color.White;
			m_btFlip.Image = (Image)resources.GetObject ("m_btFlip.Image");
			m_btFlip.Location = new Point (752, 3);
			m_btFlip.Name = "m_btFlip";
			m_btFlip.Size = new Size (22, 22);
			m_btFlip.TabIndex = 0;
			m_btFlip.UseVisualStyleBackColor = false;
			m_btFlip.Click += new EventHandler (BtFlipClick);
			m_btFlip.PreviewKeyDown += new PreviewKeyDownEventHandler (OnPreviewKeyDown);
			
			/// m_lblPixel
			m_lblPixel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_lblPixel.BorderStyle = BorderStyle.FixedSingle;
			m_lblPixel.Cursor = Cursors.Arrow;
			m_lblPixel.Font = new Font ("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			m_lblPixel.Location = new Point (752, 29);
			m_lblPixel.Name = "m_lblPixel";
			m_lblPixel.Size = new Size (45, 16);
			m_lblPixel.TabIndex = 2;
			m_lblPixel.Text = "1234";
			m_lblPixel.TextAlign = ContentAlignment.TopRight;
			// The label also forwards moves, so hovering over it still updates the pointer line;
			// OnMouseMove adds the label's location to map its coordinates.
			m_lblPixel.MouseMove += new MouseEventHandler (OnMouseMove);
			
			/// IxsaRio
			AutoScaleDimensions = new SizeF (6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size (800, 51);
			Controls.Add (m_lblPixel);
			Controls.Add (m_btFlip);
			Controls.Add (m_btClose);
			// Added last, the picture box sits behind the label and buttons in the z-order, so
			// they stay visible over the docked ruler surface.
			Controls.Add (m_picture);
			Cursor = Cursors.Cross;
			FormBorderStyle = FormBorderStyle.None;
			Icon = (Icon)resources.GetObject ("$this.Icon");
			// Lets the form's KeyDown see keys before the focused button does.
			KeyPreview = true;
			Name = "IxsaRio";
			// Starting opacity; the wheel with the right button held changes it later.
			Opacity = 0.65;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "IxsaRio";
			TopMost = true;
			KeyDown += new KeyEventHandler (OnKeyDown);
			MouseDown += new MouseEventHandler (OnMouseDown);
			MouseEnter += new EventHandler (OnMouseEnter);
			MouseMove += new MouseEventHandler (OnMouseMove);
			MouseUp += new MouseEventHandler (OnMouseUp);
			MouseWheel += new MouseEventHandler (OnMouseWheel);
			PreviewKeyDown += new PreviewKeyDownEventHandler (OnPreviewKeyDown);
			((System.ComponentModel.ISupportInitialize)m_picture).EndInit ();
			m_ContextMenu.ResumeLayout (false);
			ResumeLayout (false);
		}
		#endregion
		
		/// <summary>
		/// Draws the gradient background, tick marks along the long axis, then the pointer line or
		/// the measurement band, all computed from the current Width and Height.
		/// </summary>
		private void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			
			/// Hintergrund
			float fWinkel = (Width > Height) ? 25f : 65f;
			using (LinearGradientBrush lbrush = new LinearGradientBrush(ClientRectangle, Color.White, Color.Black, fWinkel))
			{
				ColorBlend clrblend	= new ColorBlend ();
				// Between 0.50 and 0.66 the blend alternates grey 220 with near-white 250, giving
				// two light bands across an otherwise even grey.
				clrblend.Positions	= new float[] {0.00f, 0.50f, 0.52f, 0.55f, 0.56f, 0.60f, 0.62f, 0.65f, 0.66f, 1.00f};
				clrblend.Colors		= new Color[] {
					Color.FromArgb (255, 220, 220, 220), Color.FromArgb (255, 220, 220, 220), Color.FromArgb (255, 250, 250, 250), Color.FromArgb (255, 250, 250, 250), Color.FromArgb (255, 220, 220, 220),
					Color.FromArgb (255, 220, 220, 220), Color.FromArgb (255, 250, 250, 250), Color.FromArgb (255, 250, 250, 250), Color.FromArgb (255, 220, 220, 220), Color.FromArgb (255, 220, 220, 220)
				};
				lbrush.InterpolationColors = clrblend;	
				g.FillRectangle (lbrush, ClientRectangle);
			
				using (Pen penNochstrich = new Pen (Color.Black, 1), penKlitzestrich = new Pen (Color.Black, 1))
				using (Pen penKlitzestrichSchatten = new Pen (Color.FromArgb (47, 0, 0, 0), 1))
				using (Pen penMausstrich = new Pen (Color.Red, 1))
				{
					if (Width > Height)
					{/// Lineal von links nach rechts
						// Short 2-pixel ticks every 2 pixels along both long edges.
						for (int x = 0; x < Width; x += 2)
						{/// Ober- und unterkante 2-pixel-Striche
							g.DrawLine (penNochstrich, x, 0, x, 2);
							g.DrawLine (penNochstrich, x, Height-1, x, Height-1-2);
						}
						for (int x = 0; x < Width; x += 10)
						{/// 10-pixel-Striche (Schätzmarkierungen)
							g.DrawLine (penNochstrich, x, 0, x, Height-1);
						}
						// Loops from here use <= Width so a mark falling exactly on the far edge
						// is still drawn.
						for (int x = 0; x <= Width; x += 100)
						{/// Für jede 100-Positionen zusätzliche Schattenstriche
							g.DrawLine (penKlitzestrichSchatten, x-1, 5, x-1, Height-1-5);
							g.DrawLine (penKlitzestrich, x, 2, x, Height-1-2);
							g.DrawLine (penKlitzestrichSchatten, x+1, 5, x+1, Height-1-5);
						}
						// Multiples of 1000 are also multiples of 500, so x = 1000 gets both the
						// 500 shadows (inset 17 to 19) and the 1000 shadows (inset 11 to 13).
						for (int x = 0; x <= Width; x += 500)
						{/// Für 500-er Positionen verlängerte (zentrierte) Striche
							g.DrawLine (penKlitzestrichSchatten, x-2, 17, x-2, Height-1-17);
							g.DrawLine (penKlitzestrichSchatten, x-3, 18, x-3, Height-1-18);
							g.DrawLine (penKlitzestrichSchatten, x-4, 19, x-4, Height-1-19);
							g.DrawLine (penKlitzestrichSchatten, x+4, 19, x+4, Height-1-19);
							g.DrawLine (penKlitzestrichSchatten, x+3, 18, x+3, Height-1-18);
							g.DrawLine (penKlitzestrichSchatten, x+2, 17, x+2, Height-1-17);
						}
						for (int x = 0; x <= Width; x += 1000)
						{/// Für 1000-er Positionen verlängerte (zentrierte) Striche
							g.DrawLine (penKlitzestrichSchatten, x-2, 11, x-2, Height-1-11);
							g.DrawLine (penKlitzestrichSchatten, x-3, 12, x-3, Height-1-12);
							g.DrawLine (penKlitzestrichSchatten, x-4, 13, x-4, Height-1-13);
							g.DrawLine (penKlitzestrichSchatten, x+4, 13, x+4, Height-1-13);
							g.DrawLine (penKlitzestrichSchatten, x+3, 12, x+3, Height-1-12);
							g.DrawLine (penKlitzestrichSchatten, x+2, 11, x+2, Height-1-11);
						}
						// Outside measuring mode only the pointer line is drawn.
						if (!m_bMessmodus)
							g.DrawLine (penMausstrich, m_MausPos.X, 0, m_MausPos.X, Height-1);
						else
						{
							g.DrawLine (penMausstrich, m_iMessOffset, 0, m_iMessOffset, Height-1);	/// richtiger Strich
							g.DrawLine (penMausstrich, m_MausPos.X, 0, m_MausPos.X, Height-1);
							// The band starts at the smaller coordinate; with the start at 40 and
							// the pointer at 100 it covers x 40 to 99, 60 pixels wide.
							int x = Math.Min (m_MausPos.X, m_iMessOffset);
							g.FillRectangle (m_brushMess, x, 0, Math.Abs(m_iMessOffset-m_MausPos.X), Height);
						}
					}
					else
					{/// Lineal von oben nach unten
						// The vertical layout has the 2, 10 and 100 pixel marks but no 500 or 1000
						// marks.
						for (int y = 0; y < Height; y += 2)
						{/// Links und recht 2-pixel-breite Striche.
							g.DrawLine (penNochstrich, 0, y, 2, y);
							g.DrawLine (penNochstrich, Width-1, y, Width-1-2, y);
						}
						for (int y = 0; y < Height; y += 10)
						{/// 10-pixel-Striche (Schätzmarkierungen)
							g.DrawLine (penNochstrich, 0, y, Width-1, y);
						}
						for (int y = 0; y <= Height; y += 100)
						{/// Für jede 100-Positionen zusätzliche Schattenstriche
							g.DrawLine (penKlitzestrichSchatten, 2, y-1, Width-3, y-1);
							g.DrawLine (penKlitzestrich, 0, y, Width-1, y);
							g.DrawLine (penKlitzestrichSchatten, 2, y+1, Width-3, y+1);
						}
						if (!m_bMessmodus)
							g.DrawLine (penMausstrich, 0, m_MausPos.Y, Width-1, m_MausPos.Y);
						else
						{
							g.DrawLine (penMausstrich, 0, m_MausPos.Y, Width-1, m_MausPos.Y);	/// richtiger Strich
							g.DrawLine (penMausstrich, 0, m_iMessOffset, Width-1, m_iMessOffset);
							int y = Math.Min (m_MausPos.Y, m_iMessOffset);
							g.FillRectangle (m_brushMess, 0, y, Width, Math.Abs(m_iMessOffset-m_MausPos.Y));
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Shared by the form and the picture box; only the left button acts.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// Shift at press time starts measuring: the label turns red, shows 1 (a single
				// pixel) and the press coordinate along the axis becomes the start.
				if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) > 0)
				{
					m_bMessmodus	= true;
					m_lblPixel.ForeColor = System.Drawing.Color.Red;
					if (Width > Height)
						m_iMessOffset = e.X;
					else
						m_iMessOffset = e.Y;
					m_lblPixel.Text = "1";
					return;
				}
				// Without Shift, the press prepares a move or, if the pointer was at the resize
				// edge, a resize, signalled by a blue label.
				m_PosOffset	= new Point (-e.X, -e.Y);
				if (m_bResizeMgl)
					m_lblPixel.ForeColor = System.Drawing.Color.Blue;
				else
					m_picture.Cursor = Cursors.NoMove2D;
			}
		}
		
		/// <summary>
		/// Ends whichever mode the press started, checked in order measuring, resizing, moving;
		/// after a resize the ruler is repainted with the label back in black.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (m_bMessmodus)
				{
					m_bMessmodus    = false;
					m_lblPixel.ForeColor = System.Drawing.Color.Black;
				}
				else if (m_bResizeMgl)
				{
					m_bResizeMgl = false;
					m_lblPixel.ForeColor = System.Drawing.Color.Black;
					m_picture.Invalidate ();
				}
				else
					m_picture.Cursor = m_Cursor;
			}
		}
		
		private void OnMouseEnter(object sender, System.EventArgs e)
		{
			m_picture.Cursor = m_Cursor;
		}
		
		/// <summary>
		/// With the left button held it measures, resizes or moves; without it it tracks the
		/// pointer and arms or disarms resizing near the far edge.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// A Shift drag only updates the measurement. It doesn't move the form even if the
			// press began without Shift, nor when Shift is let go before the button.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{/// Alles was hier passiert ist bei aktiver Verschiebung oder Größenänderung
				if (m_bMessmodus || (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) > 0)
				{/// Messung
					if (Width > Height)
						m_lblPixel.Text = (Math.Abs(e.X-m_iMessOffset)+1).ToString ();
					else
						m_lblPixel.Text = (Math.Abs(e.Y-m_iMessOffset)+1).ToString ();
					m_MausPos = new Point(e.X + ((Control)sender).Location.X, e.Y + ((Control)sender).Location.Y);
					m_picture.Invalidate();
					return;
				}
				// Screen coordinates are used for moving and resizing, because client coordinates
				// shift as the form itself moves.
				Point pos = System.Windows.Forms.Control.MousePosition;
				if (!m_bResizeMgl)
				{
					pos.Offset (m_PosOffset.X, m_PosOffset.Y);
					Location = pos;
				}
				else
				{
					if (m_bResizeHoriz)
					{
						// New size is the pointer's screen X minus the form's left edge, at least
						// 75; a form at x 200 with the pointer at 650 becomes 450 wide.
						this.Width = Math.Max(75, (pos.X - Location.X));
						m_lblPixel.Text = this.Width.ToString ();
						m_picture.Invalidate ();
					}
					else
					{
						this.Height	= Math.Max(75, (pos.Y - Location.Y));
						m_lblPixel.Text = this.Height.ToString ();
						m_picture.Invalidate ();
					}
				}
			}
			else
			{/// Alles was hier passiert ist bei Mausbewegung ohne gedrückte linke Maustaste.
				m_MausPos = new Point(e.X + ((Control)sender).Location.X, e.Y + ((Control)sender).Location.Y);
				m_picture.Invalidate();
				if (Width > Height)
				{/// Horizontales Lineal - Größenveränderungsmodus.
					m_lblPixel.Text = m_MausPos.X.ToString();
					// Resizing is armed when the pointer is past Width-5, e.g. at 796 or more on
					// an 800-wide ruler.
					if (e.X > this.Width-5)
					{/// Wenn Mauszeiger am rechen Rand (5 Pixel), dann Größenveränderung erlauben.
						m_bResizeMgl = true;
						m_bResizeHoriz = true;
						m_picture.Cursor = Cursors.SizeWE;
					}
					else
					{/// Und wenn der Mauszeiger weg vom Rand ist, dann wieder Veränderung verhindern.
						if (m_bResizeMgl)
						{
							m_bResizeMgl = false;
							m_picture.Cursor = m_Cursor;
						}
					}
				}
				else
				{/// Vertikales Lineal - Größenveränderungsmodus.
					m_lblPixel.Text = m_MausPos.Y.ToString ();
					if (e.Y > this.Height-5)
					{/// Wenn Mauszeiger am unteren Rand (5 Pixel), dann Größenveränderung erlauben.
						m_bResizeMgl   = true;
						m_bResizeHoriz = false;
						m_picture.Cursor = Cursors.SizeNS;
					}
					else
					{/// Und wenn der Mauszeiger weg vom Rand ist, dann wieder Veränderung verhindern.
						if (m_bResizeMgl)
						{
							m_bResizeMgl = false;
							m_picture.Cursor = m_Cursor;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Middle button held resizes, right button held changes opacity, otherwise the wheel moves
		/// the window one pixel per notch.
		/// </summary>
		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			// One unit per standard 120 notch; integer division turns partial deltas below 120
			// into 0.
			int d = e.Delta / 120;
			if ((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Middle) > 0)
			{
				if (this.Width > this.Height)
					this.Width = Math.Max (75, Width + d * 10);
				else
					this.Height = Math.Max (75, Height + d * 10);
				return;
			}
			if ((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Right) > 0)
			{/// Opazitätsänderung per Mausrad.
				// Each notch changes opacity by 0.04, kept between 0.05 and 1.0.
				Opacity = Math.Min (1.0, Math.Max(0.05, Opacity + (d / 25.0)));
				return;
			}
			// As && binds tighter than ||, this reads: horizontal without Ctrl, or vertical with
			// Shift, moves sideways; all other cases move vertically.
			if ((this.Width > this.Height) && ((Control.ModifierKeys & System.Windows.Forms.Keys.Control) == 0)
				|| (this.Width < this.Height) && ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) > 0))
				Location = new Point(Math.Min(Math.Max(Location.X+d, 1-this.Width+m_SichtbarkeitsRand), SystemInformation.VirtualScreen.Width-1-m_SichtbarkeitsRand), Location.Y);
			else
				Location = new Point(Location.X, Math.Min(Math.Max(Location.Y+d, 1-this.Height+m_SichtbarkeitsRand), SystemInformation.VirtualScreen.Height-1-m_SichtbarkeitsRand));
		}
		
		private void CloseClick(object sender, EventArgs e)
		{/// Wenn man auf den Ausschaltknopf klickt, schließen.
			Close ();
		}
		
		private void BtFlipClick(object sender, EventArgs e)
		{/// Lineal rum klicken.
			// Shift flips in place, only swapping width and height while keeping the top-left
			// corner.
			Flip ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) > 0, false);
		}
		
		private void HilfeToolStripMenuItemClick(object sender, EventArgs e)
		{
			HilfeAnzeigen ();
		}
		
		private void OnDblClick(object sender, MouseEventArgs e)
		{
			// Double-click flips around the clicked point; Shift again flips in place instead.
			Flip ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) > 0, true);
		}
		
		private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{/// Damit die Pfeiltasten auch ausgewertet werden.
			// Marks arrow keys as input keys so they reach KeyDown instead of moving focus between
			// controls.
			if (e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down || e.KeyCode == System.Windows.Forms.Keys.Left || e.KeyCode == System.Windows.Forms.Keys.Right)
				e.IsInputKey = true;
		}
		
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.Escape:/// Program beenden.
					Close ();
					break;
				case System.Windows.Forms.Keys.D:/// Lineal rumklicken (die alternative Taste vom mit der Maus).
				case System.Windows.Forms.Keys.F:/// Lineal rumklicken
					// Ctrl passed as bFront flips in place, like Shift on the button.
					Flip (e.Control, false);
					break;
				case System.Windows.Forms.Keys.C:/// Lineal zentrieren (das geht doch mit der Maustaste flip, flip, flip).
				case System.Windows.Forms.Keys.Z:/// Lineal zentrieren (das geht doch mit der Maustaste flip, flip, flip).
					// A horizontal ruler takes a third of the working-area width, a vertical one
					// half its height; then it is centred. In a 1920x1040 area at 0,0 an 800x51
					// ruler becomes 640 wide at (640, 494).
					if (Width > Height)
						Width = Screen.GetWorkingArea(this).Width / 3;
					else
						Height = Screen.GetWorkingArea(this).Height / 2;
					Location = new Point(Screen.GetWorkingArea(this).X + (Screen.GetWorkingArea(this).Width - Width) / 2, Screen.GetWorkingArea(this).Y + (Screen.GetWorkingArea(this).Height - Height) / 2);
					break;
				case System.Windows.Forms.Keys.Up:/// Lineal mit Pfeiltasten verschieben.
					// Arrow keys move by one pixel, bounded only in the direction of travel, with
					// the same margins as the wheel.
					Location = new Point(Location.X, Math.Max(Location.Y-1,   1-Height+m_SichtbarkeitsRand));
					break;
				case System.Windows.Forms.Keys.Down:/// Lineal mit Pfeiltasten verschieben.
					Location = new Point(Location.X, Math.Min(Location.Y+1, SystemInformation.VirtualScreen.Height-1-m_SichtbarkeitsRand));
					break;
				case System.Windows.Forms.Keys.Left:/// Lineal mit Pfeiltasten verschieben.
					Location = new Point(Math.Max(Location.X-1,   1-Width+m_SichtbarkeitsRand), Location.Y);
					break;
				case System.Windows.Forms.Keys.Right:/// Lineal mit Pfeiltasten verschieben.
					Location = new Point(Math.Min(Location.X+1, SystemInformation.VirtualScreen.Width-1-m_SichtbarkeitsRand), Location.Y);
					break;
				case System.Windows.Forms.Keys.E:
					break;
				case System.Windows.Forms.Keys.F1:/// Hilfe anzeigen.
					HilfeAnzeigen ();
					break;			
			}
		}
		
		/// <summary>
		/// Swaps Width and Height; bFront true skips repositioning, otherwise the window is moved
		/// first so the flip keeps its centre or the double-clicked point.
		/// </summary>
		private void Flip(bool bFront, bool bDblClick)
		{/// Lineal so umdrehen, dass die vom Benutzer angeklickte Stelle an der gleichen Stellen bleibt.
			if (!bFront)
			{
				if (!bDblClick)
				{/// normaler Linealflip.
					Point pos = Location;
					// Shifts the corner so the centre stays put: 800x51 at (100,300) becomes x
					// 475, y -75 before clamping.
					pos.X += (Width  / 2) - (Height / 2);
					pos.Y += (Height / 2) - (Width  / 2);
					Rectangle wa = Screen.GetWorkingArea(this);
					// Clamps the top-left into the working area, at most the shorter side from its
					// right or bottom edge.
					pos.X = Math.Min(Math.Max(pos.X, wa.X), wa.X+wa.Width-Math.Min(Height, Width));
					pos.Y = Math.Min(Math.Max(pos.Y, wa.Y), wa.Y+wa.Height-Math.Min(Height, Width));
					Location = pos;
				}
				else
				{/// Doppelklicklinealflip - Versetzung um die dem Benutzer angeklickte Stelle.
					int x,y;
					if (Width > Height)
					{
						// Keeps the clicked reading under the pointer: 800x51 at (100,200) clicked
						// at (500,220) moves to (469,-180), so after the swap the pointer sits 400
						// pixels down the new vertical ruler.
						x = Control.MousePosition.X-Location.Y + Control.MousePosition.Y-Height;
						y = Control.MousePosition.Y+Location.X - Control.MousePosition.X;
					}
					else
					{
						x = Control.MousePosition.X+Location.Y - Control.MousePosition.Y;
						// Reverse of the case above for a vertical ruler turning horizontal; this
						// path does no clamping.
						y = Control.MousePosition.Y-Location.X + Control.MousePosition.X-Width;
					}
					Location = new Point(x, y);
				}
			}
			Size = new Size (Height, Width);
			m_picture.Invalidate();
		}
		
		/// <summary>
		/// Shows the HilfeDlg modally and disposes it once ShowDialog returns.
		/// </summary>
		private void HilfeAnzeigen()
		{
			HilfeDlg hilfe = new HilfeDlg ();
			hilfe.ShowDialog ();
			hilfe.Dispose ();
		}
	}
}
