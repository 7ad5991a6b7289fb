// Stand-in for the Infragistics.Win library (core types), written from the plug-in's callers.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Default, Transparent }
    public enum GradientStyle { None, Vertical }
    public enum HAlign { Default, Right }
    public enum UIElementButtonStyle { Default, Borderless, Button3D, Popup }
    public enum UIElementBorderStyle { Default, RoundedSolid }

    /// <summary>A bag of style settings; owners re-apply it when Changed fires.</summary>
    public class Appearance
    {
        private Color _backColor = Color.Empty, _backColor2 = Color.Empty, _borderColor = Color.Empty, _foreColor = Color.Empty;
        private GradientStyle _gradient;
        private Alpha _borderAlpha;
        private Image _image, _imageBackground;
        private HAlign _imageHAlign;

        public event EventHandler Changed;

        public Color BackColor { get { return _backColor; } set { Set(ref _backColor, value); } }
        public Color BackColor2 { get { return _backColor2; } set { Set(ref _backColor2, value); } }
        public GradientStyle BackGradientStyle { get { return _gradient; } set { Set(ref _gradient, value); } }
        public Alpha BorderAlpha { get { return _borderAlpha; } set { Set(ref _borderAlpha, value); } }
        public Color BorderColor { get { return _borderColor; } set { Set(ref _borderColor, value); } }
        public Color ForeColor { get { return _foreColor; } set { Set(ref _foreColor, value); } }
        public Image Image { get { return _image; } set { Set(ref _image, value); } }
        public Image ImageBackground { get { return _imageBackground; } set { Set(ref _imageBackground, value); } }
        public HAlign ImageHAlign { get { return _imageHAlign; } set { Set(ref _imageHAlign, value); } }

        private void Set<T>(ref T field, T value)
        {
            if (Equals(field, value)) return;
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The drawing steps a draw filter can take over.</summary>
    [Flags]
    public enum DrawPhase { None = 0, BeforeDrawFocus = 1 }

    /// <summary>What a draw filter gets for the element being drawn.</summary>
    public struct UIElementDrawParams
    {
        public UIElementDrawParams(Rectangle elementRect)
        {
            ElementRect = elementRect;
        }

        public Rectangle ElementRect { get; }
    }

    /// <summary>
    /// Lets code replace parts of a control's drawing. The control asks GetPhasesToFilter which
    /// phases the filter wants, then calls DrawElement for each; true means "done, skip the default".
    /// </summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    // No grid type is used; this only gives the imported namespace a member.
    internal static class GridNamespace
    {
    }
}
