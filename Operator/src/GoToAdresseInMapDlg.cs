/*
 * Lets the user type an address, prefilled from Adresse when the dialog loads, and turns it into
 * GPS coordinates on OK. GeoCode asks the Google geocoding XML service and hands back the first
 * longitude and latitude as a "lon,lat" string, or an empty string. The OK handler parses that
 * string into Coordinate and closes the dialog with OK only when a comma is present. Otherwise the
 * dialog stays open with a warning.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace Operator
{
    public partial class GoToAdresseInMapDlg : Form
    {
        /// <summary>
        /// Serves as both the initial text and, after OK, the address that was searched.
        /// </summary>
        public string Adresse { get; set; }
        public GpsCoordinate Coordinate { get; set; }

        public GoToAdresseInMapDlg()
        {
            InitializeComponent();
            // Created here so callers can read Coordinate even when no lookup succeeded.
            Coordinate = new GpsCoordinate();
        }

        private void GoToAdresseInMapDlg_Load(object sender, EventArgs e)
        {
            txtAdresse.Text = Adresse;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double lat;
            
            double lon;
            
            string txt = txtAdresse.Text;
            if (txt == "")
            {
                MessageBox.Show("Es kann nicht nach einer leeren Adresse gesucht werden",
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }
            Adresse = txtAdresse.Text;

            string lonLat = GeoCode(txt);

            // A comma is the only success marker, because GeoCode returns "" on any failure.
            if (lonLat.Contains(","))
            {
                string[] coordinates = lonLat.Split(',');

                // Invariant culture keeps the dot as the decimal sign on any system locale; a
                // failed parse leaves that coordinate at its previous value.
                if (Double.TryParse(coordinates[0], 
                                    System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture,
                                    out lon))
                {
                    Coordinate.Longitude = lon;
                }

                if (Double.TryParse(coordinates[1],
                                    System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture,
                                    out lat))
                {
                    Coordinate.Latitude = lat;
                }
                // OK closes the dialog itself only once an address was found (a DialogResult on
                // btnOK would close it under Mono before this handler runs).
                DialogResult = DialogResult.OK;
                return;
            }
            // Also shown after a request error, since GeoCode then returns "" as well.
            MessageBox.Show("Konnte angegebene Adresse nicht finden.", Application.ProductName,MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private string GeoCode(string adresse)
        {
            // UrlEncode escapes the free-text address so spaces and special characters fit in the
            // query string.
            string url = string.Format("http://maps.google.com/maps/api/geocode/xml?address={0}&sensor=false", HttpUtility.UrlEncode(adresse));
            try
            {
                WebRequest request = WebRequest.Create(url);
                WebResponse response = request.GetResponse();
                using (StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    string result = reader.ReadToEnd();
                    // Only the first match in the text is used, and the tags are stripped
                    // afterwards by Replace.
                    Match matchLat = Regex.Match(result, @"<lat>.*</lat>");
                    Match matchLon = Regex.Match(result, @"<lng>.*</lng>");
                    if (matchLat.Success && matchLon.Success)
                    {
                        // Longitude comes first to match index 0 in btnOK_Click.
                        return string.Format("{0},{1}",
                                             matchLon.Value.Replace("<lng>", "").Replace("</lng>", ""),
                                             matchLat.Value.Replace("<lat>", "").Replace("</lat>", ""));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return "";
        }
    }
}
