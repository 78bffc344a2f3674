using System;
using System.IO;
using System.Linq;
using Db4objects.Db4o;

namespace Operator.DB.Data
{
    /// <summary>
    /// Unbekannte Kennungen (FMS, ZVEI, POCSAG), die der Radio Operator empfängt, in
    /// dataCollect.db4o im Benutzerordner: als Demo.FMS, Demo.FME und Demo.DME, wie sie die
    /// Stammdaten in data.db4o haben.
    /// </summary>
    public static class DataCollector
    {
        // Die Empfangsthreads der Quellen sammeln gleichzeitig.
        private static readonly object _lock = new object();

        public static string GetPath()
        {
            return Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBCollectPath);
        }

        /// <summary>
        /// Speichert item, wenn noch kein gesammelter Eintrag gleichen Typs same erfüllt; true,
        /// wenn er neu ist.
        /// </summary>
        public static bool Collect<T>(T item, Func<T, bool> same)
        {
            lock (_lock)
            {
                using (IObjectContainer db = Db4oFactory.OpenFile(GetPath()))
                {
                    if (db.Query<T>().Any(same))
                        return false;
                    db.Store(item);
                    db.Commit();
                    return true;
                }
            }
        }
    }
}
