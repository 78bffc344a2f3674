/*
 * Shows a dialog listing changelog entries grouped by version, each version as a collapsible
 * CollapsControl in the flow panel. On Load, LoadData calls ReadXml, which downloads the changelog
 * XML into the temp folder when Program.new_version is non-empty and then parses whatever file is
 * there. Each version element becomes one CollapsControl and each of its child elements one list
 * row. If reading fails the form closes itself; otherwise the first block is expanded.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace CalnoTia
{
    /// <summary>
    ///     Changelog-Fenster
    /// </summary>
    public partial class ChangelogFrm : Form
    {
        public ChangelogFrm()
        {
            InitializeComponent();
        }

        private void ChangelogFrm_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        ///     Laden und Anzeigen der Changelog
        /// </summary>
        private void LoadData()
        {
            // Only the first block added is expanded; the rest stay collapsed because the
            // CollapsControl constructor collapses every block.
            if (ReadXml())
            {
                if (flowLayoutPanel1.Controls.Count > 0)
                {
                    ((CollapsControl)flowLayoutPanel1.Controls[0]).Open();
                }
            }
            else
            {
                // The form closes during loading, so the user never sees it; ReadXml has already
                // shown a message unless the file was missing, which closes it without one.
                Close();
            }
        }

        /// <summary>
        ///     Öffnen und Anzeigen der XML-Datei zu der Changelog
        /// </summary>
        /// <returns>Erfolgreich</returns>
        private bool ReadXml()
        {
            var success = true;

            // The same temp path is the download target and the read source, so a file downloaded
            // earlier is reused when no new version is flagged.
            String fullfileName = System.IO.Path.GetTempPath()+ "changes.xml";
            if (Program.new_version != "")
            {
                try
                {
                    WebClient webClient = new WebClient();
                    webClient.DownloadFile(new System.Uri("http://updates.example/download/changes.xml"), fullfileName);
                }
                catch
                {
                    MessageBox.Show("Fehler beim Herunterladen der Changelog", Application.ProductName);
                    // Parsing still runs afterwards on whatever file exists, but the false result
                    // makes LoadData close the form.
                    success =  false;
                }
            }

            if (System.IO.File.Exists(fullfileName))
            {
                try
                {
                    var doc = new System.Xml.XmlDocument();
                    // With no resolver, external DTDs or entities that the file references are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.Load(fullfileName);
                    var nodeList = doc.GetElementsByTagName("version");
                    
                    foreach (System.Xml.XmlNode node in nodeList)
                    {
                        // A version element without a name attribute, or a child without an id
                        // attribute, throws here and is handled by the catch below.
                        var versionName = node.Attributes["name"].Value;
                        var listView = new CollapsControl();
                        listView.SetTitle("Version: " + versionName);
                        listView.Show();
                        flowLayoutPanel1.Controls.Add(listView);
                        
                        foreach (System.Xml.XmlNode changes in node)
                        {
                            var strId = changes.Attributes["id"].Value;
                            var strText = changes.InnerText;
                            // Every child element not named task is shown as a bug entry.
                            var type = ItemTyp.Bug;
                            if (changes.Name == "task")
                            {
                                type = ItemTyp.Task;
                            }
                            listView.AddItemToList(strText, strId, type);
                        }
                    }


                }
                catch
                {
                    MessageBox.Show("Fehler beim Anzeigen der Changelog", Application.ProductName);
                    success = false;
                }
            }
            else
            {
                // If there is no file at all, the method returns false without a message.
                return false;
            }
            return success;
        }
    }
}
