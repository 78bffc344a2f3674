/*
 * Static pass-through to Operator.Globals.NotSavedOrte: reads and writes go to that one field, and
 * the private constructor blocks instances.
 */
using System.Collections.Generic;

namespace Demo
{
    public sealed class GlobalStore
    {
        /// <summary>
        /// The same list as Operator.Globals.NotSavedOrte.
        /// </summary>
        public static List<Ort> NotSavedOrte
        {
            get { return Operator.Globals.NotSavedOrte; }
            set { Operator.Globals.NotSavedOrte = value; }
        }

        private GlobalStore()
        { }
    }
}
