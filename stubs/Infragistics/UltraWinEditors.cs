// Stand-in for the Infragistics.Win.UltraWinEditors text editor, written from the plug-in's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A TextBox that raises ValueChanged on every text change (also from code), shows NullText as a
    /// grey cue while empty and unfocused (never as its Text), and draws Appearance.Image at one side.
    /// </summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private const int WM_PAINT = 0x000F;
        private Appearance _appearance, _nullTextAppearance;
        private UIElementBorderStyle _borderStyle;
        private string _nullText = string.Empty;

        public UltraTextEditor()
        {
            Appearance = new Appearance();
            NullTextAppearance = new Appearance();
        }

        public event EventHandler ValueChanged;

        public Appearance Appearance { get { return _appearance; } set { Swap(ref _appearance, value); } }
        public Appearance NullTextAppearance { get { return _nullTextAppearance; } set { Swap(ref _nullTextAppearance, value); } }

        public string NullText { get { return _nullText; } set { _nullText = value ?? string.Empty; Invalidate(); } }

        /// <summary>Any explicit border style is drawn as a single line.</summary>
        public new UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        // Kept for the designer code; they change nothing here.
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        private void Swap(ref Appearance field, Appearance value)
        {
            if (field != null) field.Changed -= AppearanceChanged;
            field = value ?? new Appearance();
            field.Changed += AppearanceChanged;
            AppearanceChanged(this, EventArgs.Empty);
        }

        private void AppearanceChanged(object sender, EventArgs e)
        {
            if (_appearance == null) return;
            if (!_appearance.ForeColor.IsEmpty) ForeColor = _appearance.ForeColor;
            if (!_appearance.BackColor.IsEmpty && _appearance.BackColor.A == 255) BackColor = _appearance.BackColor;
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        // The native box paints itself; the cue and the image are drawn over it afterwards.
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && IsHandleCreated) PaintOverlay();
        }

        private void PaintOverlay()
        {
            bool cue = TextLength == 0 && !Focused && _nullText.Length > 0;
            Image image = _appearance.Image;
            if (!cue && image == null) return;
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                if (cue)
                {
                    Color color = _nullTextAppearance.ForeColor.IsEmpty ? SystemColors.GrayText : _nullTextAppearance.ForeColor;
                    TextFormatFlags flags = TextFormatFlags.TextBoxControl | (Multiline ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
                    TextRenderer.DrawText(g, _nullText, Font, Rectangle.Inflate(ClientRectangle, -1, 0), color, BackColor, flags);
                }
                if (image != null)
                {
                    int x = _appearance.ImageHAlign == HAlign.Right ? ClientSize.Width - image.Width - 2 : 2;
                    g.DrawImage(image, x, (ClientSize.Height - image.Height) / 2, image.Width, image.Height);
                }
            }
        }
    }
}
