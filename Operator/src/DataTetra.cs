/*
 * Builds display records for TETRA radio traffic from several sources. Typed web-service messages
 * (SDS, calls, status, positions) map directly through the Parse overloads, while Lardis text
 * lines are split into a type and comma-separated parameters and handled by type. Each accepted
 * input becomes one DataTetra with time, protocol label, text, sender, receiver, an optional GPS
 * coordinate and an optional status number; rejected input yields null. GetDict turns a record
 * into brace-delimited placeholder values for text templates, and Equals and ToString both use the
 * same four fields: protocol, sender, receiver and text.
 */
using GeoUtility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TetraControl;

namespace Operator {
    public class DataTetra : DataFunk {

        /// <summary>
        /// Anzeigename
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// GpsPosition
        /// </summary>
        public GpsCoordinate Coordinate { get; set; }

        /// <summary>
        /// Protokoll
        /// </summary>
        private string __protocol;
        public string Protocol
        {
            get { return __protocol; }
            set { __protocol = value; }
        }

        /// <summary>
        /// Text/Statustext
        /// </summary>
        private string __text;
        public string Text
        {
            get { return __text; }
            set { __text = value; }
        }

        /// <summary>
        /// empfangender Funkteilnehmer
        /// </summary>
        private string __receiver;
        public string Receiver
        {
            get { return __receiver; }
            set { __receiver = value; }
        }

        /// <summary>
        /// sendender Funkteilnehmer
        /// </summary>
        private string __sender;
        public string Sender
        {
            get { return __sender; }
            set { __sender = value; }
        }

        /// <summary>
        /// Statusanteil
        /// </summary>
        private string __status;
        public string Status
        {
            get { return __status; }
            set { __status = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="protocol"></param>
        /// <param name="text"></param>
        /// <param name="receiver"></param>
        /// <param name="sender"></param>
        /// <param name="coord"></param>
        public DataTetra(string protocol, string text, string sender, string receiver, GpsCoordinate coord)
            : this(DateTime.Now, protocol, text, sender, receiver, coord, null) {

        }

        /// <summary>
        /// Full constructor; the shorter overload forwards here with the current time and a null
        /// status, so records built that way never add a {Status} entry in GetDict.
        /// </summary>
        public DataTetra(DateTime t, string protocol, string text, string sender, string receiver, GpsCoordinate coord, string status) {
            this.Time = t;
            this.__protocol = protocol;
            this.__text = text;
            this.__sender = sender;
            this.__receiver = receiver;
            this.Coordinate = coord;
            this.__status = status;
        }

        /// <summary>
        /// Timestamps from web-service messages are converted to local time; SDS records carry no
        /// coordinate or status.
        /// </summary>
        public static DataTetra Parse(WSsds sds) {
            return new DataTetra(sds.ts.ToLocalTime(), "SDS", sds.text, sds.srcSSI, sds.destSSI, null, null);
        }

        /// <summary>
        /// A call whose end time lies before its start yields null, so callers must handle a
        /// missing record; otherwise the record is stamped with the call start and the fixed text
        /// "call".
        /// </summary>
        public static DataTetra Parse(WScall call) {
            if (call.tsEnd >= call.tsStart)
                return new DataTetra(call.tsStart.ToLocalTime(), "SDS Einzel-/Gruppenruf", "call", call.srcSSI, call.destSSI, null, null);
            else
                return null;
        }

        public static DataTetra Parse(WSstatus status) {
            string textStatus = status.statusText;
            // The status code is translated through the shared StatusTetra lookup; when that gives
            // null or empty, the raw status text is shown instead.
            string s = Helper.StatusTetra.GetInstance().GetStatusText(textStatus);
            if (string.IsNullOrEmpty(s))
                s = textStatus;
            return new DataTetra(status.ts.ToLocalTime(), "Status", s, status.srcSSI, status.destSSI, null, status.status);
        }

        public static DataTetra Parse(WSpos pos) {
            // The coordinate is only set when latitude and longitude are both positive, so a zero,
            // southern or western fix keeps its text but has no coordinate and therefore no GPS
            // placeholders.
            GpsCoordinate coord = null;
            if (pos.Lat > 0 && pos.Lon > 0)
                coord = new GpsCoordinate(pos.Lat, pos.Lon);
            return new DataTetra(pos.ts.ToLocalTime(), "Position", string.Format("{0}, {1}", pos.Lat, pos.Lon), pos.srcSSI, string.Empty, coord, null);
        }

        /// <summary>
        /// Only Lardis lines are decoded; any other source returns a record with every text field
        /// empty. The time is never taken from the line: t keeps its default value in this method,
        /// so the record is always stamped with DateTime.Now below.
        /// </summary>
        public static DataTetra Parse(sourcetype s, string line) {
            string protocol = string.Empty;
            string text = string.Empty;
            string sender = string.Empty;
            string receiver = string.Empty;
            string status = null;
            DateTime t = new DateTime();
            GpsCoordinate coord = null;
            if (s == sourcetype.Lardis) {
                // Expected shape is "Type:p0,p1,...", e.g. "RadioStatus:1234,5" gives type
                // "RadioStatus" and parameters "1234" and "5"; only the text between the first and
                // second colon is read as parameters.
                string[] lineParts = line.Split(':');
                // A line without a colon has no type part and is rejected.
                if (lineParts.Length <= 1)
                    return null;
                string resultLine_type = lineParts[0];
                string[] resultLine_params = lineParts[1].Split(',');
                // Only the parameters checked by the length test are guaranteed; the Mail text and
                // the History fields beyond index 1 are checked where they are read.
                if (resultLine_params.Length >= 2) {
                    // Known types with fewer than two parameters skip this switch and fall through
                    // to an empty-field record instead of null; unknown types return null.
                    switch (resultLine_type) {
                        case "RadioStatus":
                            protocol = "Status";
                            sender = resultLine_params[0];
                            string statusText = resultLine_params[1];
                            text = Helper.StatusTetra.GetInstance().GetStatusText(statusText);
                            // The status number is the first run of digits in the translated text,
                            // e.g. "Status 3" gives "3"; with no digits the status is empty, and
                            // GetDict still adds it as an empty {Status}.
                            var matchStatusNr = System.Text.RegularExpressions.Regex.Match(text, @"\d+");
                            if ( matchStatusNr.Success )
                            {
                                status = matchStatusNr.Value;
                            }
                            else
                            {
                                status = string.Empty;
                            }
                            break;
                        case "Mail":
                            protocol = "SDS";
                            // For Mail the sender is the second parameter and the message text the
                            // fourth, with quotation marks removed; a shorter line keeps an empty
                            // text.
                            sender = resultLine_params[1];
                            if (resultLine_params.Length >= 4)
                                text = resultLine_params[3].Replace("\"", "");
                            break;
                        case "LIP":
                            protocol = "GPS-Position";
                            sender = resultLine_params[0];
                            text = resultLine_params[1];
                            // The raw LIP payload is decoded into a coordinate; when that yields
                            // null the record keeps the raw payload as its text.
                            coord = GpsCoordinate.Parse(Helper.TetraLIP.Parse(text));
                            if (coord != null) {
                                // en-US formatting forces a decimal point regardless of the
                                // machine culture.
                                text = string.Format("{0}°N, {1}°O", coord.Latitude.ToString(new CultureInfo("en-US")), coord.Longitude.ToString(new CultureInfo("en-US")));
                            }
                            break;
                        case "History":
                            // History entries need at least eight parameters because indices 2, 4,
                            // 5 and 7 are read below.
                            if (resultLine_params.Length < 8)
                                return null;
                            string hexTime = resultLine_params[2];
                            // hTime only decides acceptance: entries more than one minute before
                            // or after now count as older history and return null, and an accepted
                            // record still gets the current time.
                            DateTime hTime = HexDataToDateTime(hexTime);
                            DateTime nowTime = DateTime.Now;
                            // ueberpruefe, ob der history-Eintrag gerade aktuell eingegangen ist ... es gibt auch aeltere Eintraege
                            if (hTime <= nowTime.AddMinutes(1) && hTime >= nowTime.Subtract(TimeSpan.FromMinutes(1))) {
                                // geht auch per ToolName ueber das IDC file ... unter Misc.
                                // z.B.: 7 = Status
                                int toolNr = 0;
                                // A non-numeric tool field leaves toolNr at 0, which is then
                                // rejected like every tool other than 7.
                                Int32.TryParse(resultLine_params[4], out toolNr);
                                if (toolNr == 7) {
                                    protocol = "Status";
                                    sender = resultLine_params[5];
                                    string statusTextMsg = resultLine_params[7].Replace("\"", string.Empty);
                                    text = Helper.StatusTetra.GetInstance().GetStatusText(statusTextMsg);
                                    var matchStatusNrMsg = System.Text.RegularExpressions.Regex.Match(text, @"\d+");
                                    if ( matchStatusNrMsg.Success )
                                    {
                                        status = matchStatusNrMsg.Value;
                                    }
                                    else
                                    {
                                        status = string.Empty;
                                    }
                                }
                                else {
                                    return null;
                                }
                            }
                            else {
                                return null;
                            }
                            break;
                        default:
                            return null;
                    }
                }
            }
            if (t == new DateTime())
                t = DateTime.Now;

            return new DataTetra(t, protocol, text, sender, receiver, coord, status);
        }

        /// <summary>
        /// Wandelt den HEX Datenwert von LARDIS in ein DateTime Objekt um
        /// </summary>
        /// <param name="hexValue"></param>
        /// <returns></returns>
        private static DateTime HexDataToDateTime(string hexValue) {
            // The hex text is a count of seconds since the Unix epoch, e.g. "3C" is 60 seconds.
            // int.Parse throws a FormatException for non-hex text and an OverflowException above
            // 7FFFFFFF, and that exception propagates out of Parse.
            int fromUnixTimeStamp = int.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
            DateTime start = new DateTime(1970, 1, 1);
            // The epoch value has unspecified kind, which ToLocalTime treats as UTC before
            // shifting it to local time.
            return start.AddSeconds(fromUnixTimeStamp).ToLocalTime();
        }

        /// <summary>
        /// Produces a fixed record with protocol "1" and text "keiner" for Lardis and Sepura, and
        /// empty fields for any other device type, always stamped with the current time.
        /// </summary>
        public static DataTetra Parse(fugtype f, string line) {
            string protocol = string.Empty;
            string text = string.Empty;
            string sender = string.Empty;
            string receiver = string.Empty;
            DateTime t = new DateTime();
            GpsCoordinate coord = null;
            if (f == fugtype.Lardis) {
                protocol = "1";
                text = "keiner";

            }
            else if (f == fugtype.Sepura) {
                protocol = "1";
                text = "keiner";
            }

            if (t == new DateTime())
                t = DateTime.Now;
            return new DataTetra(t, protocol, text, sender, receiver, coord, null);
        }

        /// <summary>
        /// Keys include their braces so they can be matched directly against placeholders in a
        /// template.
        /// </summary>
        public Dictionary<string, string> GetDict() {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Date and time come from the clock at the moment of the call, not from the record's
            // Time.
            dict.Add("{Uhrzeit}", DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
            dict.Add("{Datum}", DateTime.Now.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture));
            dict.Add("{Datum-hyphen}", DateTime.Now.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture).Replace('.', '-'));
            dict.Add("{Meldung}", this.Text);
            dict.Add("{Sender}", this.Sender);
            dict.Add("{Nr}", this.Sender);
            // {Bezeichnung} falls back to the sender number when no display name is set; {Nr} and
            // {Sender} both hold the sender.
            dict.Add("{Bezeichnung}", !string.IsNullOrEmpty(Name) ? Name : this.Sender);
            dict.Add("{Empfaenger}", this.Receiver);
            // GPS keys are only present when there is a coordinate, so templates that use them
            // stay unresolved otherwise.
            if (this.Coordinate != null) {
                dict.Add("{GPS}", this.Coordinate.ToString());
                // The culture-dependent decimal comma is swapped for a point, e.g. "48,137"
                // becomes "48.137".
                dict.Add("{GPSLat}", this.Coordinate.Latitude.ToString().Replace(',', '.'));
                dict.Add("{GPSLng}", this.Coordinate.Longitude.ToString().Replace(',', '.'));
            }
            if (this.Status != null)
                dict.Add("{Status}", this.Status);
            return dict;
        }

        /// <summary>
        /// Equality ignores time, coordinate, status and name, so two messages with the same
        /// protocol, sender, receiver and text compare equal even when received at different times.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null)
                return false;
            DataTetra v = obj as DataTetra;
            if (v == null)
                return false;
            else
                return this.Protocol == v.Protocol && this.Sender == v.Sender && this.Receiver == v.Receiver && this.Text == v.Text;
        }

        public override string ToString() {
            // Joins the same four fields Equals compares, e.g. "SDS;1234;5678;text"; null fields
            // appear as empty segments.
            return string.Join(";", new string[] { this.Protocol, this.Sender, this.Receiver, this.Text });
        }
    }
}
