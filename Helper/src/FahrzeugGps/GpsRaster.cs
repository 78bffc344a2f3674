namespace FahrzeugGps
{
    public class GpsRaster
    {        
        public GpsRaster()
        {
            OffsetLaenge1 = 1;
            // Copies the value assigned just above, so both longitude offsets start at 1; later
            // changes to OffsetLaenge1 do not carry over.
            OffsetLaenge2 = OffsetLaenge1;
            OffsetBreite1 = 25;
            OffsetBreite2 = 24;
        }

        public double OffsetLaenge1 { get; set; }
        public double OffsetLaenge2 { get; set; }
        public double OffsetBreite1 { get; set; }
        public double OffsetBreite2 { get; set; }
    }
}
