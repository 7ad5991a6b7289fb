/*
 * Event data carrying the id of the item chosen by a selection click.
 */
using System;

namespace Melretro.Newsfeed.Plugins.Objects
{
    internal sealed class SelectionClickEventArgs:EventArgs
    {
        private int _selectedId;

        public SelectionClickEventArgs(int selectedId)
        {
            _selectedId = selectedId;
        }

        public int SelectedId{ get { return _selectedId; } }
    }
}
