/*
 * Draws one navigation menu entry, an icon and a text label, in one of three looks: normal,
 * hovered ("Active") or selected. The designer wires mouse enter, leave and click on both child
 * controls to the handlers here. Those handlers, and SetSelected, change _optionState and call
 * Invalidate. OnPaint then restyles the label and fills the background for that state. Hover never
 * overrides a selected option, and a click is passed on as this control's own MouseClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    /// <summary>
    /// A custom control class that provides a menu with mouse-over functionality.
    /// </summary>
    public partial class NavigationMenuOptionControl: UserControl
    {
        /// <summary>
        /// Pixel width of the arrow tip drawn at the right edge in the Active and Selected looks;
        /// half of it is also taken off each side when the bar is shrunk before drawing.
        /// </summary>
        private const int _pointerWidth = 20;
        private OptionState _optionState = OptionState.None;
        private Color _selectedBackColor = Color.DarkGray;
        private Color _selectedForeColor = Color.White;
        private Font _selectedFont = new Font(new FontFamily("Arial"), 9, FontStyle.Bold);
        private Color _activeBackColor = Color.LightGray;
        private Color _normalForeColor = Color.Black;
        private Font _normalFont = new Font(new FontFamily("Arial"), 9);

        public NavigationMenuOptionControl()
        {
            // Painting is done fully in OnPaint and double buffered; SupportsTransparentBackColor
            // allows a transparent BackColor.
            SetStyle(ControlStyles.UserPaint | 
                ControlStyles.ResizeRedraw | 
                ControlStyles.SupportsTransparentBackColor | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        #region Properties

        [Category("Appearance")]
        public Color SelectedBackColor
        {
            get { return _selectedBackColor; }
            set
            {
                _selectedBackColor = value;
                // The back color setters repaint at once because they are used for drawn areas.
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color SelectedForeColor
        {
            get { return _selectedForeColor; }
            // This setter does not invalidate, so a new value shows only at the next paint.
            set { _selectedForeColor = value; }
        }

        [Category("Appearance")]
        public Font SelectedFont
        {
            get { return _selectedFont; }
            set { _selectedFont = value; }
        }

        [Category("Appearance")]
        public Color ActiveBackColor
        {
            get { return _activeBackColor; }
            set
            {
                _activeBackColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color NormalForeColor
        {
            get { return _normalForeColor; }
            set { _normalForeColor = value; }
        }

        [Category("Appearance")]
        public Font NormalFont
        {
            get { return _normalFont; }
            set { _normalFont = value; }
        }

        [Category("Appearance")]
        public Image Image
        {
            // Passes straight through to the child PictureBox, which the designer sets to AutoSize
            // at (6, 4), inside the label's 25-pixel left padding.
            get { return _image.Image; }
            set { _image.Image = value; }
        }

        [Category("Appearance")]
        public string OptionText
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The only way to leave Selected, because the hover handlers return early while selected;
        /// false goes to None even if the pointer is still over the control.
        /// </summary>
        public void SetSelected(bool selected)
        {
            _optionState = selected ? OptionState.Selected : OptionState.None;
            Invalidate();
        }

        /// <summary>
        /// The label's color and font are set on every paint, so they always match the look drawn
        /// behind the label.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            switch (_optionState)
            {
                case OptionState.Selected:
                    _label.ForeColor = _selectedForeColor;
                    _label.Font = _selectedFont;
                    DrawSelected(e.Graphics);
                    break;
                case OptionState.Active:
                    _label.ForeColor = _normalForeColor;
                    _label.Font = _normalFont;
                    DrawActive(e.Graphics);
                    break;
                // Covers None and any state not listed above.
                default:
                    _label.ForeColor = _normalForeColor;
                    _label.Font = _normalFont;
                    DrawNormal(e.Graphics);
                    break;
            }
        }

        private void DrawNormal(Graphics graphics)
        {
            if (graphics == null)
            {
                return;
            }

            // The plain look fills with BackColor and draws no arrow.
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        private void DrawSelected(Graphics graphics)
        {
            DrawPointer(graphics, ClientRectangle, _pointerWidth, SelectedBackColor);
        }

        private void DrawActive(Graphics graphics)
        {
            DrawPointer(graphics, ClientRectangle, _pointerWidth, ActiveBackColor);
        }

        private static void DrawPointer(Graphics graphics, Rectangle rect, int pointerWidth, Color color)
        {
            if (graphics == null)
            {
                return;
            }

            using (SolidBrush brush = new SolidBrush(color))
            {
                // For a 290x25 client area and width 20, the inflate gives X=10 and Width=270, and
                // setting X to 0 makes a 0..270 bar. The tip then spans 270..290 with its point at
                // (290, 12), so it ends at the right edge.
                rect = Rectangle.Inflate(rect, -(pointerWidth / 2), 0);
                rect.X = 0;
                graphics.FillRectangle(brush, rect);
                rect.X += rect.Width;
                rect.Width = pointerWidth;
                // Anti-aliasing smooths the triangle's slanted edges; these settings stay on this
                // paint's Graphics.
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.FillPolygon(brush, new Point[]
                    {
                        new Point(rect.X, 0),
                        new Point(rect.X + rect.Width, rect.Height / 2),
                        new Point(rect.X, rect.Y + rect.Height)
                    });
            }
        }

        /// <summary>
        /// Hover is tracked through the child controls because the Fill-docked label covers the
        /// whole control.
        /// </summary>
        private void ChildControl_MouseEnter(object sender, EventArgs e)
        {
            if (_optionState == OptionState.Selected)
            {
                return;
            }
            _optionState = OptionState.Active;
            Invalidate();
        }

        private void ChildControl_MouseLeave(object sender, EventArgs e)
        {
            if (_optionState == OptionState.Selected)
            {
                return;
            }
            _optionState = OptionState.None;
            Invalidate();
        }

        /// <summary>
        /// Only this option changes state; nothing here clears other options. OnMouseClick raises
        /// this control's MouseClick, but the coordinates stay relative to the child that was
        /// clicked.
        /// </summary>
        private void ChildControl_MouseClick(object sender, MouseEventArgs e)
        {
            _optionState = OptionState.Selected;
            Invalidate();
            OnMouseClick(e);
        }

        #endregion

        #region Private enums
        /// <summary>
        /// None is the starting state and the one that draws the plain background.
        /// </summary>
        private enum OptionState
        {
            Active,
            Selected,
            None
        }
        #endregion
    }
}
