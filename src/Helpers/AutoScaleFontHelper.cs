using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melretro.Newsfeed.Plugins.Helpers
{
	/// <summary>
	/// Adapts the fonts of controls laid out at 96 DPI to the system DPI setting. At 96 DPI
	/// nothing changes.
	/// </summary>
	class AutoScaleFontHelper
	{
		static TracerX.Logger Log = TracerX.Logger.GetLogger("AutoScaleFontHelper");
		const float designDpi = 96F;

		static AutoScaleFontHelper _default = new AutoScaleFontHelper();
		float _scale = 1F;

		internal enum ControlType
		{
			/// <summary>
			/// The control and all of its children.
			/// </summary>
			Container
		}

		private AutoScaleFontHelper()
		{
			try
			{
				using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
				{
					_scale = graphics.DpiY / designDpi;
				}
			}
			catch (Exception exc)
			{
				Log.Error("Error reading the system DPI setting; fonts are not scaled.", exc);
			}
		}

		public static AutoScaleFontHelper Default
		{
			get { return _default; }
		}

		/// <summary>
		/// Meant to run once per control, after InitializeComponent; a second call scales again.
		/// </summary>
		public void AutoScaleControl(Control control, ControlType controlType)
		{
			if (_scale == 1F)
				return;

			// Container is the only type: the control and everything inside it.
			scaleFont(control, null, null);
		}

		/// <summary>
		/// A child still showing its parent's font inherits it and follows the parent by itself;
		/// only fonts of their own are replaced.
		/// </summary>
		void scaleFont(Control control, Font parentOldFont, Font parentNewFont)
		{
			Font oldFont = control.Font;
			if (parentNewFont == null || !oldFont.Equals(parentNewFont))
			{
				control.Font = oldFont.Equals(parentOldFont)
					? parentNewFont
					: new Font(oldFont.FontFamily, oldFont.Size * _scale, oldFont.Style, oldFont.Unit, oldFont.GdiCharSet, oldFont.GdiVerticalFont);
			}

			foreach (Control child in control.Controls)
				scaleFont(child, oldFont, control.Font);
		}
	}
}
