using System.Collections.Generic;

namespace Demo
{
    /// <summary>
    /// Static holder; the private constructor prevents instances.
    /// </summary>
    public sealed class GlobalStore
    {
        static List<Ort> _notSavedOrte = new List<Ort>();
        public static List<Ort> NotSavedOrte
        {
            get { return _notSavedOrte; }
            // Setting this may assign null, which replaces the shared list for all callers.
            set { _notSavedOrte = value; }
        }

        private GlobalStore()
        { }
    }
}
