// Stands in for the overlay of the outside map library GMap.NET 1.x: a named layer of markers on one
// map control (its name is not kept). Adding, removing or moving a marker redraws the map.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace GMap.NET.WindowsForms
{
    public class GMapOverlay
    {
        public GMapOverlay(GMapControl control, string id)
        {
            this.Control = control;
            this.Markers = new ObservableCollection<GMapMarker>();
            this.Markers.CollectionChanged += Markers_CollectionChanged;
        }

        internal readonly GMapControl Control;
        public ObservableCollection<GMapMarker> Markers { get; private set; }

        private void Markers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (GMapMarker m in e.NewItems)
                    m.Overlay = this;
            this.Control.Invalidate();
        }
    }
}
