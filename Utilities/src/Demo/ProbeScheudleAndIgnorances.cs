/*
 * Pairs a ProbeSchedule with its ProbeIgnorances, and the constructor stores both references as
 * given, null included.
 */
namespace Demo
{
    public class ProbeScheudleAndIgnorances
    {
        public ProbeSchedule Schedule { get; set; }
        public ProbeIgnorances Ignorances { get; set; }
        public ProbeScheudleAndIgnorances(ProbeSchedule ps, ProbeIgnorances pi)
        {
			Schedule=ps;
			Ignorances=pi;
		    }
	    }
    }
