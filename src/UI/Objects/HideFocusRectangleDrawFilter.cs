using Infragistics.Win;

namespace Melretro.Newsfeed.Plugins.UI.Objects
{
    /// <summary>
    /// Set as a button's DrawFilter to hide its focus rectangle: the focus phase is filtered and
    /// reported as drawn, so the button draws nothing for it.
    /// </summary>
    internal class HideFocusRectangleDrawFilter : IUIElementDrawFilter
    {
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            return DrawPhase.BeforeDrawFocus;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            return drawPhase == DrawPhase.BeforeDrawFocus;
        }
    }
}
