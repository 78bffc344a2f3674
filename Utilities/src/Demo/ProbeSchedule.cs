/*
 * Holds one test-alarm schedule and turns it into German text. ZIntervall picks the kind (Tag,
 * Woche, Monat, Jahr) and ZIntervallwert the step. ZWochentage, ZTag and ZMonat pick the days, and
 * the two times give the daily window. TextualIntervall joins these into one sentence. Equals
 * compares all fields, and the hash uses a subset of them, so equal schedules hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Demo
{
    public class ProbeSchedule
    {
		public	List<int>		ZWochentage { get;  set; }
		public	Int16			ZMonat { get;  set; }
		public	Int16			ZTag { get; set; }
        private int _zID;
        public int ZID { get { return _zID; } set { _zID = value; } }
        private string _zName;
        public string ZName { get { return _zName; } set { _zName = value; } }
		int _zIntervallwert=1;
		public int ZIntervallwert { get { return _zIntervallwert; } set { _zIntervallwert=value; } }
        public string ZUhrzeitFromAsString {
			get {
				return _zUhrzeitFrom.ToShortTimeString();
				}
			}
        public string ZUhrzeitToAsString {
			get {
				return _zUhrzeitTo.ToShortTimeString();
				}
			}
        public string ZIntervallwertAsString {
			get {
				// Both -1 and 0 display as an empty string.
				if (_zIntervallwert==-1) return "";
				if (_zIntervallwert==0) return "";
				return _zIntervallwert.ToString(); 
				}
			set {
			    int dummy;
				// Text that is not a whole number, such as "" or "abc", resets the step to 1.
				if (int.TryParse(value,out dummy)) {
					_zIntervallwert=dummy;
					} else {
				    _zIntervallwert=1;
					}
				}
			}
		string _zIntervall="Tage";
        public string ZIntervall { get { return _zIntervall; } set { _zIntervall = value; } }
        /// <summary>
        /// Both times start at 00:01 on 1 January 1900, and only the time of day is ever shown.
        /// </summary>
        DateTime _zUhrzeitFrom=new DateTime(1900,1,1,0,1,0);

        public DateTime ZUhrzeitFrom { get { return _zUhrzeitFrom; } set { _zUhrzeitFrom=value; } }
        DateTime _zUhrzeitTo=new DateTime(1900,1,1,0,1,0);
        public DateTime ZUhrzeitTo { get { return _zUhrzeitTo; } set { _zUhrzeitTo=value; } }
        public string TextualIntervall {
			get {
				if (ZIntervall=="Tag") return String.Format("Täglich von {0} Uhr bis {1} Uhr",ZUhrzeitFromAsString,ZUhrzeitToAsString);
				if (ZIntervall=="Woche") {
				    // Day numbers index wt, with 1 = Mo through 7 = So, and any value outside 0 to
				    // 7 throws. Example: {1,3} builds "Mo, Mi", which becomes "Mo und Mi". {1,3,5}
				    // stays "Mo, Mi, Fr".
				    if (ZWochentage==null || ZWochentage.Count==0) return "";
					string[] wt= {"","Mo","Di","Mi","Do","Fr","Sa","So"};
					var datenliste=ZWochentage;
					string ss="";
					foreach (var z in datenliste.Select((x,i) => new { Index=i, Value=x })) {
						if (z.Index<datenliste.Count-1) {
							ss+=wt[z.Value]+", ";
							} else {
							ss+=wt[z.Value];
							}
					    }
					if (datenliste.Count==2) ss=ss.Replace(", "," und ");
					if (_zIntervallwert==1) {
						return String.Format("Wöchentlich am {0} von {1} Uhr bis {2} Uhr",ss,ZUhrzeitFromAsString,ZUhrzeitToAsString);
						}
					return	String.Format("alle {0} Wochen am {1} von {2} Uhr bis {3} Uhr",_zIntervallwert,ss,ZUhrzeitFromAsString,ZUhrzeitToAsString);
					}
				if (ZIntervall=="Monat") {
				    if (_zIntervallwert==1) {
						// ZTag 99 reads as the last day and 1 as the first. Any other value
						// becomes an ordinal such as "15.".
						return String.Format("Monatlich am {0} von {1} Uhr bis {2} Uhr",ZTag==99? "Letzten" :ZTag==1? "Ersten" :(ZTag).ToString()+".",ZUhrzeitFromAsString,ZUhrzeitToAsString);
					    }
					return	String.Format("alle {0} Monate am {1} von {2} Uhr bis {3} Uhr",_zIntervallwert,ZTag==99? "Letzten" :ZTag==1? "Ersten" :(ZTag).ToString()+".",ZUhrzeitFromAsString,ZUhrzeitToAsString);
					}
				if (ZIntervall=="Jahr") {
					if (_zIntervallwert==1) {
				        // ZMonat must be 1 to 12 here, or the DateTime constructor in GetMonthName
				        // throws.
				        return String.Format("Jährlich am {0}. {1} von {2} Uhr bis {3} Uhr",ZTag,GetMonthName(ZMonat,false),ZUhrzeitFromAsString,ZUhrzeitToAsString);
						}
					return	String.Format("alle {0} Jahre am {1}.{2} von {3} Uhr bis {4} Uhr",_zIntervallwert,ZTag,GetMonthName(ZMonat,false),ZUhrzeitFromAsString,ZUhrzeitToAsString);
					}
				return "";
			    }
			}
        static string GetMonthName(int month,bool abbrev) {
			// The year 1900 only carries the month. The name comes from the current culture, full
			// for "MMMM" and short for "MMM".
			var consider1900=new DateTime(1900,month,1);
		    if (abbrev) return	consider1900.ToString("MMM"); else return consider1900.ToString("MMMM");
		    }
        public string ZeitplanKomplettInfo {
			get {
				// ZName must not be null here. Example: name Probe, step 2 and ZIntervall Tage
				// give "Probe  (alle 2 Tage von … Uhr bis … Uhr)".
				return _zName.ToString()+ "  (alle " +_zIntervallwert.ToString()+" "+_zIntervall.ToString() +" von "+ZUhrzeitFrom.ToShortTimeString()+" Uhr bis "+ZUhrzeitTo.ToShortTimeString()+")";
				}
			}
        /// <summary>
        /// Compares every field, ZWochentage by its days in order.
        /// </summary>
        public override bool Equals(object obj) {
            ProbeSchedule item = obj as ProbeSchedule;
			if (item==null) return false;
            // Two null day lists count as equal, while one null list and one non-null list do not.
            if (ZID == item.ZID && ZIntervall == item.ZIntervall && ZIntervallwert == item.ZIntervallwert &&
			    ZUhrzeitFrom == item.ZUhrzeitFrom && ZUhrzeitTo == item.ZUhrzeitTo && ZName==item.ZName
				 && ZMonat==item.ZMonat && ZTag==item.ZTag
				 && (ZWochentage==item.ZWochentage || ZWochentage!=null && item.ZWochentage!=null && ZWochentage.SequenceEqual(item.ZWochentage))) {
			    return true;
			    }
            return false;
		    }
        public override int GetHashCode() {
            // Uses only fields that Equals also compares, so equal schedules get the same hash.
            return ZID ^ ZTag ^ (ZName==null ? 0 : ZName.GetHashCode());
		    }
	    }
    }
