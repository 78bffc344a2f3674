/*
 * Holds one status-history entry: the vehicle identifier, the time, the hex-parsed status, the
 * direction and the colour for that status; ExtendedButton.SetStatus puts one at the front of its
 * list for each status it accepts.
 */
using System;
using System.Drawing;

namespace VehicleButton
{
    public class HistoryElement
    {
        public string Kennung { get; set; }
        public System.DateTime Date { get; set; }
        public int Status { get; set; }
        public int Direction { get; set; }
        public Color Background { get; set; }

        public HistoryElement(string k, System.DateTime date, int status, int dir, Color c)
        {
            this.Kennung = k;
            this.Date = date;
            this.Status = status;
            this.Direction = dir;
            this.Background = c;
        }
    }
}
