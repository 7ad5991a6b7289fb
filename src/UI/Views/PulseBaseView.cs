using System.Windows.Forms;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    /// <summary>
    /// Base class for all View classes.
    /// </summary>
    internal class PulseBaseView : UserControl
    {
        /// <summary>
        /// Holds the last view passed to ShowView(PulseSubViews), and stays at the type's default
        /// value until then.
        /// </summary>
        protected PulseSubViews _currentView;


        public PulseBaseView()
        {
        }

        /// <summary>
        /// gets the PulseSubViews for this view
        /// </summary>
        public PulseSubViews CurrentView
        {
            get { return _currentView; }
        }

        /// <summary>
        /// Cancels any ongoing refresh before disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // CancelRefresh runs only on an explicit Dispose, not from the finalizer. It runs
            // before base.Dispose so an override can still reach its controls.
            if (disposing)
            {
                CancelRefresh();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Refreshes the entire view.
        /// </summary>
        public virtual void RefreshView(bool isBackgroundRefresh)
        {
        }

        /// <summary>
        /// Shows the specified view.
        /// </summary>
        /// <param name="view"></param>
        public virtual void ShowView(PulseSubViews view)
        {
            // This only records the view. An override that replaces it must set _currentView
            // itself, or CurrentView goes stale.
            _currentView = view;
        }

        /// <summary>
        /// Tells the view to cancel an ongoing refresh operation.
        /// </summary>
        public virtual void CancelRefresh()
        {
        }

        /// <summary>
        /// Args are used to persist some state when a page control is switched (like 
        /// ReportViewer).
        /// </summary>
        /// <param name="argument"></param>
        public virtual void SetArgument(object argument)
        {
        }

        /// <summary>
        /// Redirect to proper help page if supported for the view.
        /// </summary>
        public virtual void ShowHelp()
        {
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PulseBaseView
            // 
            this.AutoSize = true;
            this.Name = "PulseBaseView";
            this.ResumeLayout(false);

        }
    }
}
