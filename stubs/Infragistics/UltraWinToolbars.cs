// Stand-in for the Infragistics.Win.UltraWinToolbars types, written from the plug-in's callers.
// Here the manager is a keyed registry of popup content for UltraDropDownButton.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Left, Right, Top, Bottom }

    public class SharedProps
    {
        public string Caption { get; set; }
    }

    public abstract class ToolBase
    {
        protected ToolBase(string key)
        {
            Key = key;
            SharedPropsInternal = new SharedProps();
        }

        public string Key { get; }
        public SharedProps SharedPropsInternal { get; }
        public Control Control { get; set; }
    }

    /// <summary>A tool whose Control is shown as a popup.</summary>
    public class PopupControlContainerTool : ToolBase
    {
        public PopupControlContainerTool(string key) : base(key) { }
    }

    /// <summary>Tools by key; the string indexer throws KeyNotFoundException for an unknown key.</summary>
    public class ToolsCollection : KeyedCollection<string, ToolBase>
    {
        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools) Add(tool);
        }

        protected override string GetKeyForItem(ToolBase item) { return item.Key; }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        public UltraToolbarsManager(IContainer container)
        {
            Tools = new ToolsCollection();
            if (container != null) container.Add(this);
        }

        public ToolsCollection Tools { get; }

        // Kept for the designer code; they change nothing here.
        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get; set; }
        public int ShowFullMenusDelay { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The manager owns the registered popup content.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolBase tool in Tools)
                {
                    if (tool.Control != null) tool.Control.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>An empty area docked at one edge (no toolbars are shown here).</summary>
    public class UltraToolbarsDockArea : Control
    {
        private DockedPosition _position;

        public UltraToolbarsDockArea()
        {
            DockedPosition = DockedPosition.Top;
        }

        public DockedPosition DockedPosition
        {
            get { return _position; }
            set
            {
                _position = value;
                Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right
                     : value == DockedPosition.Top ? DockStyle.Top : DockStyle.Bottom;
            }
        }

        public UltraToolbarsManager ToolbarsManager { get; set; }
    }
}
