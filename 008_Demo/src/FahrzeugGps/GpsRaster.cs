namespace FahrzeugGps
{
    public class GpsRaster
    {        
        public GpsRaster()
        {
            OffsetLänge1 = 1;
            // Copies the value assigned just above, so both longitude offsets start at 1; later
            // changes to OffsetLänge1 do not carry over.
            OffsetLänge2 = OffsetLänge1;
            OffsetBreite1 = 25;
            OffsetBreite2 = 24;
        }

        public double OffsetLänge1 { get; set; }
        public double OffsetLänge2 { get; set; }
        public double OffsetBreite1 { get; set; }
        public double OffsetBreite2 { get; set; }
    }
}
