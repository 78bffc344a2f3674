/*
 * Holds independent on/off flags for signalling formats, their CRC checks and two POCSAG baud
 * rates; nothing enforces consistency.
 */
namespace Demo
{
    public class SoundChannel
    {
        public bool Zvei { get; set; }
        public bool Fms { get; set; }        
        public bool Pocsag { get; set; }        
        public bool FmsCrc { get; set; }        
        public bool PocsagCrc { get; set; }        
        public bool PocsagBaud512 { get; set; }        
        public bool PocsagBaud1200 { get; set; }
    }
}
