/*
 * Sets up a settings page for two things: which signal types (ZVEI, FMS, POCSAG) each sound card
 * channel decodes, and a list of network connections to external programs. OnInit fills the page
 * from three stores: a Db4o file with per-card channel settings, an XML list of connections, and
 * the shared config object with the decoder's on flag and selected device. While the page is open,
 * each card's settings live in _soundcards. LoadSoundcardIntoControls and SaveCurrentSoundcard
 * copy them from and into the controls as the selection and boxes change. OnApply stops decoder
 * processes, writes the card list back to the database, regenerates the soundcard blocks in
 * decoder.xml, serializes the list view rows and commits the config. The connection editor
 * validates the form fields, writes them into the selected row or a new one, and can probe a host
 * over TCP or a web socket.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Control.FirefoxDialog;
using VAkos;
using User.DirectX.DirectSound;
using Helper;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Db4objects.Db4o;
using System.Net.Sockets;
using WebSocketSharp;
using System.Net.NetworkInformation;
#pragma warning disable 219
namespace Demo
{
	/// <summary>
	/// OnInit must run before the card handlers are used, because _soundcards is only created there
	/// and several handlers index into it.
	/// </summary>
	public class PageServer : Control.FirefoxDialog.PropertyPage
	{
		/// <summary>
		/// Used only as integer constants compared against cbPrograms.SelectedIndex. The names
		/// themselves are never shown.
		/// </summary>
		enum ProgramsCombo { FMS32, FMS32Pro, Crusader, Monitor, POC32, LARDIS, TetraControl };
		/// <summary>
		/// Shared config object. It is read in OnInit for the decoder flag and device index, and
		/// written in OnApply.
		/// </summary>
		VAkos.Xmlconfig xconfig;

		/// <summary>
		/// One entry per audio input, built in OnInit. Its order equals the lbSoundcards order, so
		/// a list box index addresses the same card here.
		/// </summary>
		private List<Soundcard> _soundcards;

        /// <summary>
        /// Created in code rather than in InitializeComponent. It stays null when its constructor
        /// throws or a debugger is attached.
        /// </summary>
        private User.DirectX.DirectSound.VolumeMeter volumeMeter1;
		private IContainer components;

		private GroupBox groupBox2;
		private GroupBox groupBox4;
		private Button btnDel;
		private Button btnTest;
		private GroupBox groupBox3;
		private Label lblPass;
		private TextBox txtPass;
		private Label lblIP;
		private TextBox txtPort;
		private Label lblPort;
		private CheckBox checkLocalhost;
		private TextBox txtIP;
		private Button btnNew;
		private ComboBox cbPrograms;
		private Button btnSace;
		private Label lblProgramm;
		private Button btnEdit;
		private GroupBox groupBox1;
		private CheckBox checkPocActive;
		private CheckBox checkFMSActive;
		private CheckBox checkZveiActive;
		private ListView listView1;
		private ColumnHeader colProgramm;
		private ColumnHeader colHost;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private GroupBox groupBox5;
        private CheckBox checkActivateRoutine;
        private GroupBox groupBox6;
        private CheckBox checkPocLeft;
        private CheckBox checkFmsLeft;
        private CheckBox checkZveiLeft;
        private CheckBox checkPocCrcLeft;
        private GroupBox groupBox7;
        private CheckBox checkFmsCrcRight;
        private ComboBox cbBaudRight;
        private CheckBox checkPocCrcRight;
        private CheckBox checkPocRight;
        private CheckBox checkFmsRight;
        private CheckBox checkZveiRight;
        private CheckBox checkFmsCrcLeft;
        private ComboBox cbBaudLeft;
        private Button btnSaveDecoder;
        private Button btnSNDVOL;
        private ListBox lbSoundcards;
        private ToolTip toolTip1;
        private NumericUpDown nrMaxErrorFmsRight;
        private NumericUpDown nrMaxErrorFmsLeft;
        private Label label1;
        private TextBox txtUser;
        private CheckBox checkTetraActive;

		public PageServer()
		{
			InitializeComponent();
			// This may be null, and every use of xconfig is guarded.
			xconfig = Operator.Globals.Config;
            // No volume meter is created under a debugger. The page then runs with one fallback
            // card, and every meter access is null-checked.
            if (!System.Diagnostics.Debugger.IsAttached)
			{
				try
				{
					// Any exception from the meter constructor is swallowed, which leaves the
					// field null.
					volumeMeter1 = new VolumeMeter();
				}
				catch { }
				if (volumeMeter1 != null)
				{
					this.groupBox5.Controls.Add(this.volumeMeter1);
					this.volumeMeter1.AutoStart = true;
					this.volumeMeter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
					this.volumeMeter1.FrameDelay = 10;
					this.volumeMeter1.Location = new System.Drawing.Point(19, 53);
					this.volumeMeter1.Name = "volumeMeter1";
					this.volumeMeter1.Orientation = System.Windows.Forms.Orientation.Vertical;
					this.volumeMeter1.Padding = new System.Windows.Forms.Padding(8);
					this.volumeMeter1.SampleDelay = 100;
					// Starts with no device. lbSoundcards_SelectedIndexChanged later sets the
					// index to the selected card's position.
					this.volumeMeter1.SelectedDeviceIndex = -1;
					this.volumeMeter1.SelectedDeviceName = "(none)";
					this.volumeMeter1.Size = new System.Drawing.Size(62, 110);
					this.volumeMeter1.TabIndex = 8;
					this.volumeMeter1.VisualizerOn = false;
					this.volumeMeter1.Click +=new EventHandler(volumeMeter1_Click);
				}
			}
		}

		/// <summary>
		/// Order matters here. The card list must exist before stored settings are matched onto it,
		/// and the list box must be filled before the saved DeviceIndex is applied.
		/// </summary>
		public override void OnInit()
		{
			// Depends on the volume meter built in the constructor. Without it, the list holds the
			// single standalone entry, so it is never empty.
			_soundcards = this.GetSoundcardInfos();

			// The list box shows model names. The descriptions stay internal and are what the
			// database lookup matches on.
			foreach( Soundcard card in _soundcards )
				this.lbSoundcards.Items.Add( card.ModelName );

			// Safe because GetSoundcardInfos always returns at least one card.
			this.lbSoundcards.SelectedIndex = 0;

			this.InitSoundMeter();
			this.LoadSoundSettings();

			// Control enabling is set here once. The stored Active flag below only triggers
			// checkActivateRoutine_CheckedChanged if it changes the box.
			this.EnableSoundcard(this.checkActivateRoutine.Checked);
			if (this.checkActivateRoutine.Checked)
			{
				this.checkFmsCrcLeft.Enabled = this.checkFmsLeft.Checked;
				this.checkFmsCrcRight.Enabled = this.checkFmsRight.Checked;
                this.checkPocCrcLeft.Enabled = this.checkPocLeft.Checked;
                this.cbBaudLeft.Enabled = this.checkPocLeft.Checked;
                this.checkPocCrcRight.Enabled = this.checkPocRight.Checked;
                this.cbBaudRight.Enabled = this.checkPocRight.Checked;
			}

            // Selecting index 0 raises cbPrograms_SelectedIndexChanged, which fills in the default
            // port and service boxes for the first entry.
            this.cbPrograms.SelectedIndex = 0;

			List<Config.Connection> conlist = new List<Config.Connection>();
			string connectionsPath = Path.Combine(Operator.Globals.GetUserDataPath(), Demo.Properties.Settings.Default.ConnectionPath);
			conlist = DeserializeConnectionsFromXML(connectionsPath);
			// Uses the six-argument overload, so each stored Active flag becomes the row's Checked
			// state. No row is selected yet, so every item is appended, and each call also runs
			// ResetFields.
			foreach( Config.Connection item in conlist )
			{
				this.SaveToListView(item.Type, item.Host, item.Port.ToString(), item.Password, item.User, item.Active);
			}

			//// Nun werden einstellungen geladen
			//// Decoder wird aktiviert
			//// Einstellungen für die Soundcards
			if (xconfig != null)
			{
				// Setting Checked raises checkActivateRoutine_CheckedChanged when the value
				// differs, which starts or stops the meter.
				this.checkActivateRoutine.Checked = xconfig.Settings["Decoder"]["Active"].boolValue;

				// Setting SelectedIndex raises lbSoundcards_SelectedIndexChanged, which loads that
				// card into the controls and points the meter at it. If the stored index equals
				// the current 0, no event fires and the controls keep card 0 from
				// LoadSoundSettings. A stored -1 passes the bound check and leaves no card
				// selected.
				int soundcardIndex = xconfig.Settings["Decoder"]["DeviceIndex"].intValue;
				// An index stored for a machine with more cards falls back to the first card.
				if (soundcardIndex < this.lbSoundcards.Items.Count)
					this.lbSoundcards.SelectedIndex = soundcardIndex;
				else
					this.lbSoundcards.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Starts capture on the meter. Failures are swallowed, so a missing audio device does not
		/// stop the page from opening.
		/// </summary>
		private void InitSoundMeter()
		{
			try
			{
				if (this.volumeMeter1 != null)
				{
					this.volumeMeter1.Start();
					this.volumeMeter1.AutoStart = true;
				}
			}
			catch { }
		}

		/// <summary>
		/// Copies stored channel settings onto matching entries in _soundcards. Cards with no
		/// stored match keep the defaults from GetSoundcardInfos.
		/// </summary>
		private void LoadSoundSettings()
		{
			//// Soundcards laden
			//// Die Sicherungsdatei wird geladen, einstellungen auf die shcon abgerufenen Soundkarten geladen
			try
			{
				string databaseName = Path.Combine(Operator.Globals.GetUserDataPath(), Demo.Properties.Settings.Default.DBPath);
				// The using block disposes the container when the matching is done, before OnApply
				// opens the same file again.
				using( IObjectContainer db = Db4oFactory.OpenFile(databaseName) )
				{
					// Stored settings are matched by Description ("Anschluss #n"), not by Guid,
					// because a new Guid is made on every start. Settings therefore follow the
					// port position.
					IObjectSet storedCards = db.QueryByExample(typeof(Soundcard));
					// Each stored record is compared with every live card. If several stored
					// records share a Description, each one is applied in query order and the last
					// one wins.
					foreach( Soundcard item in storedCards )
					{
						foreach( Soundcard realSoundcard in this._soundcards )
						{
							if( realSoundcard.Description == item.Description )
							{
								realSoundcard.LeftChannel = item.LeftChannel;
								realSoundcard.RightChannel = item.RightChannel;
							}
						}
					}
				}
			}
			catch( Exception ex )
			{
				// Any failure is shown to the user but does not stop initialization. The cards
				// then keep their defaults.
				MessageBox.Show("Datei konnte nicht geöffnet werden. ("+ex.Message+")");
			}

			// Only the first card is shown at first. The saved DeviceIndex selection in OnInit
			// later reloads the controls through lbSoundcards_SelectedIndexChanged.
			if( this._soundcards.Count >= 1 )
			{
				this.LoadSoundcardIntoControls(this._soundcards[0]);
			}
		}
		
		/// <summary>
		/// Nothing is reloaded when the page is shown again, so the controls keep their state
		/// between visits.
		/// </summary>
		public override void OnSetActive()
		{
		}

        /// <summary>
        /// Steps run in a fixed order: pending connection, decoder processes, current card,
        /// database, decoder.xml, connections file, config. SaveCurrentServerConnection is passed
        /// false, so a valid half-edited form is added to the list before the rows are serialized,
        /// and an invalid one is dropped without a message.
        /// </summary>
        public override void OnApply()
		{
			//// Die zuletzt bearbeitete Verbindung setzen
			this.SaveCurrentServerConnection(false);

			//// Decoder beenden
			foreach(System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
			{
				try
				{
                // Contains is case-sensitive, so only process names with this exact lower-case
                // text are killed.
                if (p.ProcessName.Contains("decoder"))
				{
					p.Kill();
				}
				}
				// A process that ended since GetProcesses has no name any more.
				catch (InvalidOperationException) { }
			}

			// Copies the controls into the selected card before the database and decoder.xml are
			// written from _soundcards. The baud combo only saves on Leave, so this also catches
			// an unsaved change.
			this.SaveCurrentSoundcard();

			//// Die Sicherungsdatei updaten
			//// Einstellungen für die Soundkarten
			string databaseName = Path.Combine(Operator.Globals.GetUserDataPath(), Demo.Properties.Settings.Default.DBPath );
			// Opened outside the try, so a failure to open the file leaves OnApply before
			// decoder.xml, the connections or the config are written.
			IObjectContainer db = Db4oFactory.OpenFile(databaseName);
			IObjectSet storedCards;
			try
			{
				// Every stored card is deleted and the current list is stored again, so the
				// database mirrors _soundcards exactly after the commit.
				storedCards = db.QueryByExample(typeof (Soundcard));
				foreach( Soundcard item in storedCards )
				{
					db.Delete(item);
				}

				foreach( Soundcard realSoundcard in this._soundcards )
				{
					db.Store(realSoundcard);
				}
				// The deletes and stores are grouped under this one Commit. The finally block
				// disposes the container even when Store throws.
				db.Commit();
			}
			finally 
			{
				if( db != null)
					db.Dispose();
			}

			//// Configdatei
			bool allSoundcardsOff = true;
			string decoderPath = Path.Combine( Operator.Globals.GetUserDataPath(), "decoder.xml");
			// On first use, the template is copied into the user data folder. If neither file
			// exists, the whole config step is skipped.
			if( !File.Exists(decoderPath) )
			{
				// File.Copy does not overwrite, and the Exists check above ensures the target is
				// absent at this point.
				string templatePath = Operator.Globals.GetAppDir() + @"\Templates\decoder.xml";
				if( File.Exists( templatePath ) )
				{
					File.Copy(templatePath, decoderPath);
				}
			}

			if( File.Exists( decoderPath ) )
			{
				string fileContent = File.ReadAllText(decoderPath);
				// Collapses every run of consecutive soundcard blocks, including trailing
				// whitespace, into one placeholder, so a rewrite replaces the old blocks instead
				// of adding to them. Singleline lets the dot cross newlines, and the lazy match
				// ends each block at its own closing tag.
				fileContent = Regex.Replace(fileContent, @"(<soundcard.*?</soundcard>\s*)+", "{SOUNDCARDS}", RegexOptions.Singleline);
				// A file with no soundcard blocks gets the placeholder after the tcpsocket
				// section. If that tag is also missing, there is no placeholder and no soundcard
				// section is inserted.
				if( !fileContent.Contains("{SOUNDCARDS}") )
					fileContent = fileContent.Replace("</tcpsocket>","</tcpsocket>\n\n{SOUNDCARDS}");
				// Collects the XML for all active cards, which then replaces the placeholder in
				// one step.
				StringBuilder sbReplaceString = new StringBuilder( );
				// Counts only cards that are written, so num and the dsp device follow the order
				// of active cards, not the list box index. For example, if card 0 is off and card
				// 1 is on, card 1 is written as num=0 with /dev/dsp0.
				int soundCardId = 0;
				//// Einfügen der soundcardsection
				foreach( Soundcard card in this._soundcards )
				{
					if( card != null )
					{
						if( card.LeftChannel == null )
							card.LeftChannel = new SoundChannel();
						if( card.RightChannel == null )
							card.RightChannel = new SoundChannel();

						// Needs both channels to be non-null, which the two lines above guarantee.
						if( !IsNothingActiveOnCard(card)  )
						{
							allSoundcardsOff = false;
							// num is written without quotes, for example <soundcard num=0>, and
							// the device path uses the same counter.
							string tmpString = string.Format("<soundcard num={0}>\n", soundCardId);
							sbReplaceString.Append( tmpString );

							tmpString = string.Format("\t<device>/dev/dsp{0}</device>\n", soundCardId);
							sbReplaceString.Append( tmpString );

							tmpString = "\t<status>1</status> <!-- 1=aktiv, 0=deaktivert -->\n";
							sbReplaceString.Append( tmpString );

							// Every written card gets the same fixed sample rate.
							tmpString = "\t<baud>22050</baud>\n";
							sbReplaceString.Append( tmpString );

							// Description is the port label, for example "Anschluss #2" for the
							// second device.
							tmpString = string.Format("\t<name>{0}</name>\n", card.Description );
							sbReplaceString.Append( tmpString );

							//// Linker Kanal
							if(card.LeftChannel != null)
							{
								// Each channel block is written for an active card even when that
								// channel has no module, which leaves a channel element with only
								// its name.
								sbReplaceString.Append( "\t<channel part=\"left\">\n");
								sbReplaceString.Append( "\t\t<name>Kanal 1</name>\n");

								////FMS
								if( card.LeftChannel.Fms )
								{
									sbReplaceString.Append( "\t\t<module type=\"fms\">\n");
									sbReplaceString.Append( "\t\t\t<syncbits> 12 </syncbits>\n");
                                    // Only the CRC flag comes from the card, as 1 or 0. The sync
                                    // bits, algorithm and max-error values are fixed text.
                                    sbReplaceString.AppendFormat("\t\t\t<crc-check> {0} </crc-check>\n", card.LeftChannel.FmsCrc ? "1" : "0" );
									sbReplaceString.Append( "\t\t\t<algorithm> 1 </algorithm>\n");
                                    sbReplaceString.Append( "\t\t\t<maxerrors> 1 </maxerrors>\n");
									sbReplaceString.Append( "\t\t</module>\n");
								}

								////POCSAG
								if( card.LeftChannel.Pocsag )
								{
									// The 512 and 1200 flags are independent, so the "beide" baud
									// choice writes both modules. If Pocsag is on but neither flag
									// is set, no POCSAG module is written.
									if( card.LeftChannel.PocsagBaud512 )
									{
										sbReplaceString.Append( "\t\t<module type=\"poc512\">\n");
										sbReplaceString.Append( "\t\t\t<ecc> 0 </ecc>\n");
                                        sbReplaceString.AppendFormat("\t\t\t<crc-check> {0} </crc-check>\n", card.LeftChannel.PocsagCrc ? "1" : "0");
										sbReplaceString.Append( "\t\t</module>\n");
									}
									if( card.LeftChannel.PocsagBaud1200 )
									{
										// The 1200 module adds algorithm and maxerrors lines that
										// the 512 module does not have.
										sbReplaceString.Append( "\t\t<module type=\"poc1200\">\n");
										sbReplaceString.Append( "\t\t\t<ecc> 0 </ecc>\n");
                                        sbReplaceString.AppendFormat("\t\t\t<crc-check> {0} </crc-check>\n", card.LeftChannel.PocsagCrc ? "1" : "0");
										sbReplaceString.Append( "\t\t\t<algorithm> 1 </algorithm>\n");
										sbReplaceString.Append( "\t\t\t<maxerrors> 3 </maxerrors>\n");
										sbReplaceString.Append( "\t\t</module>\n");
									}
								}

								//// Zvei
								if( card.LeftChannel.Zvei )
								{
									// The ZVEI module has no settings, only an empty element.
									sbReplaceString.Append( "\t\t<module type=\"zvei\">\n");
									sbReplaceString.Append( "\t\t</module>\n");
								}

								sbReplaceString.Append("\t</channel>\n");
							}

							//// Rechter Kanal
							if (card.RightChannel != null)
							{
								// Mirrors the left channel, with the name "Kanal 2" and the right
								// channel's flags.
								sbReplaceString.Append("\t<channel part=\"right\">\n");
								sbReplaceString.Append("\t\t<name>Kanal 2</name>\n");

								//// FMS
								if( card.RightChannel.Fms )
								{
									sbReplaceString.Append( "\t\t<module type=\"fms\">\n");
									sbReplaceString.Append( "\t\t\t<syncbits> 12 </syncbits>\n");
                                    sbReplaceString.AppendFormat("\t\t\t<crc-check> {0} </crc-check>\n", card.RightChannel.FmsCrc ? "1" : "0" );
									sbReplaceString.Append( "\t\t\t<algorithm> 1 </algorithm>\n");
                                    sbReplaceString.Append("\t\t\t<maxerrors> 1 </maxerrors>\n");
									sbReplaceString.Append( "\t\t</module>\n");
								}

								//// POCSAG
								if( card.RightChannel.Pocsag )
								{
									if (card.RightChannel.PocsagBaud512)
									{
										sbReplaceString.Append("\t\t<module type=\"poc512\">\n");
										sbReplaceString.Append("\t\t\t<ecc> 0 </ecc>\n");
                                        sbReplaceString.AppendFormat("\t\t\t<crc-check> {0} </crc-check>\n", card.RightChannel.PocsagCrc ? "1" : "0");
										sbReplaceString.Append("\t\t</module>\n");
									}
									if (card.RightChannel.PocsagBaud1200)
									{
										sbReplaceString.Append("\t\t<module type=\"poc1200\">\n");
										sbReplaceString.Append("\t\t\t<ecc> 0 </ecc>\n");
                                        sbReplaceString.AppendFormat("\t\t\t<crc-check> {0} </crc-check>\n", card.RightChannel.PocsagCrc ? "1" : "0");
										sbReplaceString.Append("\t\t\t<algorithm> 1 </algorithm>\n");
										sbReplaceString.Append("\t\t\t<maxerrors> 3 </maxerrors>\n");
										sbReplaceString.Append("\t\t</module>\n");
									}
								}

								//// Zvei
								if( card.RightChannel.Zvei )
								{
									sbReplaceString.Append( "\t\t<module type=\"zvei\">\n");
									sbReplaceString.Append( "\t\t</module>\n");
								}

								sbReplaceString.Append("\t</channel>\n");
							}

							// AppendLine adds a line break after the text's own \n, so card blocks
							// are separated by an empty line.
							sbReplaceString.AppendLine("</soundcard>\n");
							soundCardId++;
						}
					}
				}

				// When no card decodes anything, the placeholder text is written to the file
				// unchanged. The Contains check above then finds it again on the next apply.
				if( !allSoundcardsOff )
					fileContent = fileContent.Replace("{SOUNDCARDS}", sbReplaceString.ToString() );
				// The file is rewritten on every apply, so the block collapsing above always takes
				// effect.
				File.WriteAllText( decoderPath, fileContent );
			}

			List<Config.Connection> conlist = new List<Config.Connection>();
			// The sub-item order (type, host, port, password, user) must match the array built in
			// SaveToListView.
			foreach( ListViewItem item in listView1.Items )
			{
				Config.Connection con = new Config.Connection();
				// The row's check box becomes the connection's Active flag, which OnInit restores
				// through SaveToListView.
				con.Active = item.Checked;
				con.Type = item.SubItems[0].Text;
				con.Host = item.SubItems[1].Text;
				// The port text always comes from an int, either parsed on save or taken from the
				// XML, so the conversion gets digits.
				con.Port = Convert.ToInt32( item.SubItems[2].Text );
				con.Password = item.SubItems[3].Text;
				con.User = item.SubItems[4].Text;
				conlist.Add(con);
			}
			string connectionsPath = Path.Combine(Operator.Globals.GetUserDataPath(), Demo.Properties.Settings.Default.ConnectionPath);
			// SerializeToXML reports write failures itself and does not rethrow, so the config
			// commit below still runs.
			SerializeToXML(conlist, connectionsPath);

			if (xconfig != null)
			{
				xconfig.Settings["Decoder"]["Active"].boolValue = this.checkActivateRoutine.Checked;

				// Stores the list box position, which OnInit applies again through its bound
				// check.
				xconfig.Settings["Decoder"]["DeviceIndex"].intValue = this.lbSoundcards.SelectedIndex;

				// A decoder switched on with no active signal on any card is stored as inactive.
				if (allSoundcardsOff)
				{
					xconfig.Settings["Decoder"]["Active"].boolValue = false;
				}

				xconfig.Commit();
			}
		}
        
        /// <summary>
        /// True when neither channel has FMS, ZVEI or POCSAG on. CRC and baud flags are ignored, so
        /// a card with only CRC checked counts as inactive. Both channels must be non-null.
        /// </summary>
        private bool IsNothingActiveOnCard(Soundcard card)
        {
            return !card.LeftChannel.Fms && !card.LeftChannel.Zvei && !card.LeftChannel.Pocsag &&
                   !card.RightChannel.Fms && !card.RightChannel.Zvei && !card.RightChannel.Pocsag;
        }

		/// <summary>
		/// Builds one card per device the meter reports, or a single fallback card, so the result
		/// is never empty. Descriptions count from 1.
		/// </summary>
		private List<Soundcard> GetSoundcardInfos()
		{
			List<Soundcard> soundCardList = new List<Soundcard>();

			if( volumeMeter1 != null && volumeMeter1.DeviceNames.Count > 0 )
			{
				for (int i = 0; i < volumeMeter1.DeviceNames.Count; i++)
				{
					// Example: the third device gets "Anschluss #3". This label is the key that
					// LoadSoundSettings matches stored cards on.
					string connectionDescription = string.Format( "Anschluss #{0}", i+1 );
					soundCardList.Add( new Soundcard(volumeMeter1.DeviceNames[i].ToString(), connectionDescription, Guid.NewGuid() ));
				}
			}
			else
			{
				// The single fallback card only picks up a stored card that also has the
				// description "Standalone Soundcard".
				soundCardList.Add( new Soundcard("Soundcard 1", "Standalone Soundcard", Guid.NewGuid() ));
			}

			return soundCardList;
 		}

		/// <summary>
		/// The StreamWriter replaces any earlier file content. Any failure is shown in a message
		/// box and not rethrown, so OnApply continues.
		/// </summary>
		private static void SerializeToXML(List<Config.Connection> connections, string file)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<Config.Connection>));
				TextWriter writer = new StreamWriter(file);
				serializer.Serialize(writer, connections);
				writer.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Konnte Datei nicht schreiben: " + ex.Message);
			}
		}

		/// <summary>
		/// On any failure, including a missing file, a message is shown and an empty list is
		/// returned.
		/// </summary>
		private List<Config.Connection> DeserializeConnectionsFromXML(string file)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(List<Config.Connection>));
			List<Config.Connection> list = new List<Config.Connection>();
			try
			{
				TextReader reader = new StreamReader(file);
				// A malformed file throws here, shows the message and returns the empty list
				// created above, so OnInit starts with no rows.
				list = (List<Config.Connection>)serializer.Deserialize(reader);
				reader.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Konnte Datei nicht lesen: " + ex.Message);
			}
			return list;
		}

		/// <summary>
		/// Checking fills in "localhost" and locks the text box. Unchecking clears it, so an
		/// address typed earlier is lost when the box is toggled.
		/// </summary>
		private void checkLocalhost_CheckedChanged(object sender, EventArgs e)
		{
			if( this.checkLocalhost.Checked )
			{
				this.txtIP.Text = "localhost";
			}
			else
			{
				this.txtIP.Text = "";
			}
			this.txtIP.Enabled = this.checkLocalhost.Checked == false;
		}

		private void btnSace_Click(object sender, EventArgs e)
		{
			this.SaveCurrentServerConnection(true);
		}

		/// <summary>
		/// prompt only controls the message boxes; an invalid form is skipped either way. Example:
		/// after ResetFields the type is index 0 but the port is empty, so a silent save from
		/// OnApply adds no row.
		/// </summary>
		private void SaveCurrentServerConnection(bool prompt)
		{
			string type = Convert.ToString(this.cbPrograms.SelectedItem);
			string ip = this.txtIP.Text;
			int port; int.TryParse(this.txtPort.Text, out port);
			string pass = this.txtPass.Text;
			string user = this.txtUser.Text;
			
			// The fields are read again inside ValidateInput. A port that fails to parse never
			// reaches the list because validation rejects it.
			if (this.ValidateInput(prompt))
			{
				this.SaveToListView(type, ip, port.ToString(), pass, user);
			}
		}

		/// <summary>
		/// Checks the type, the port, the host and then the address form, in that order, and
		/// returns false at the first failure. The port only has to parse as an int, so 0 or 99999
		/// pass.
		/// </summary>
		private bool ValidateInput(bool prompt)
		{
			string type = Convert.ToString(this.cbPrograms.SelectedItem);
			// A cleared selection (index -1) gives a null item, and Convert.ToString turns that
			// into "", so it is rejected here.
			if (type == "")
			{
				if (prompt)
				{
					MessageBox.Show("Ungültiger Programmtyp");
				}
				return false;
			}

			int port;
			if (!int.TryParse(this.txtPort.Text, out port))
			{
				if (prompt)
				{
					MessageBox.Show("Ungültiger Port");
				}
				return false;
			}

			string ip = this.txtIP.Text;
			if (ip == "")
			{
				if (prompt)
				{
					MessageBox.Show("Ungültige Hostadresse");
				}
				return false;
			}
			// This check runs only while the local box is checked.
			if (this.checkLocalhost.Checked && !IsValidIP(ip))
			{
				if (prompt)
				{
					MessageBox.Show("Ungültige Hostadresse");
				}
				return false;
			}
			return true;
		}

		public bool IsValidIP(string addr)
		{
			//create our match pattern
			if (addr == "localhost") return true;
			string pattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
			//create our Regular Expression object
			Regex check = new Regex(pattern);
			//boolean variable to hold the status
			return check.IsMatch(addr, 0);
		}

		/// <summary>
		/// Rows saved from the form are appended checked, which means active.
		/// </summary>
		private void SaveToListView(string type, string ip, string port, string pass, string user)
		{
			this.SaveToListView(type, ip, port, pass, user, true);
		}

		/// <summary>
		/// With a selected row, that row is overwritten and keeps its Checked state. Otherwise a
		/// new row is appended with the given active flag. The form is cleared in both cases.
		/// </summary>
		private void SaveToListView(string type, string ip, string port, string pass, string user, bool active)
		{
			ListViewItem item;
			// MultiSelect is off, so at most one row can be selected.
			if (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0] != null)
			{
				// edit
				item = listView1.SelectedItems[0];
				item.SubItems[0].Text = type;
				item.SubItems[1].Text = ip;
				item.SubItems[2].Text = port;
				item.SubItems[3].Text = pass;
				item.SubItems[4].Text = user;
			}
			else
			{
				// new
				item = new ListViewItem(new string[] { type, ip, port, pass, user });
				item.Checked = active;
				listView1.Items.Add(item);
			}
			ResetFields();
		}

		private void ResetFields()
		{
			// Setting index 0 raises cbPrograms_SelectedIndexChanged only if the index changes,
			// which writes a default port. The next line clears the port again.
			this.cbPrograms.SelectedIndex = 0;
			this.txtPort.Text = "";
			this.txtIP.Text = "";
			this.txtPass.Text = "";
			this.txtUser.Text = "";
			// If the box was checked, this raises checkLocalhost_CheckedChanged, which clears and
			// re-enables the address box.
			this.checkLocalhost.Checked = false;
		}

		/// <summary>
		/// Loads the selected row into the form and keeps it selected, so the next save overwrites
		/// that row. The program is set first because its change handler writes a default port,
		/// which the stored port then replaces.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0] != null)
			{
				ListViewItem item = listView1.SelectedItems[0];
				this.cbPrograms.SelectedIndex = this.cbPrograms.FindStringExact(item.SubItems[0].Text);
				this.txtIP.Text = item.SubItems[1].Text;
				this.txtPort.Text = item.SubItems[2].Text;
				this.txtPass.Text = item.SubItems[3].Text;
				this.txtUser.Text = item.SubItems[4].Text;
				this.txtPort.Focus();
			}
		}

		/// <summary>
		/// The removal reaches the connections file only in OnApply, when the remaining rows are
		/// serialized.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0] != null)
			{
				ListViewItem item = listView1.SelectedItems[0];
				listView1.Items.Remove(item);
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// Clearing the selection makes the next save append a new row instead of editing one.
			foreach (ListViewItem item in listView1.Items)
				item.Selected = false;
			this.ResetFields();
			this.cbPrograms.Focus();
			// Opens the drop-down so a program can be chosen straight away.
			this.cbPrograms.DroppedDown = true;
		}

		/// <summary>
		/// Tests the values currently in the form, not the selected row, and saves nothing.
		/// </summary>
		private void btnTest_Click(object sender, System.EventArgs e)
		{
			if (Validate())
			{
				string ip = this.txtIP.Text;
				string port = this.txtPort.Text;
				string user = this.txtUser.Text;
				string pass = this.txtPass.Text;
				string program = Convert.ToString(this.cbPrograms.SelectedItem);
				if( !CheckForProgramAnswering( ip, port, program, user, pass) )
				{
					System.Windows.Forms.MessageBox.Show(program + " scheint nicht zu laufen. Ist " + program + " gestartet und läuft unter " + ip + ":" + port + "?", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				System.Windows.Forms.MessageBox.Show("Test war erfolgreich!", "Erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Returns true when the chosen program answers at ip:port. Errors are shown in a message
		/// box and give false. The combo text picks the web socket path for one entry and TCP for
		/// all others.
		/// </summary>
		private bool CheckForProgramAnswering(string ip, string port, string prog, string user = null, string pass = null)
		{
			// The combo text has a space here, unlike the enum name. User and password are sent as
			// URL query values.
			if (prog == "Tetra Control")
			{
				WebSocket ws = new WebSocket(string.Format("ws://{0}:{1}/live.json?user={2}&pw={3}",ip,port,user,pass));

				try
				{
					ws.Connect();
					// Success means the socket reached the Open state. The finally block closes it
					// in both cases.
					return ws.ReadyState == WebSocketState.Open;
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message);
					return false;
				}
				finally
				{
					ws.Close();
				}
			}
			else
			{
				TcpClient tcpclnt = null;
				try
				{
					tcpclnt = new TcpClient();
					String err = String.Empty;
					try
					{
						// Convert.ToInt32 throws on port text that is not a number. That is caught
						// here and reported like a refused connection.
						tcpclnt.Connect(ip, Convert.ToInt32(port));
					}
					catch (Exception _e)
					{
						err = _e.Message;
					}

					if (err != String.Empty)
					{
						MessageBox.Show(err);
						return false;
					}

					// For this entry, an accepted TCP connection is enough.
					if(prog == "LARDIS") return true;

					// The receive timeout is 10 ms, so a peer that sends no greeting right away
					// makes Read throw. The exception is reported and counted as failure.
					tcpclnt.ReceiveTimeout = 10;
					NetworkStream stream = tcpclnt.GetStream();
					bool isServer = false;

					Byte[] data = new Byte[1000];

					stream.Read(data, 0, 1000);
					// Decodes the whole 1000-byte buffer. Unused zero bytes do not affect the
					// Contains checks.
					String responseData = System.Text.Encoding.ASCII.GetString(data);

					// Contains also matches the "FMS32-Pro" entry. Some entries count as running
					// once connected, whatever they send.
					if (prog.Contains("FMS32") && responseData.Contains("Verbindung")) isServer = true;
					else if (prog.Contains("Monitor") && responseData.Contains("100;monitord 2.0svn READY")) isServer = true;
					else if (prog.Contains("FMS32") && (responseData.Contains("AllFMS") || responseData.Contains("Jan Beispielmann"))) isServer = true;
					else if (prog.Contains("Crusader")) isServer = true;
					else if (prog.Contains("POC32")) isServer = true;
					// The client is closed here on success and again in the finally block below.
					stream.Close();
					tcpclnt.Close();
					return isServer;
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
					return false;
				}
				finally
				{
					// Also after a refused connection, the LARDIS entry or a silent peer.
					if (tcpclnt != null)
						tcpclnt.Close();
				}
			}
		}
		
		/// <summary>
		/// The result only reflects whether Send throws, for example on a host name that cannot be
		/// resolved. The reply's status is not read.
		/// </summary>
		private bool CheckForEssentialConnection(string ip)
		{
			try
			{
				Ping pingSender = new Ping();
				pingSender.Send(ip);
			}
			catch( Exception e )
			{
				string err = e.Message;
				return false;
			}

			return true;
		}


		/// <summary>
		/// Runs on every index change, including those made in code by OnInit, ResetFields,
		/// btnEdit_Click and this handler itself.
		/// </summary>
		private void cbPrograms_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!Operator.Globals.IsProVersion())
			{
				// Combo indices equal the ProgramsCombo values, so the enum order must match the
				// Items list.
				if (this.cbPrograms.SelectedIndex == (int) ProgramsCombo.LARDIS)
				{
					MessageBox.Show("LARDIS Anbindung nur in Pro-Version möglich.");
					// Setting -1 raises this handler again. No case matches, the port text stays,
					// and validation then fails on the empty type.
					this.cbPrograms.SelectedIndex = -1;
				}
				else if (this.cbPrograms.SelectedIndex == (int) ProgramsCombo.TetraControl)
				{
					MessageBox.Show("Tetra Control Anbindung nur in Pro-Version möglich.");
					this.cbPrograms.SelectedIndex = -1;
				}
			}

			// The user field is only used for the web socket connection. The password field is
			// enabled for the programs that take one.
			this.txtUser.Enabled = this.cbPrograms.SelectedIndex == (int) ProgramsCombo.TetraControl;
			this.txtPass.Enabled = (this.cbPrograms.SelectedIndex == (int) ProgramsCombo.Crusader ||
			                        this.cbPrograms.SelectedIndex == (int) ProgramsCombo.POC32 ||
			                        this.cbPrograms.SelectedIndex == (int) ProgramsCombo.Monitor ||
			                        this.cbPrograms.SelectedIndex == (int) ProgramsCombo.TetraControl);
			switch (this.cbPrograms.SelectedIndex)
			{
				//"FMS32", "FMS32Pro", "Crusader", "Monitor", "POC32", "LARDIS", "Tetra Control"
				case (int)ProgramsCombo.FMS32:
				case (int)ProgramsCombo.FMS32Pro:
					// Each entry gets its default port, which the user can edit afterwards.
					this.txtPort.Text = "9300";
					break;
				case (int)ProgramsCombo.Crusader:
					this.txtPort.Text = "7778";
					break;
				case (int)ProgramsCombo.Monitor:
					this.txtPort.Text = "9333";
					break;
				case (int)ProgramsCombo.POC32:
					this.txtPort.Text = "8000";
					break;
				case (int)ProgramsCombo.LARDIS:
					this.txtPort.Text = "2001";
					break;
				case (int)ProgramsCombo.TetraControl:
					this.txtPort.Text = "80";
					break;
			}
			// The group is enabled briefly while the service boxes are set, then locked again. The
			// boxes only show which services the chosen program carries.
			this.groupBox1.Enabled = true;

			// Example: index 5 or 6 unchecks FMS, ZVEI and POCSAG and checks Tetra. Any other
			// index, including -1, does the reverse.
			this.checkFMSActive.Checked = this.cbPrograms.SelectedIndex != (int)ProgramsCombo.LARDIS 
				&& this.cbPrograms.SelectedIndex != (int)ProgramsCombo.TetraControl;
			this.checkZveiActive.Checked = this.cbPrograms.SelectedIndex != (int)ProgramsCombo.LARDIS
				&& this.cbPrograms.SelectedIndex != (int)ProgramsCombo.TetraControl;
			this.checkPocActive.Checked = this.cbPrograms.SelectedIndex != (int)ProgramsCombo.LARDIS
				&& this.cbPrograms.SelectedIndex != (int)ProgramsCombo.TetraControl;

            this.checkTetraActive.Checked =
                this.cbPrograms.SelectedIndex == (int) ProgramsCombo.LARDIS ||
                this.cbPrograms.SelectedIndex == (int) ProgramsCombo.TetraControl;

			this.groupBox1.Enabled = false;
        }

		private void cbSoundcards_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Replaces null channels with new SoundChannel objects on the card itself, so loading also
		/// changes the entry in _soundcards.
		/// </summary>
		private void LoadSoundcardIntoControls(Soundcard sc)
		{
			if(sc.LeftChannel == null)
				sc.LeftChannel = new SoundChannel();

			// Setting a signal box raises its CheckedChanged, which forces its CRC box to match.
			// The stored CRC values are assigned afterwards, so they win.
			this.checkZveiLeft.Checked = sc.LeftChannel.Zvei;
			this.checkFmsLeft.Checked = sc.LeftChannel.Fms;
			this.checkPocLeft.Checked = sc.LeftChannel.Pocsag;
			this.checkFmsCrcLeft.Checked = sc.LeftChannel.FmsCrc;
			this.checkPocCrcLeft.Checked = sc.LeftChannel.PocsagCrc;
			// Example: with both flags true, the second if gives 1 and the third then gives 2.
			int baud = 0;
			// Maps the flags to combo indices: 0 for 512, 1 for 1200, 2 for both. When neither
			// flag is set, it falls back to 0.
			if ( sc.LeftChannel.PocsagBaud512 ) { baud = 0; }
			if ( sc.LeftChannel.PocsagBaud1200 ) { baud = 1; }
			if ( sc.LeftChannel.PocsagBaud512 && sc.LeftChannel.PocsagBaud1200 ) { baud = 2; }
			this.cbBaudLeft.SelectedIndex = baud;


			if(sc.RightChannel == null)
				sc.RightChannel = new SoundChannel();
			// Same steps as for the left channel, applied to the right channel's controls.
			this.checkZveiRight.Checked = sc.RightChannel.Zvei;
			this.checkFmsRight.Checked = sc.RightChannel.Fms;
			this.checkPocRight.Checked = sc.RightChannel.Pocsag;
			this.checkFmsCrcRight.Checked = sc.RightChannel.FmsCrc;
			this.checkPocCrcRight.Checked = sc.RightChannel.PocsagCrc;
			int baudr = 0;
			if ( sc.RightChannel.PocsagBaud512 ) { baudr = 0; }
			if ( sc.RightChannel.PocsagBaud1200 ) { baudr = 1; }
			if ( sc.RightChannel.PocsagBaud512 && sc.RightChannel.PocsagBaud1200 ) { baudr = 2; }
			this.cbBaudRight.SelectedIndex = baudr;
			
		}


		private void checkActivateRoutine_CheckedChanged(object sender, System.EventArgs e)
		{
			bool active = (this.checkActivateRoutine.Checked);
			this.EnableSoundcard( active );
			try
			{
				if (this.volumeMeter1 != null)
				{
					if (active)
						this.volumeMeter1.Start();
					if (!active)
						this.volumeMeter1.Stop();
				}
			}
			catch(Exception ex)
			{
				// Exceptions from Start or Stop are caught, so toggling never throws and the
				// enabling below still runs.
				if( ex.Source != null)
					if (ex.Source == "Microsoft.DirectX.DirectSound")
					{
					}
			}
			if (this.volumeMeter1 != null) this.volumeMeter1.Enabled = active;
			// When enabled, the CRC and baud controls follow their signal box instead of staying
			// enabled unconditionally.
			if (this.checkActivateRoutine.Checked)
			{
				this.checkFmsCrcLeft.Enabled = this.checkFmsLeft.Checked;
				this.checkFmsCrcRight.Enabled = this.checkFmsRight.Checked;
                this.checkPocCrcLeft.Enabled = this.checkPocLeft.Checked;
                this.cbBaudLeft.Enabled = this.checkPocLeft.Checked;
                this.checkPocCrcRight.Enabled = this.checkPocRight.Checked;
                this.cbBaudRight.Enabled = this.checkPocRight.Checked;
			}
		}

		/// <summary>
		/// Sets all card controls, including the CRC and baud controls, to the same state. Callers
		/// narrow those afterwards when enabling.
		/// </summary>
		private void EnableSoundcard(bool enabled)
		{
			this.lbSoundcards.Enabled = enabled;

			this.checkZveiLeft.Enabled = enabled;
			this.checkFmsLeft.Enabled = enabled;
			this.checkPocLeft.Enabled = enabled;
			this.checkFmsCrcLeft.Enabled = enabled;
			this.checkPocCrcLeft.Enabled = enabled;
			this.cbBaudLeft.Enabled = enabled;

			this.checkZveiRight.Enabled = enabled;
			this.checkFmsRight.Enabled = enabled;
			this.checkPocRight.Enabled = enabled;
			this.checkFmsCrcRight.Enabled = enabled;
			this.checkPocCrcRight.Enabled = enabled;
			this.cbBaudRight.Enabled = enabled;
		}

		private void btnSaveDecoder_Click(object sender, System.EventArgs e)
		{
			this.SaveCurrentSoundcard();
		}

		/// <summary>
		/// Copies the control state into the card selected in the list box. The bound check makes
		/// this a no-op when nothing is selected.
		/// </summary>
		private void SaveCurrentSoundcard()
		{
			int index = this.lbSoundcards.SelectedIndex;

			if( index >= 0 && index < this._soundcards.Count )
			{
				// Both channels are filled from the controls, so the card's previous channel
				// values are replaced, not merged.
				Soundcard card = this._soundcards[index];
				if( card != null )
				{
					//// Linker Kanal
					if( card.LeftChannel == null)
						card.LeftChannel = new SoundChannel();

					card.LeftChannel.Zvei = this.checkZveiLeft.Checked;
					card.LeftChannel.Fms = this.checkFmsLeft.Checked;
					card.LeftChannel.Pocsag = this.checkPocLeft.Checked;
					card.LeftChannel.FmsCrc = this.checkFmsCrcLeft.Checked;
					card.LeftChannel.PocsagCrc = this.checkPocCrcLeft.Checked;
					// This is the inverse of the mapping in LoadSoundcardIntoControls. Index 2
					// sets both flags, and -1 clears both.
					if ( this.cbBaudLeft.SelectedIndex == 0 || this.cbBaudLeft.SelectedIndex == 2 )
						card.LeftChannel.PocsagBaud512 = true;
					else
						card.LeftChannel.PocsagBaud512 = false;
					if ( this.cbBaudLeft.SelectedIndex == 1 || this.cbBaudLeft.SelectedIndex == 2 )
						card.LeftChannel.PocsagBaud1200 = true;
					else
						card.LeftChannel.PocsagBaud1200 = false;

					//// Rechter Kanal
					if( card.RightChannel == null )
						card.RightChannel = new SoundChannel();
					card.RightChannel.Zvei = this.checkZveiRight.Checked;
					card.RightChannel.Fms = this.checkFmsRight.Checked;
					card.RightChannel.Pocsag = this.checkPocRight.Checked;
					card.RightChannel.FmsCrc = this.checkFmsCrcRight.Checked;
					card.RightChannel.PocsagCrc = this.checkPocCrcRight.Checked;
					if ( this.cbBaudRight.SelectedIndex == 0 || this.cbBaudRight.SelectedIndex == 2 )
						card.RightChannel.PocsagBaud512 = true;
					else
						card.RightChannel.PocsagBaud512 = false;
					if ( this.cbBaudRight.SelectedIndex == 1 || this.cbBaudRight.SelectedIndex == 2 )
						card.RightChannel.PocsagBaud1200 = true;
					else
						card.RightChannel.PocsagBaud1200 = false;
				}
			}

		}
		
		/// <summary>
		/// Wired to Click, not CheckedChanged, so loading a card into the controls does not write
		/// it back.
		/// </summary>
		private void AnyCheckBoxChanged(object sender, System.EventArgs e)
		{
			// A check box raises Click after Checked has changed and after the CheckedChanged
			// handlers have adjusted the CRC box, so both new states are saved.
			this.SaveCurrentSoundcard();
		}

		/// <summary>
		/// Wired to Leave, so a baud change is only stored once focus leaves the combo.
		/// </summary>
		private void AnyDropDownChanged(object sender, System.EventArgs e)
		{
			this.SaveCurrentSoundcard();
		}

		/// <summary>
		/// Turning FMS on or off also turns its CRC check on or off with it.
		/// </summary>
		private void checkFmsLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			this.checkFmsCrcLeft.Enabled = this.checkFmsLeft.Checked;
			this.checkFmsCrcLeft.Checked = this.checkFmsLeft.Checked;
		}

		private void checkPocLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also enables or disables the baud combo. Its selection is kept when POCSAG is turned
			// off.
			this.checkPocCrcLeft.Enabled = this.checkPocLeft.Checked;
			this.checkPocCrcLeft.Checked = this.checkPocLeft.Checked;
			this.cbBaudLeft.Enabled = this.checkPocLeft.Checked;
		}

		private void checkFmsRight_CheckedChanged(object sender, System.EventArgs e)
		{
			this.checkFmsCrcRight.Enabled = this.checkFmsRight.Checked;
			this.checkFmsCrcRight.Checked = this.checkFmsRight.Checked;
		}

		private void checkPocRight_CheckedChanged(object sender, System.EventArgs e)
		{
			this.checkPocCrcRight.Enabled = this.checkPocRight.Checked;
			this.checkPocCrcRight.Checked = this.checkPocRight.Checked;
			this.cbBaudRight.Enabled = this.checkPocRight.Checked;
		}

		private void volumeMeter1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Starts a helper program from the application folder. Any failure, such as a missing
		/// file, is ignored.
		/// </summary>
		private void btnSNDVOL_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
				psi.FileName = System.IO.Path.Combine( Application.StartupPath, "Mixer.exe");
				// Passes the mouse position as -X and -Y arguments.
				psi.Arguments = "-X" + System.Windows.Forms.Control.MousePosition.X.ToString() + " -Y" + System.Windows.Forms.Control.MousePosition.Y.ToString();
				System.Diagnostics.Process.Start(psi);
			}
			catch{}
		}

		private void lbSoundcards_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = this.lbSoundcards.SelectedIndex;

			if( index >= 0 && index < this._soundcards.Count )
			{
				Soundcard card = this._soundcards[index];
				if( card != null )
				{
					//// CD-Laufwerk ist nicht nutzbar
					if ( card.ModelName.ToUpper().Contains("CD-ROM") || card.ModelName.ToUpper().Contains("CDROM") || card.ModelName.ToUpper().Contains("CD-AUDIO") || card.ModelName.ToUpper().Contains("CDAUDIO") )
					{
						MessageBox.Show("Ein CD-Laufwerk ist kein für die Auswertung gültiges Gerät");
						return;
					}

					this.LoadSoundcardIntoControls( card );
					try
					{
						// The meter gets the same index, because the card list was built from the
						// meter's device names in the same order.
						if (this.volumeMeter1 != null)
							this.volumeMeter1.SelectedDeviceIndex = index;
					}
					catch{}
				}
			}
		}

		private void txtPort_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Owner-drawn so that indices 5 and 6 look grayed outside the pro version. They can still
		/// be selected, and cbPrograms_SelectedIndexChanged then clears the choice.
		/// </summary>
		private void cbPrograms_DrawItem_1(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0) return;  // this happens when the list is empty

			ComboBox cbo = (ComboBox)sender;

			// if the Lardis & Tetra Control are inactive, then display them in a grayed out fashion
			if ( ( e.Index == 5 || e.Index == 6 ) && Operator.Globals.IsProVersion() == false )
			{
				// Grayed items are drawn on a plain window background instead of through
				// DrawBackground, so they show no selection highlight or focus rectangle.
				e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
				e.Graphics.DrawString(cbo.Items[e.Index].ToString(), cbo.Font, SystemBrushes.GrayText, e.Bounds);
				return;
			}

			// draw the background of the item.
			e.DrawBackground();
			// draw the text of the item
			e.Graphics.DrawString(cbo.Items[e.Index].ToString(), cbo.Font, SystemBrushes.ControlText, e.Bounds);
			e.DrawFocusRectangle();  // show focus
		}

		#region Component Designer generated code
		/// <summary>
		/// Disposes the components container, which holds the tool tip. Child controls, including
		/// the volume meter added to groupBox5, are disposed through base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.lbSoundcards = new System.Windows.Forms.ListBox();
			this.btnSNDVOL = new System.Windows.Forms.Button();
			this.btnSaveDecoder = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.nrMaxErrorFmsRight = new System.Windows.Forms.NumericUpDown();
			this.checkFmsCrcRight = new System.Windows.Forms.CheckBox();
			this.cbBaudRight = new System.Windows.Forms.ComboBox();
			this.checkPocCrcRight = new System.Windows.Forms.CheckBox();
			this.checkPocRight = new System.Windows.Forms.CheckBox();
			this.checkFmsRight = new System.Windows.Forms.CheckBox();
			this.checkZveiRight = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.nrMaxErrorFmsLeft = new System.Windows.Forms.NumericUpDown();
			this.checkFmsCrcLeft = new System.Windows.Forms.CheckBox();
			this.cbBaudLeft = new System.Windows.Forms.ComboBox();
			this.checkPocCrcLeft = new System.Windows.Forms.CheckBox();
			this.checkPocLeft = new System.Windows.Forms.CheckBox();
			this.checkFmsLeft = new System.Windows.Forms.CheckBox();
			this.checkZveiLeft = new System.Windows.Forms.CheckBox();
			this.checkActivateRoutine = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnTest = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblPass = new System.Windows.Forms.Label();
			this.txtPass = new System.Windows.Forms.TextBox();
			this.lblIP = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.checkLocalhost = new System.Windows.Forms.CheckBox();
			this.txtIP = new System.Windows.Forms.TextBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.cbPrograms = new System.Windows.Forms.ComboBox();
			this.btnSace = new System.Windows.Forms.Button();
			this.lblProgramm = new System.Windows.Forms.Label();
			this.btnEdit = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkTetraActive = new System.Windows.Forms.CheckBox();
			this.checkPocActive = new System.Windows.Forms.CheckBox();
			this.checkFMSActive = new System.Windows.Forms.CheckBox();
			this.checkZveiActive = new System.Windows.Forms.CheckBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.colProgramm = new System.Windows.Forms.ColumnHeader();
			this.colHost = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nrMaxErrorFmsRight)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nrMaxErrorFmsLeft)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.groupBox5);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Location = new System.Drawing.Point(14, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(728, 486);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Quellen";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.lbSoundcards);
			this.groupBox5.Controls.Add(this.btnSNDVOL);
			this.groupBox5.Controls.Add(this.btnSaveDecoder);
			this.groupBox5.Controls.Add(this.groupBox7);
			this.groupBox5.Controls.Add(this.groupBox6);
			this.groupBox5.Controls.Add(this.checkActivateRoutine);
			this.groupBox5.Location = new System.Drawing.Point(6, 36);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(716, 194);
			this.groupBox5.TabIndex = 38;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Funkauswertungsroutine";
			// 
			// lbSoundcards
			// 
			this.lbSoundcards.FormattingEnabled = true;
			this.lbSoundcards.Location = new System.Drawing.Point(82, 60);
			this.lbSoundcards.Name = "lbSoundcards";
			this.lbSoundcards.Size = new System.Drawing.Size(162, 95);
			this.lbSoundcards.TabIndex = 10;
			this.lbSoundcards.SelectedIndexChanged += new System.EventHandler(this.lbSoundcards_SelectedIndexChanged);
			// 
			// btnSNDVOL
			// 
			this.btnSNDVOL.Location = new System.Drawing.Point(87, 161);
			this.btnSNDVOL.Name = "btnSNDVOL";
			this.btnSNDVOL.Size = new System.Drawing.Size(157, 23);
			this.btnSNDVOL.TabIndex = 9;
			this.btnSNDVOL.Text = "Audioeingänge kalibrieren";
			this.btnSNDVOL.UseVisualStyleBackColor = true;
			this.btnSNDVOL.Click += new System.EventHandler(this.btnSNDVOL_Click);
			// 
			// btnSaveDecoder
			// 
			this.btnSaveDecoder.Location = new System.Drawing.Point(621, 161);
			this.btnSaveDecoder.Name = "btnSaveDecoder";
			this.btnSaveDecoder.Size = new System.Drawing.Size(75, 23);
			this.btnSaveDecoder.TabIndex = 7;
			this.btnSaveDecoder.Text = "&Speichern";
			this.btnSaveDecoder.UseVisualStyleBackColor = true;
			this.btnSaveDecoder.Visible = false;
			this.btnSaveDecoder.Click += new System.EventHandler(this.btnSaveDecoder_Click);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.nrMaxErrorFmsRight);
			this.groupBox7.Controls.Add(this.checkFmsCrcRight);
			this.groupBox7.Controls.Add(this.cbBaudRight);
			this.groupBox7.Controls.Add(this.checkPocCrcRight);
			this.groupBox7.Controls.Add(this.checkPocRight);
			this.groupBox7.Controls.Add(this.checkFmsRight);
			this.groupBox7.Controls.Add(this.checkZveiRight);
			this.groupBox7.Location = new System.Drawing.Point(476, 55);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(220, 100);
			this.groupBox7.TabIndex = 5;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Rechter Kanal";
			// 
			// nrMaxErrorFmsRight
			// 
			this.nrMaxErrorFmsRight.Location = new System.Drawing.Point(80, 65);
			this.nrMaxErrorFmsRight.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nrMaxErrorFmsRight.Name = "nrMaxErrorFmsRight";
			this.nrMaxErrorFmsRight.Size = new System.Drawing.Size(41, 20);
			this.nrMaxErrorFmsRight.TabIndex = 13;
			this.toolTip1.SetToolTip(this.nrMaxErrorFmsRight, "Anzahl an Fehlern im Telegramm dass es als ungültig betrachtet wird");
			this.nrMaxErrorFmsRight.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.nrMaxErrorFmsRight.Visible = false;
			// 
			// checkFmsCrcRight
			// 
			this.checkFmsCrcRight.AutoSize = true;
			this.checkFmsCrcRight.Location = new System.Drawing.Point(80, 42);
			this.checkFmsCrcRight.Name = "checkFmsCrcRight";
			this.checkFmsCrcRight.Size = new System.Drawing.Size(48, 17);
			this.checkFmsCrcRight.TabIndex = 11;
			this.checkFmsCrcRight.Text = "CRC";
			this.toolTip1.SetToolTip(this.checkFmsCrcRight, "Checksummenüberprüfung");
			this.checkFmsCrcRight.UseVisualStyleBackColor = true;
			this.checkFmsCrcRight.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// cbBaudRight
			// 
			this.cbBaudRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBaudRight.FormattingEnabled = true;
			this.cbBaudRight.Items.AddRange(new object[] {
            "512",
            "1200",
            "beide"});
			this.cbBaudRight.Location = new System.Drawing.Point(134, 65);
			this.cbBaudRight.Name = "cbBaudRight";
			this.cbBaudRight.Size = new System.Drawing.Size(69, 21);
			this.cbBaudRight.TabIndex = 10;
			this.cbBaudRight.Leave += new System.EventHandler(this.AnyDropDownChanged);
			// 
			// checkPocCrcRight
			// 
			this.checkPocCrcRight.AutoSize = true;
			this.checkPocCrcRight.Location = new System.Drawing.Point(134, 42);
			this.checkPocCrcRight.Name = "checkPocCrcRight";
			this.checkPocCrcRight.Size = new System.Drawing.Size(48, 17);
			this.checkPocCrcRight.TabIndex = 9;
			this.checkPocCrcRight.Text = "CRC";
			this.toolTip1.SetToolTip(this.checkPocCrcRight, "Checksummenüberprüfung");
			this.checkPocCrcRight.UseVisualStyleBackColor = true;
			this.checkPocCrcRight.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// checkPocRight
			// 
			this.checkPocRight.AutoSize = true;
			this.checkPocRight.Location = new System.Drawing.Point(134, 19);
			this.checkPocRight.Name = "checkPocRight";
			this.checkPocRight.Size = new System.Drawing.Size(70, 17);
			this.checkPocRight.TabIndex = 8;
			this.checkPocRight.Text = "POCSAG";
			this.checkPocRight.UseVisualStyleBackColor = true;
			this.checkPocRight.CheckedChanged += new System.EventHandler(this.checkPocRight_CheckedChanged);
			this.checkPocRight.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// checkFmsRight
			// 
			this.checkFmsRight.AutoSize = true;
			this.checkFmsRight.Location = new System.Drawing.Point(80, 19);
			this.checkFmsRight.Name = "checkFmsRight";
			this.checkFmsRight.Size = new System.Drawing.Size(48, 17);
			this.checkFmsRight.TabIndex = 7;
			this.checkFmsRight.Text = "FMS";
			this.checkFmsRight.UseVisualStyleBackColor = true;
			this.checkFmsRight.CheckedChanged += new System.EventHandler(this.checkFmsRight_CheckedChanged);
			this.checkFmsRight.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// checkZveiRight
			// 
			this.checkZveiRight.AutoSize = true;
			this.checkZveiRight.Location = new System.Drawing.Point(15, 19);
			this.checkZveiRight.Name = "checkZveiRight";
			this.checkZveiRight.Size = new System.Drawing.Size(50, 17);
			this.checkZveiRight.TabIndex = 6;
			this.checkZveiRight.Text = "ZVEI";
			this.checkZveiRight.UseVisualStyleBackColor = true;
			this.checkZveiRight.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.nrMaxErrorFmsLeft);
			this.groupBox6.Controls.Add(this.checkFmsCrcLeft);
			this.groupBox6.Controls.Add(this.cbBaudLeft);
			this.groupBox6.Controls.Add(this.checkPocCrcLeft);
			this.groupBox6.Controls.Add(this.checkPocLeft);
			this.groupBox6.Controls.Add(this.checkFmsLeft);
			this.groupBox6.Controls.Add(this.checkZveiLeft);
			this.groupBox6.Location = new System.Drawing.Point(250, 55);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(220, 100);
			this.groupBox6.TabIndex = 4;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Linker Kanal";
			// 
			// nrMaxErrorFmsLeft
			// 
			this.nrMaxErrorFmsLeft.Location = new System.Drawing.Point(80, 65);
			this.nrMaxErrorFmsLeft.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nrMaxErrorFmsLeft.Name = "nrMaxErrorFmsLeft";
			this.nrMaxErrorFmsLeft.Size = new System.Drawing.Size(41, 20);
			this.nrMaxErrorFmsLeft.TabIndex = 12;
			this.toolTip1.SetToolTip(this.nrMaxErrorFmsLeft, "Anzahl an Fehlern im Telegramm dass es als ungültig betrachtet wird");
			this.nrMaxErrorFmsLeft.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.nrMaxErrorFmsLeft.Visible = false;
			// 
			// checkFmsCrcLeft
			// 
			this.checkFmsCrcLeft.AutoSize = true;
			this.checkFmsCrcLeft.Checked = true;
			this.checkFmsCrcLeft.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkFmsCrcLeft.Location = new System.Drawing.Point(80, 42);
			this.checkFmsCrcLeft.Name = "checkFmsCrcLeft";
			this.checkFmsCrcLeft.Size = new System.Drawing.Size(48, 17);
			this.checkFmsCrcLeft.TabIndex = 11;
			this.checkFmsCrcLeft.Text = "CRC";
			this.toolTip1.SetToolTip(this.checkFmsCrcLeft, "Checksummenüberprüfung");
			this.checkFmsCrcLeft.UseVisualStyleBackColor = true;
			this.checkFmsCrcLeft.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// cbBaudLeft
			// 
			this.cbBaudLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBaudLeft.FormattingEnabled = true;
			this.cbBaudLeft.Items.AddRange(new object[] {
            "512",
            "1200",
            "beide"});
			this.cbBaudLeft.Location = new System.Drawing.Point(134, 65);
			this.cbBaudLeft.Name = "cbBaudLeft";
			this.cbBaudLeft.Size = new System.Drawing.Size(69, 21);
			this.cbBaudLeft.TabIndex = 10;
			this.cbBaudLeft.Leave += new System.EventHandler(this.AnyDropDownChanged);
			// 
			// checkPocCrcLeft
			// 
			this.checkPocCrcLeft.AutoSize = true;
			this.checkPocCrcLeft.Checked = true;
			this.checkPocCrcLeft.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkPocCrcLeft.Location = new System.Drawing.Point(134, 42);
			this.checkPocCrcLeft.Name = "checkPocCrcLeft";
			this.checkPocCrcLeft.Size = new System.Drawing.Size(48, 17);
			this.checkPocCrcLeft.TabIndex = 9;
			this.checkPocCrcLeft.Text = "CRC";
			this.toolTip1.SetToolTip(this.checkPocCrcLeft, "Checksummenüberprüfung");
			this.checkPocCrcLeft.UseVisualStyleBackColor = true;
			this.checkPocCrcLeft.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// checkPocLeft
			// 
			this.checkPocLeft.AutoSize = true;
			this.checkPocLeft.Checked = true;
			this.checkPocLeft.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkPocLeft.Location = new System.Drawing.Point(134, 19);
			this.checkPocLeft.Name = "checkPocLeft";
			this.checkPocLeft.Size = new System.Drawing.Size(70, 17);
			this.checkPocLeft.TabIndex = 8;
			this.checkPocLeft.Text = "POCSAG";
			this.checkPocLeft.UseVisualStyleBackColor = true;
			this.checkPocLeft.CheckedChanged += new System.EventHandler(this.checkPocLeft_CheckedChanged);
			this.checkPocLeft.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// checkFmsLeft
			// 
			this.checkFmsLeft.AutoSize = true;
			this.checkFmsLeft.Checked = true;
			this.checkFmsLeft.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkFmsLeft.Location = new System.Drawing.Point(80, 19);
			this.checkFmsLeft.Name = "checkFmsLeft";
			this.checkFmsLeft.Size = new System.Drawing.Size(48, 17);
			this.checkFmsLeft.TabIndex = 7;
			this.checkFmsLeft.Text = "FMS";
			this.checkFmsLeft.UseVisualStyleBackColor = true;
			this.checkFmsLeft.CheckedChanged += new System.EventHandler(this.checkFmsLeft_CheckedChanged);
			this.checkFmsLeft.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// checkZveiLeft
			// 
			this.checkZveiLeft.AutoSize = true;
			this.checkZveiLeft.Checked = true;
			this.checkZveiLeft.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkZveiLeft.Location = new System.Drawing.Point(15, 19);
			this.checkZveiLeft.Name = "checkZveiLeft";
			this.checkZveiLeft.Size = new System.Drawing.Size(50, 17);
			this.checkZveiLeft.TabIndex = 6;
			this.checkZveiLeft.Text = "ZVEI";
			this.checkZveiLeft.UseVisualStyleBackColor = true;
			this.checkZveiLeft.Click += new System.EventHandler(this.AnyCheckBoxChanged);
			// 
			// checkActivateRoutine
			// 
			this.checkActivateRoutine.AutoSize = true;
			this.checkActivateRoutine.Location = new System.Drawing.Point(19, 28);
			this.checkActivateRoutine.Name = "checkActivateRoutine";
			this.checkActivateRoutine.Size = new System.Drawing.Size(225, 17);
			this.checkActivateRoutine.TabIndex = 0;
			this.checkActivateRoutine.Text = "Auswertung über Soundkarte(n) aktivieren";
			this.checkActivateRoutine.UseVisualStyleBackColor = true;
			this.checkActivateRoutine.CheckedChanged += new System.EventHandler(this.checkActivateRoutine_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnDel);
			this.groupBox4.Controls.Add(this.btnTest);
			this.groupBox4.Controls.Add(this.groupBox3);
			this.groupBox4.Controls.Add(this.btnNew);
			this.groupBox4.Controls.Add(this.cbPrograms);
			this.groupBox4.Controls.Add(this.btnSace);
			this.groupBox4.Controls.Add(this.lblProgramm);
			this.groupBox4.Controls.Add(this.btnEdit);
			this.groupBox4.Controls.Add(this.groupBox1);
			this.groupBox4.Controls.Add(this.listView1);
			this.groupBox4.Location = new System.Drawing.Point(6, 287);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(716, 193);
			this.groupBox4.TabIndex = 37;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Externe Verbindungen";
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(27, 164);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(75, 23);
			this.btnDel.TabIndex = 30;
			this.btnDel.Text = "&Löschen";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(528, 164);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 36;
			this.btnTest.Text = "T&esten";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.txtUser);
			this.groupBox3.Controls.Add(this.lblPass);
			this.groupBox3.Controls.Add(this.txtPass);
			this.groupBox3.Controls.Add(this.lblIP);
			this.groupBox3.Controls.Add(this.txtPort);
			this.groupBox3.Controls.Add(this.lblPort);
			this.groupBox3.Controls.Add(this.checkLocalhost);
			this.groupBox3.Controls.Add(this.txtIP);
			this.groupBox3.Location = new System.Drawing.Point(489, 33);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(195, 125);
			this.groupBox3.TabIndex = 27;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Netzwerk";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 76);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Benutzer:";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(62, 72);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(122, 20);
			this.txtUser.TabIndex = 16;
			// 
			// lblPass
			// 
			this.lblPass.AutoSize = true;
			this.lblPass.Location = new System.Drawing.Point(6, 102);
			this.lblPass.Name = "lblPass";
			this.lblPass.Size = new System.Drawing.Size(53, 13);
			this.lblPass.TabIndex = 15;
			this.lblPass.Text = "Passwort:";
			// 
			// txtPass
			// 
			this.txtPass.Location = new System.Drawing.Point(62, 99);
			this.txtPass.Name = "txtPass";
			this.txtPass.Size = new System.Drawing.Size(122, 20);
			this.txtPass.TabIndex = 18;
			this.txtPass.UseSystemPasswordChar = true;
			// 
			// lblIP
			// 
			this.lblIP.AutoSize = true;
			this.lblIP.Location = new System.Drawing.Point(6, 52);
			this.lblIP.Name = "lblIP";
			this.lblIP.Size = new System.Drawing.Size(48, 13);
			this.lblIP.TabIndex = 8;
			this.lblIP.Text = "Adresse:";
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(62, 22);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(66, 20);
			this.txtPort.TabIndex = 12;
			this.txtPort.Enter += new System.EventHandler(this.txtPort_Enter);
			// 
			// lblPort
			// 
			this.lblPort.AutoSize = true;
			this.lblPort.Location = new System.Drawing.Point(6, 25);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(29, 13);
			this.lblPort.TabIndex = 13;
			this.lblPort.Text = "Port:";
			// 
			// checkLocalhost
			// 
			this.checkLocalhost.AutoSize = true;
			this.checkLocalhost.Location = new System.Drawing.Point(132, 51);
			this.checkLocalhost.Name = "checkLocalhost";
			this.checkLocalhost.Size = new System.Drawing.Size(52, 17);
			this.checkLocalhost.TabIndex = 13;
			this.checkLocalhost.Text = "Lokal";
			this.checkLocalhost.UseVisualStyleBackColor = true;
			this.checkLocalhost.CheckedChanged += new System.EventHandler(this.checkLocalhost_CheckedChanged);
			// 
			// txtIP
			// 
			this.txtIP.Location = new System.Drawing.Point(62, 49);
			this.txtIP.Name = "txtIP";
			this.txtIP.Size = new System.Drawing.Size(67, 20);
			this.txtIP.TabIndex = 14;
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(189, 164);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(75, 23);
			this.btnNew.TabIndex = 35;
			this.btnNew.Text = "&Neu";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// cbPrograms
			// 
			this.cbPrograms.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbPrograms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrograms.FormattingEnabled = true;
			this.cbPrograms.Items.AddRange(new object[] {
            "FMS32",
            "FMS32-Pro",
            "Crusader",
            "Monitor",
            "POC32",
            "LARDIS",
            "Tetra Control"});
			this.cbPrograms.Location = new System.Drawing.Point(351, 46);
			this.cbPrograms.Name = "cbPrograms";
			this.cbPrograms.Size = new System.Drawing.Size(121, 21);
			this.cbPrograms.TabIndex = 23;
			this.cbPrograms.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbPrograms_DrawItem_1);
			this.cbPrograms.SelectedIndexChanged += new System.EventHandler(this.cbPrograms_SelectedIndexChanged);
			// 
			// btnSace
			// 
			this.btnSace.Location = new System.Drawing.Point(609, 164);
			this.btnSace.Name = "btnSace";
			this.btnSace.Size = new System.Drawing.Size(75, 23);
			this.btnSace.TabIndex = 34;
			this.btnSace.Text = "&Speichern";
			this.btnSace.UseVisualStyleBackColor = true;
			this.btnSace.Click += new System.EventHandler(this.btnSace_Click);
			// 
			// lblProgramm
			// 
			this.lblProgramm.AutoSize = true;
			this.lblProgramm.Location = new System.Drawing.Point(285, 52);
			this.lblProgramm.Name = "lblProgramm";
			this.lblProgramm.Size = new System.Drawing.Size(60, 13);
			this.lblProgramm.TabIndex = 24;
			this.lblProgramm.Text = "Programm: ";
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(108, 164);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 31;
			this.btnEdit.Text = "B&earbeiten";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkTetraActive);
			this.groupBox1.Controls.Add(this.checkPocActive);
			this.groupBox1.Controls.Add(this.checkFMSActive);
			this.groupBox1.Controls.Add(this.checkZveiActive);
			this.groupBox1.Location = new System.Drawing.Point(288, 73);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(195, 101);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Dienste";
			// 
			// checkTetraActive
			// 
			this.checkTetraActive.AutoSize = true;
			this.checkTetraActive.Checked = true;
			this.checkTetraActive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkTetraActive.Enabled = false;
			this.checkTetraActive.Location = new System.Drawing.Point(63, 78);
			this.checkTetraActive.Name = "checkTetraActive";
			this.checkTetraActive.Size = new System.Drawing.Size(51, 17);
			this.checkTetraActive.TabIndex = 6;
			this.checkTetraActive.Text = "Tetra";
			this.checkTetraActive.UseVisualStyleBackColor = true;
			// 
			// checkPocActive
			// 
			this.checkPocActive.AutoSize = true;
			this.checkPocActive.Checked = true;
			this.checkPocActive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkPocActive.Enabled = false;
			this.checkPocActive.Location = new System.Drawing.Point(63, 58);
			this.checkPocActive.Name = "checkPocActive";
			this.checkPocActive.Size = new System.Drawing.Size(70, 17);
			this.checkPocActive.TabIndex = 5;
			this.checkPocActive.Text = "POCSAG";
			this.checkPocActive.UseVisualStyleBackColor = true;
			// 
			// checkFMSActive
			// 
			this.checkFMSActive.AutoSize = true;
			this.checkFMSActive.Checked = true;
			this.checkFMSActive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkFMSActive.Enabled = false;
			this.checkFMSActive.Location = new System.Drawing.Point(63, 35);
			this.checkFMSActive.Name = "checkFMSActive";
			this.checkFMSActive.Size = new System.Drawing.Size(48, 17);
			this.checkFMSActive.TabIndex = 4;
			this.checkFMSActive.Text = "FMS";
			this.checkFMSActive.UseVisualStyleBackColor = true;
			// 
			// checkZveiActive
			// 
			this.checkZveiActive.AutoSize = true;
			this.checkZveiActive.Checked = true;
			this.checkZveiActive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkZveiActive.Enabled = false;
			this.checkZveiActive.Location = new System.Drawing.Point(63, 12);
			this.checkZveiActive.Name = "checkZveiActive";
			this.checkZveiActive.Size = new System.Drawing.Size(50, 17);
			this.checkZveiActive.TabIndex = 3;
			this.checkZveiActive.Text = "ZVEI";
			this.checkZveiActive.UseVisualStyleBackColor = true;
			// 
			// listView1
			// 
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProgramm,
            this.colHost,
            this.columnHeader1,
            this.columnHeader2});
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(19, 33);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(245, 125);
			this.listView1.TabIndex = 28;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// colProgramm
			// 
			this.colProgramm.Text = "Programm";
			this.colProgramm.Width = 80;
			// 
			// colHost
			// 
			this.colHost.Text = "Host";
			this.colHost.Width = 100;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Port";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Passwort";
			this.columnHeader2.Width = 0;
			// 
			// PageServer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Name = "PageServer";
			this.Size = new System.Drawing.Size(757, 506);
			this.groupBox2.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nrMaxErrorFmsRight)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nrMaxErrorFmsLeft)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
