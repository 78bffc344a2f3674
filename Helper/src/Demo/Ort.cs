using System.Collections.Generic;

namespace Demo
{
    /// <summary>
    /// Ein Standort mit seinen Fahrzeugen (FMS), ZVEI-Schleifen (FME), POCSAG-RICs (DME) und
    /// Tetra-Funkgeräten.
    /// </summary>
    public class Ort
    {
        public string Name { get; set; }
        public List<FMS> FMSs { get; set; }
        public List<FME> FMEs { get; set; }
        public List<DME> DMEs { get; set; }
        public List<Tetra> Tetras { get; set; }

        public Ort()
        {
            FMSs = new List<FMS>();
            FMEs = new List<FME>();
            DMEs = new List<DME>();
            Tetras = new List<Tetra>();
        }

        public List<FMS> GetFMSs()
        {
            return FMSs;
        }
    }
}
