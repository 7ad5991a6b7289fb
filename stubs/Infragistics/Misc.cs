// Stand-in for the Infragistics.Win.Misc buttons, written from the plug-in's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.Misc
{
    /// <summary>A WinForms Button styled from Appearance objects.</summary>
    public class UltraButton : Button
    {
        private Appearance _appearance, _hotTrack, _pressed;
        private UIElementButtonStyle _buttonStyle;
        private Bitmap _gradient;

        public UltraButton()
        {
            ShowFocusRect = true;
            Appearance = new Appearance();
            HotTrackAppearance = new Appearance();
            PressedAppearance = new Appearance();
        }

        public Appearance Appearance { get { return _appearance; } set { Swap(ref _appearance, value); } }
        public Appearance HotTrackAppearance { get { return _hotTrack; } set { Swap(ref _hotTrack, value); } }
        public Appearance PressedAppearance { get { return _pressed; } set { Swap(ref _pressed, value); } }

        public UIElementButtonStyle ButtonStyle { get { return _buttonStyle; } set { _buttonStyle = value; ApplyAppearance(); } }
        public IUIElementDrawFilter DrawFilter { get; set; }
        public bool ShowFocusRect { get; set; }

        // Kept for the designer code; they change nothing here.
        public bool ShowOutline { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>True while the button should look pressed (an open drop-down).</summary>
        protected bool ShowPressed { get; set; }

        // The focus rectangle is drawn in OnPaint, where a draw filter can suppress it.
        protected override bool ShowFocusCues { get { return false; } }

        private void Swap(ref Appearance field, Appearance value)
        {
            if (field != null) field.Changed -= AppearanceChanged;
            field = value ?? new Appearance();
            field.Changed += AppearanceChanged;
            ApplyAppearance();
        }

        private void AppearanceChanged(object sender, EventArgs e) { ApplyAppearance(); }

        protected void ApplyAppearance()
        {
            if (_appearance == null || _hotTrack == null || _pressed == null) return;
            Appearance a = _appearance;
            Color back = ShowPressed && !_pressed.BackColor.IsEmpty ? _pressed.BackColor : a.BackColor;
            if (back.IsEmpty) ResetBackColor(); else BackColor = back;
            if (!a.ForeColor.IsEmpty) ForeColor = a.ForeColor;
            Image = a.Image;

            if (_buttonStyle == UIElementButtonStyle.Borderless || a.BorderAlpha == Alpha.Transparent)
            {
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 0;
            }
            else if (_buttonStyle == UIElementButtonStyle.Button3D) FlatStyle = FlatStyle.Standard;
            else if (_buttonStyle == UIElementButtonStyle.Popup) FlatStyle = FlatStyle.Popup;
            else
            {
                // Every other UIElementButtonStyle, including Infragistics's themed styles, gets a
                // flat one-pixel border in this stub instead of its own look.
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 1;
            }
            if (!a.BorderColor.IsEmpty && a.BorderColor.A == 255) FlatAppearance.BorderColor = a.BorderColor;
            // Only the back colors of the hot-track and pressed appearances are used here, whereas
            // Infragistics applies their other properties too, such as fore color and image.
            FlatAppearance.MouseOverBackColor = _hotTrack.BackColor;
            FlatAppearance.MouseDownBackColor = _pressed.BackColor;

            Image background = a.ImageBackground;
            // Only a vertical gradient is drawn in this stub. Infragistics also renders the other
            // GradientStyle values, which here leave just the plain BackColor.
            if (background == null && a.BackGradientStyle == GradientStyle.Vertical && !a.BackColor2.IsEmpty && Width > 0 && Height > 0)
            {
                background = MakeGradient(a);
            }
            if (background != _gradient && _gradient != null)
            {
                _gradient.Dispose();
                _gradient = null;
            }
            BackgroundImage = background;
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        private Bitmap MakeGradient(Appearance a)
        {
            var bitmap = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), a.BackColor, a.BackColor2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, 0, 0, Width, Height);
            }
            if (_gradient != null) _gradient.Dispose();
            return _gradient = bitmap;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_gradient != null) ApplyAppearance();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!Focused || !ShowFocusRect || !base.ShowFocusCues) return;
            var drawParams = new UIElementDrawParams(Rectangle.Inflate(ClientRectangle, -3, -3));
            IUIElementDrawFilter filter = DrawFilter;
            if (filter != null && (filter.GetPhasesToFilter(ref drawParams) & DrawPhase.BeforeDrawFocus) != 0
                && filter.DrawElement(DrawPhase.BeforeDrawFocus, ref drawParams))
            {
                return;
            }
            ControlPaint.DrawFocusRectangle(pevent.Graphics, drawParams.ElementRect);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _gradient != null)
            {
                BackgroundImage = null;
                _gradient.Dispose();
                _gradient = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A button that, when DropDown() is called, shows below itself the control registered in
    /// PopupItemProvider under PopupItemKey. A click alone does not open it.
    /// </summary>
    public class UltraDropDownButton : UltraButton
    {
        private ToolStripDropDown _popup;
        private Control _popupContent;
        private bool _skipDropDown;

        public string PopupItemKey { get; set; }
        public UltraToolbarsManager PopupItemProvider { get; set; }
        public DefaultableBoolean RightAlignPopup { get; set; }

        public event CancelEventHandler DroppingDown;

        private bool IsDroppedDown { get { return _popup != null && _popup.Visible; } }

        public void DropDown()
        {
            // A click on the button that closed the popup must not reopen it.
            if (IsDroppedDown || _skipDropDown) return;

            var args = new CancelEventArgs();
            DroppingDown?.Invoke(this, args);
            if (args.Cancel || PopupItemProvider == null || string.IsNullOrEmpty(PopupItemKey)) return;

            Control content = PopupItemProvider.Tools[PopupItemKey].Control;
            if (content == null) return;
            if (content != _popupContent)
            {
                DisposePopup();
                _popupContent = content;
                _popup = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
                _popup.Items.Add(new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size });
                _popup.Closed += Popup_Closed;
            }

            ShowPressed = true;
            ApplyAppearance();
            if (RightAlignPopup == DefaultableBoolean.True)
                _popup.Show(this, new Point(Width, Height), ToolStripDropDownDirection.BelowLeft);
            else
                _popup.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight);
        }

        public void CloseUp()
        {
            if (IsDroppedDown) _popup.Close();
        }

        private void Popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ShowPressed = false;
            ApplyAppearance();
            _skipDropDown = e.CloseReason == ToolStripDropDownCloseReason.AppClicked
                            && ClientRectangle.Contains(PointToClient(MousePosition));
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            _skipDropDown = false;
        }

        private void DisposePopup()
        {
            if (_popup == null) return;
            _popup.Closed -= Popup_Closed;
            _popup.Items.Clear(); // the hosted control belongs to the provider, not to the popup
            _popup.Dispose();
            _popup = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) DisposePopup();
            base.Dispose(disposing);
        }
    }
}
