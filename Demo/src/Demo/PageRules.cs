/*
 * Implements a settings page for editing alarm rules of four kinds (ZVEI, FMS, POCSAG, TETRA,
 * chosen by cbRegelTyp index 0–3) and the actions attached to each rule. OnInit wires the eight
 * per-position input groups into arrays, loads every stored rule from a db4o file into four
 * in-memory lists and fills lvBed. From then on edits change only those lists, and Store replaces
 * the file's rule objects with them on OnApply or after each saved action. Rules and actions are
 * found again through the GUID kept in the last, undisplayed subitem of each list row. Action
 * settings chosen in a dialog before an action exists wait in nextObjectSetting until AddAction
 * consumes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Control.FirefoxDialog;

using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Xml.Schema;
using Helper;
using Operator;
using System.Drawing;
using Db4objects.Db4o.Linq;

namespace Demo
{
	public class PageRules : PropertyPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button19;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbBed;
		private System.Windows.Forms.GroupBox gbZ5;
		private System.Windows.Forms.ComboBox cbZ5Fill;
		private System.Windows.Forms.ComboBox cbZ5;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txt5t;
		private System.Windows.Forms.TextBox txt5f;
		private System.Windows.Forms.GroupBox gbZ4;
		private System.Windows.Forms.ComboBox cbZ4Fill;
		private System.Windows.Forms.ComboBox cbZ4;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txt4t;
		private System.Windows.Forms.TextBox txt4f;
		private System.Windows.Forms.GroupBox gbZ3;
		private System.Windows.Forms.ComboBox cbZ3Fill;
		private System.Windows.Forms.ComboBox cbZ3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txt3t;
		private System.Windows.Forms.TextBox txt3f;
		private System.Windows.Forms.GroupBox gbZ2;
		private System.Windows.Forms.ComboBox cbZ2Fill;
		private System.Windows.Forms.ComboBox cbZ2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txt2t;
		private System.Windows.Forms.TextBox txt2f;
		private System.Windows.Forms.GroupBox gbZ1;
		private System.Windows.Forms.ComboBox cbZ1Fill;
		private System.Windows.Forms.ComboBox cbZ1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txt1t;
		private System.Windows.Forms.TextBox txt1f;
		private System.Windows.Forms.ComboBox cbRegelTyp;
		private System.Windows.Forms.ListView lvActions;
		private System.Windows.Forms.ColumnHeader colName2;
		private System.Windows.Forms.ColumnHeader col2;
		private System.Windows.Forms.ColumnHeader colMore;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton rbSelect;
		private System.Windows.Forms.RadioButton rbManuell;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button btnDir;
		private System.Windows.Forms.Button btnConfig;
		private System.Windows.Forms.CheckBox checkRausch;
		private System.Windows.Forms.ComboBox cbTime;
		private System.Windows.Forms.TextBox txtTime;
		private System.Windows.Forms.CheckBox checkZeit;
		private System.Windows.Forms.ComboBox cbActionWhat2;
		private System.Windows.Forms.Button btnDot;
		private System.Windows.Forms.TextBox txtCustomAction;
		private System.Windows.Forms.ComboBox cbActionWhat;
		private System.Windows.Forms.Button btnTestit;
		private System.Windows.Forms.CheckBox checkMore;
		private System.Windows.Forms.ListView lvBed;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox gbZ8;
		private System.Windows.Forms.ComboBox cbZ8Fill;
		private System.Windows.Forms.ComboBox cbZ8;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txt8t;
		private System.Windows.Forms.TextBox txt8f;
		private System.Windows.Forms.GroupBox gbZ7;
		private System.Windows.Forms.ComboBox cbZ7Fill;
		private System.Windows.Forms.ComboBox cbZ7;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txt7t;
		private System.Windows.Forms.TextBox txt7f;
		private System.Windows.Forms.GroupBox gbZ6;
		private System.Windows.Forms.ComboBox cbZ6Fill;
		private System.Windows.Forms.ComboBox cbZ6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txt6t;
		private System.Windows.Forms.TextBox txt6f;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button btnAddRule;
		private System.Windows.Forms.Button btnAddAction;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ComboBox cbDirection;
		private System.Windows.Forms.ComboBox cbStatus;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem entfernenToolStripMenuItem;
		private System.Windows.Forms.Label lblSub;
		private System.Windows.Forms.TextBox txtBed;
		private System.Windows.Forms.Label lblWhat;
		private System.Windows.Forms.ToolStripMenuItem ausführenToolStripMenuItem;
		private System.Windows.Forms.TextBox txtSubRic;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
		private System.Windows.Forms.ToolStripMenuItem tsbRename;
		private System.Windows.Forms.Label lblStatusText;
		private System.Windows.Forms.ImageList imglistAction;
		private System.Windows.Forms.ImageList imglistCondition;
		private System.Windows.Forms.Label lblDuration;
		private System.Windows.Forms.ComboBox cbDurationEinheit;
		private System.Windows.Forms.TextBox txtDuration;
		private System.Windows.Forms.Button btnParam;
		private System.Windows.Forms.Label lblSek;
		private System.Windows.Forms.NumericUpDown nrReload;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblMeldungstextContains;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.Button btnRenameRule;
		private System.Windows.Forms.Button btnActionWhat2;
		private System.Windows.Forms.Button btnFromData;
		private System.Windows.Forms.Button btnDublicateRule;
		private System.Windows.Forms.ToolStripMenuItem dublizierenToolStripMenuItem;
		private System.Windows.Forms.RichTextBox rtbMeldungstextContains;
		private System.Windows.Forms.Button btnExpressionEditor;
		private CheckedComboBox checkCbExceptions;
		private System.Windows.Forms.Label lblExceptions;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
		private System.Windows.Forms.ToolStripMenuItem delExceptFor;
		private System.Windows.Forms.ComboBox cbWhat;
		private System.Windows.Forms.Label lblDots;

		/// <summary>
		/// Sorter attached to lvBed in the constructor; lvBed_ColumnClick changes its column and
		/// direction and then re-sorts the list.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		/// <summary>
		/// Settings object picked in a configuration dialog while no action is selected. AddAction
		/// attaches it to the action it creates or updates and then clears it. Changing the action
		/// detail combo also clears it, so settings made for one action kind never reach another.
		/// </summary>
		private object nextObjectSetting;

		/// <summary>
		/// Working copies of all rules, one list per kind, filled once by LoadRules. Edits, deletes
		/// and copies change only these lists; nothing reaches the database file until Store
		/// rewrites it from them.
		/// </summary>
		private List<ZveiRule> _zveirules = new List<ZveiRule>();
		private List<FmsRule> _fmsrules = new List<FmsRule>();
		private List<PocRule> _pocrules = new List<PocRule>();
		private List<TetraRule> _tetrarules = new List<TetraRule>();
		/// <summary>
		/// _combos holds the value combo of each of the eight positions and _combosChoose its mode
		/// combo (index 0 digit, 1 wildcard, 2 range). Both are filled late in OnInit, so code that
		/// can run earlier checks _combosChoose[0] for null.
		/// </summary>
		private ComboBox[] _combos = new ComboBox[8];
		private ComboBox[] _combosChoose = new ComboBox[8];
		/// <summary>
		/// Range bounds per position: [i,0] is the lower and [i,1] the upper bound text box of
		/// position i+1.
		/// </summary>
		private TextBox[,] _textfields = new TextBox[8, 2];

		/// <summary>
		/// Builds the designer controls and installs the column sorter, which lvBed then uses
		/// whenever Sort is called.
		/// </summary>
		public PageRules()
		{
			InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            this.lvBed.ListViewItemSorter = lvwColumnSorter;
		}
		
		/// <summary>
		/// Prepares the page once: selects the ZVEI kind, fills the position mode combos, builds
		/// the control arrays, then loads rules and status texts. The order matters, because
		/// setting SelectedIndex or Checked raises the matching handler immediately.
		/// </summary>
		public override void OnInit()
		{
			// Raises cbRegelTyp_SelectedIndexChanged, which already lays out controls and calls
			// ReloadRuleList; the rule lists are still empty here and the position arrays unset,
			// which the null checks in SetComboRule and BuildExpressionFromCombos allow for.
			cbRegelTyp.SelectedIndex = 0;
			
			ShowGrpGroups();
			ShowControls();

			// Switching to true and back guarantees that checkZeit_CheckedChanged runs whatever
			// the designer state was, leaving the delay inputs disabled and cbTime on its first
			// unit.
			checkZeit.Checked = true;
			checkZeit.Checked = false;
			

			// The same toggle for checkMore makes checkMoreEvent lay out the simple view once,
			// while the position arrays are still empty.
			checkMore.Checked = true;
			checkMore.Checked = false;

			// The item order defines the mode indexes used throughout: 0 single digit, 1 wildcard,
			// 2 range. GetTypFromField, SetComboRule and BuildExpressionFromCombos all rely on it.
			cbZ1.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			cbZ2.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			cbZ3.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			cbZ4.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			cbZ5.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			cbZ6.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			cbZ7.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			cbZ8.Items.AddRange(new object[] { "Zahl", "Wildcard", "Bereich" });
			
			// Range is the default mode; each assignment runs SetComboRule for that position,
			// which puts 0 and the kind's highest digit into its two bound boxes.
			cbZ1.SelectedIndex = 2;
			cbZ2.SelectedIndex = 2;
			cbZ3.SelectedIndex = 2;
			cbZ4.SelectedIndex = 2;
			cbZ5.SelectedIndex = 2;
			cbZ6.SelectedIndex = 2;
			cbZ7.SelectedIndex = 2;
			cbZ8.SelectedIndex = 2;
			
			
			// Index i of each array is position i+1, the order in which BuildExpressionFromCombos
			// and FillRule walk the positions.
			_combos[0] = cbZ1Fill;
			_combos[1] = cbZ2Fill;
			_combos[2] = cbZ3Fill;
			_combos[3] = cbZ4Fill;
			_combos[4] = cbZ5Fill;
			_combos[5] = cbZ6Fill;
			_combos[6] = cbZ7Fill;
			_combos[7] = cbZ8Fill;
			
			_combosChoose[0] = cbZ1;
			_combosChoose[1] = cbZ2;
			_combosChoose[2] = cbZ3;
			_combosChoose[3] = cbZ4;
			_combosChoose[4] = cbZ5;
			_combosChoose[5] = cbZ6;
			_combosChoose[6] = cbZ7;
			_combosChoose[7] = cbZ8;
			
			
			_textfields[0,0] = txt1f;
			_textfields[0,1] = txt1t;
			_textfields[1,0] = txt2f;
			_textfields[1,1] = txt2t;
			_textfields[2,0] = txt3f;
			_textfields[2,1] = txt3t;
			_textfields[3,0] = txt4f;
			_textfields[3,1] = txt4t;
			_textfields[4,0] = txt5f;
			_textfields[4,1] = txt5t;
			_textfields[5,0] = txt6f;
			_textfields[5,1] = txt6t;
			_textfields[6,0] = txt7f;
			_textfields[6,1] = txt7t;
			_textfields[7,0] = txt8f;
			_textfields[7,1] = txt8t;
			

			// rbSelect is hidden and disabled in the designer, so manual entry is the mode in
			// effect; the final checkMore value opens the page in the extended per-position view.
			rbManuell.Checked = true;
			checkMore.Checked = true;
			
			cbActionWhat.SelectedIndex = 0;
			cbActionWhat2.SelectedIndex = 0;
			
			cbDirection.SelectedIndex = 0;

			// LoadProFeatures must run before any rule is listed, because ShowActionsForRule
			// leaves out actions whose type index is not in cbActionWhat. LoadRules appends to the
			// lists, so it relies on them being empty, as they are on this single call.
			LoadProFeatures();
			LoadRules();
			ReloadRuleList(true);
			LoadStatusTexts();

			// These visibility settings override whatever the layout handlers above chose for the
			// first display.
			btnParam.Visible = false;
			lblMeldungstextContains.Visible = false;
			rtbMeldungstextContains.Visible = false;
			btnExpressionEditor.Visible = false;
			checkCbExceptions.Visible = true;
			lblExceptions.Visible = true;
			lblStatusText.Visible = false;
		}

		/// <summary>
		/// Adds the fourth action type (recording, index 3) only in the Pro version; every branch
		/// on type index 3 elsewhere depends on this item existing.
		/// </summary>
		private void LoadProFeatures()
		{
			if(Globals.IsProVersion())
			{
				this.cbActionWhat.Items.Add("Aufnehmen");
			}
		}

		public override void OnSetActive()
		{
		}
		
		/// <summary>
		/// Writes the in-memory rule lists to the database when the page's changes are applied.
		/// </summary>
		public override void OnApply()
		{
			Store();
		}
		
		/// <summary>
		/// Releases the designer components together with the control.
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

		/// <summary>
		/// Replaces all stored rules with the current in-memory lists: within one db4o session it
		/// deletes every stored object of the four rule types, stores each rule of the lists and
		/// commits. A rule removed from a list therefore disappears from the file only on the next
		/// call here.
		/// </summary>
		void Store()
		{
			string dbPath = Path.Combine(Globals.GetUserDataPath(),Properties.Settings.Default.DBPath);
			using(var container = Db4objects.Db4o.Db4oFactory.OpenFile(dbPath))
			{
				IEnumerable<FmsRule> rules = from f in container.Cast<FmsRule> ()
						select f;

				foreach (FmsRule rule in rules)
					container.Delete(rule);

				IEnumerable<ZveiRule> rules2 = from f in container.Cast<ZveiRule> ()
				                               select f;

				foreach (ZveiRule rule in rules2)
					container.Delete(rule);

				IEnumerable<PocRule> rules3 = from f in container.Cast<PocRule> ()
				                              select f;

				foreach (PocRule rule in rules3)
					container.Delete(rule);

				IEnumerable<TetraRule> rules4 = from f in container.Cast<TetraRule> ()
				                              select f;

				foreach (TetraRule rule in rules4)
					container.Delete(rule);

				foreach(FmsRule r in _fmsrules)
					container.Store(r);

				foreach(ZveiRule r in _zveirules)
					container.Store(r);

				foreach(PocRule r in _pocrules)
					container.Store(r);

				foreach(TetraRule r in _tetrarules)
					container.Store(r);

				// Nothing is made durable before Commit; leaving the using block closes the file.
				container.Commit();
			}
		}
		
		//load rules
		private void LoadRules()
		{
			// Opens the same db4o file as Store and appends every stored rule of each kind to its
			// list.
			string dbPath = Path.Combine(Globals.GetUserDataPath(),Properties.Settings.Default.DBPath);
			using(var container = Db4objects.Db4o.Db4oFactory.OpenFile(dbPath))
			{
				// query all objects
				var rules = container.Query<FmsRule>();

				// check results
				foreach (FmsRule f1 in rules)
				{
					// Activating to depth 10 fills in the objects the rule refers to, such as its
					// actions and their settings, down to ten levels, so they can be read after
					// the container is closed.
					container.Activate(f1,10);
					this._fmsrules.Add(f1);
				}

				// query all objects
				var wohoo = container.QueryByExample(typeof(ZveiRule));
				var rules2 = container.Query<ZveiRule>();

				// check results
				foreach (ZveiRule f2 in rules2)
				{
					container.Activate(f2,10);
					this._zveirules.Add(f2);
				}

				// query all objects
				var rules3 = container.QueryByExample(typeof(PocRule));

				// check results
				foreach (PocRule f3 in rules3)
				{
					container.Activate(f3,10);
					this._pocrules.Add(f3);
				}

				// query all objects
				var rules4 = container.QueryByExample(typeof(TetraRule));

				// check results
				foreach (TetraRule f4 in rules4)
				{
					container.Activate(f4,10);
					this._tetrarules.Add(f4);
				}
			}
		}

		/// <summary>
		/// Reads each XML file of the Status folder below the user data path into the shared Status
		/// dictionary, which GetStatusText later queries for FMS status descriptions. Without that
		/// folder nothing is added.
		/// </summary>
		private void LoadStatusTexts()
		{
			string dir = Path.Combine(Globals.GetUserDataPath(), "Status\\");

			if(System.IO.Directory.Exists(dir))
			{
				string[] files = Directory.GetFiles(dir,"*.xml");
				Status s = Status.GetInstance();

				foreach(string file in files)
				{
					// The first two characters of the file name become the prefix for
					// Utils.XmlToDict; for example a file named DE_texts.xml gives "DE".
					string prefix = file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar)+1,2);
					// A file that fails to load is skipped silently, so the remaining files are
					// still read.
					try
					{
						s.AddToDict(Utils.XmlToDict(file, prefix));
					}
					catch{}
				}
			}
		}
		
		/// <summary>
		/// A new action type rebuilds the detail list and clears the free-text argument, since an
		/// argument typed for one type does not fit another.
		/// </summary>
		private void cbActionWhat_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateCombos();
			txtCustomAction.Text = "";
		}

		/// <summary>
		/// Rebuilds the detail list for the action type currently selected.
		/// </summary>
		private void UpdateCombos()
		{
			UpdateCombos(-1);
		}
		/// <summary>
		/// Fills cbActionWhat2 with the detail entries of action type i, or of the current type
		/// when i is -1, then updates control visibility. An i beyond the types present, such as 3
		/// without the Pro item, returns without change. For type 2 the entries must stay in
		/// ConfigType order, because the detail index is compared with that enum everywhere else.
		/// </summary>
		private void UpdateCombos(int i)
		{
			if (i >= cbActionWhat.Items.Count)
				return;

			bool pro = Operator.Globals.IsProVersion();

			// When i differs from the current selection, this assignment raises
			// cbActionWhat_SelectedIndexChanged, which rebuilds the list once more and clears
			// txtCustomAction before this call goes on.
			cbActionWhat.SelectedIndex = (i != -1) ? i : cbActionWhat.SelectedIndex;
			cbActionWhat2.Items.Clear();
			switch(cbActionWhat.SelectedIndex)
			{
				case 0:
					cbActionWhat2.Items.Add("Gong");
					cbActionWhat2.Items.Add("Beep");
					cbActionWhat2.Items.Add("Eigene");
					break;
				case 1:
					cbActionWhat2.Items.Add("im Vordergrund");
					cbActionWhat2.Items.Add("im Hintergrund");
					break;
				case 2:
					cbActionWhat2.Items.Add("SMS schicken");
					cbActionWhat2.Items.Add("Mail schicken");
					cbActionWhat2.Items.Add("ICQ Status setzen");
					cbActionWhat2.Items.Add("Bildschirmschoner starten");
					cbActionWhat2.Items.Add("Bildschirmschoner beenden");
					cbActionWhat2.Items.Add("Bildschirm sperren");
					cbActionWhat2.Items.Add("Fenster in Vordergrund");
					cbActionWhat2.Items.Add("Skypeanruf");
					cbActionWhat2.Items.Add("Alarmfenster");
					cbActionWhat2.Items.Add("Prozess beenden");
					cbActionWhat2.Items.Add("Computer herunterfahren");
					cbActionWhat2.Items.Add("Computer neustarten");	
					cbActionWhat2.Items.Add("WakeOnLan");	
					cbActionWhat2.Items.Add("Twitter Status setzen");
					cbActionWhat2.Items.Add("iPhone Push (Prowl)");
					cbActionWhat2.Items.Add("Android Push (NMA)");
					cbActionWhat2.Items.Add("Radio Operator Push");
					// Entries 17 to 25 exist only in the Pro version, so without it a stored
					// action with one of those detail indexes is not listed.
					if (pro)
					{
						cbActionWhat2.Items.Add("in Datei speichern");
						cbActionWhat2.Items.Add("Alarmtool");
						cbActionWhat2.Items.Add("Lautsprecher an/aus");
						cbActionWhat2.Items.Add("Cityruf Pager");
						cbActionWhat2.Items.Add("Drucken");
						cbActionWhat2.Items.Add("XMPP Nachricht");
						cbActionWhat2.Items.Add("WindowsPhone Toasty");
						cbActionWhat2.Items.Add("Hue Licht schalten");
						cbActionWhat2.Items.Add("Cleware schalten");
					}
					break;
				case 3:
					cbActionWhat2.Items.Add("mp3");
					break;
			}
			// Selecting the first entry raises cbActionWhat2_SelectedIndexChanged, which drops
			// pending settings and clears the argument box.
			cbActionWhat2.SelectedIndex = 0;

			ShowControls();
		}

		/// <summary>
		/// Shows or enables the argument box, file button, duration inputs, settings button and
		/// parameter button for the chosen type and detail. Example: type 2 with detail 9
		/// (KillProcess) shows the text box and the ... button but hides the settings button.
		/// </summary>
		private void ShowControls()
		{
			// The four flags mirror action type indexes 0 to 3: type 0 detail 2 is the user's own
			// sound file, type 1 runs a program, type 2 holds the plugin actions of ConfigType and
			// type 3 records.
			bool exe = cbActionWhat.SelectedIndex == 0;
			bool ausführen = cbActionWhat.SelectedIndex == 1;
			bool action = cbActionWhat.SelectedIndex == 2;
			bool record = cbActionWhat.SelectedIndex == 3;

			txtCustomAction.Visible = (exe && cbActionWhat2.SelectedIndex == 2) || ausführen || (action && cbActionWhat2.SelectedIndex == (int)ConfigType.KillProcess) || (action && cbActionWhat2.SelectedIndex == (int)ConfigType.Skype) || (action && cbActionWhat2.SelectedIndex == (int)ConfigType.WakeOnLan);
			btnDot.Visible = ((exe && cbActionWhat2.SelectedIndex == 2) || ausführen || (action && cbActionWhat2.SelectedIndex == (int)ConfigType.KillProcess));
			lblDuration.Visible = record;
			txtDuration.Visible = record;
			cbDurationEinheit.Visible = record;
			btnDir.Visible = false;
			// The settings button appears only for plugin and recording types, and not for the
			// three plugin actions whose whole argument is typed into txtCustomAction.
			btnConfig.Visible = ((action || record) && cbActionWhat2.SelectedIndex != (int)ConfigType.Skype && cbActionWhat2.SelectedIndex != (int)ConfigType.KillProcess && cbActionWhat2.SelectedIndex != (int)ConfigType.WakeOnLan);
			
			//Skype muss keine Einstellungen
			btnConfig.Enabled = !(
									(action && cbActionWhat2.SelectedIndex == (int)ConfigType.ICQ) || 
									(action && cbActionWhat2.SelectedIndex == (int)ConfigType.ShutdownPc) ||
			                      	(action && cbActionWhat2.SelectedIndex == (int)ConfigType.RebootPc) ||
			                      	(action && cbActionWhat2.SelectedIndex == (int)ConfigType.WindowToFront) ||
									(action && cbActionWhat2.SelectedIndex == (int)ConfigType.Screensaver_on) ||
									(action && cbActionWhat2.SelectedIndex == (int)ConfigType.Screensaver_off) ||
									(action && cbActionWhat2.SelectedIndex == (int)ConfigType.LockScreen) ||
			                     	(action && cbActionWhat2.SelectedIndex == (int)ConfigType.Skype) ||
			     					(action && cbActionWhat2.SelectedIndex == (int)ConfigType.Alarmwindow)
								 );

			// An action with the ICQ detail cannot be saved from this page.
			btnAddAction.Enabled = !(action && cbActionWhat2.SelectedIndex == (int)ConfigType.ICQ);

			// Parameter placeholders are offered only for program actions in the Pro version;
			// AddAction applies the same rule when saving.
			btnParam.Visible = (Operator.Globals.IsProVersion()) && (ausführen);
		}
		
		/// <summary>
		/// Enables the delay inputs with the check box and resets the unit to its first entry (ms);
		/// EditAction sets the stored unit afterwards when it loads an action with a delay.
		/// </summary>
		private void checkZeit_CheckedChanged(object sender, EventArgs e)
		{
			cbTime.Enabled = checkZeit.Checked;
			txtTime.Enabled = checkZeit.Checked;
			cbTime.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Reacts to a new detail entry by dropping pending settings, refreshing the controls and
		/// prefilling defaults for that entry.
		/// </summary>
		private void cbActionWhat2_SelectedIndexChanged(object sender, EventArgs e)
		{
			nextObjectSetting = null;

			ShowControls();

			txtCustomAction.Text = "";
			bool action = cbActionWhat.SelectedIndex == 2;
			bool record = cbActionWhat.SelectedIndex == 3;

			if(action)
            {
				if(cbActionWhat2.SelectedIndex == (int)ConfigType.Skype)
                {
					// Prefills the argument box with a fixed number.
					txtCustomAction.Text = "+18005551234";
				}
			}
			else if(record)
			{
				// A recording defaults to 60 in the first unit, seconds, unless a duration is
				// already entered.
				if(txtDuration.Text == "")
				{
					txtDuration.Text = "60";
				}
				if(cbDurationEinheit.SelectedIndex < 0)
					cbDurationEinheit.SelectedIndex = 0;
			}
		}
		
		#region Methoden
		
		/// <summary>
		/// Updates the selected rule from the inputs, or creates a new rule of the current type
		/// when nothing is selected. SetRuleProperties sets the reload time on the rule in both
		/// cases.
		/// </summary>
		private void Save()
		{
			// Zveieregeln
			if(cbRegelTyp.SelectedIndex == 0)
			{
				// lvBed lists only rules of the selected kind, so the cast of the selected rule
				// matches and the existing rule is updated in place.
				if(lvBed.SelectedItems.Count > 0) 
				{
					SaveZveiRule(GetCurRule() as ZveiRule);		
				}
				else
				{
					SaveZveiRule();			
				}
			}
			
			// FMSregeln
			if(cbRegelTyp.SelectedIndex == 1)
			{
				if(lvBed.SelectedItems.Count > 0) 
				{
					SaveFmsRule(GetCurRule() as FmsRule);		
				}
				else
				{
					SaveFmsRule();			
				}
			}

			// POCSAGregeln
			if(cbRegelTyp.SelectedIndex == 2)
			{
				if(lvBed.SelectedItems.Count > 0)
				{
					SavePocRule(GetCurRule() as PocRule);
				}
				else
				{
					SavePocRule();
				}
			}

			// TETRAregeln
			if(cbRegelTyp.SelectedIndex == 3)
			{
				if(lvBed.SelectedItems.Count > 0)
				{
					SaveTetraRule(GetCurRule() as TetraRule);
				}
				else
				{
					SaveTetraRule();
				}
			}
		}
		
		private void SaveZveiRule()
		{
			SaveZveiRule(null);
		}
		
		/// <summary>
		/// With null it asks for a name, returning on cancel, and creates a rule with a fresh GUID;
		/// otherwise it updates the given rule. Properties come from the inputs either way, and
		/// only a new rule is appended to the list and shown, since an updated one is already
		/// there.
		/// </summary>
		private void SaveZveiRule(ZveiRule SaveRule)
		{
			bool neu = false;
			ZveiRule r = null;
			if(SaveRule == null)
			{
				string name = "";
				if(GetNameDialog(ref name,"Regel anlegen") == false)
				{
					return;
				}
					
				r = new ZveiRule(name,Guid.NewGuid());
				neu = true;
			}
			else
			{
				r = SaveRule;
			}
			
			SetRuleProperties(r);

			if(neu == true)
			{
				_zveirules.Add(r);
				ParseZveiRule(r);
			}
		}
		
		private void SaveFmsRule()
		{
			SaveFmsRule(null);
		}
		private void SaveFmsRule(FmsRule SaveRule)
		{
			bool neu = false;
			FmsRule r = null;
			if(SaveRule == null)
			{
				string name = "";
				if(GetNameDialog(ref name,"Regel anlegen") == false)
				{
					return;
				}
					
				r = new FmsRule(name,Guid.NewGuid());
				neu = true;
			}
			else
			{
				r = SaveRule;
			}
			
			r.Dir = cbDirection.SelectedIndex;
			
			// Status index 0 is the "?" entry and is stored as -1, meaning any status. For
			// direction 1 the index is stored unchanged; for direction 0 the list is "?" then 0 to
			// 9, so it is shifted down by one. Example: direction 0 with "3" (index 4) stores 3;
			// direction 1 with "E" (index 2) stores 2, which IndexToText maps back to "E".
			if(cbStatus.SelectedIndex == 0)
			{
				r.Status = -1;
			}
			else
			{
				r.Status = (cbDirection.SelectedIndex == 1) ? cbStatus.SelectedIndex : cbStatus.SelectedIndex-1;
			}
			
			SetRuleProperties(r);
			
			if(neu == true)
			{
				_fmsrules.Add(r);
				ParseFmsRule(r);
			}
		}

		private void SavePocRule()
		{
			SavePocRule(null);
		}
		/// <summary>
		/// Same flow as SaveZveiRule, for a POCSAG rule.
		/// </summary>
		private void SavePocRule(PocRule SaveRule)
		{
			bool neu = false;
			PocRule r = null;
			if(SaveRule == null)
			{
				string name = "";
				if(GetNameDialog(ref name,"Regel anlegen") == false)
				{
					return;
				}

				r = new PocRule(name,Guid.NewGuid());
				neu = true;
			}
			else
			{
				r = SaveRule;
			}
			
			SetRuleProperties(r);
			
			if(neu == true)
			{
				_pocrules.Add(r);
				ParsePocRule(r);
			}
		}

		private void SaveTetraRule()
		{
			SaveTetraRule(null);
		}
		/// <summary>
		/// Same flow as SaveZveiRule, for a TETRA rule.
		/// </summary>
		private void SaveTetraRule(TetraRule SaveRule)
		{
			bool neu = false;
			TetraRule r = null;
			if(SaveRule == null)
			{
				string name = "";
				if(GetNameDialog(ref name,"Regel anlegen") == false)
				{
					return;
				}

				r = new TetraRule(name,Guid.NewGuid());
				neu = true;
			}
			else
			{
				r = SaveRule;
			}
			
			SetRuleProperties(r);
			
			if(neu == true)
			{
				_tetrarules.Add(r);
				ParseTetraRule(r);
			}
		}

		/// <summary>
		/// Joins the position inputs into one expression string: digit and wildcard modes append
		/// the value combo's text, range mode appends "[from-to]" with both bounds passed through
		/// Validate. Only the first GetAnzFields positions count. Example for ZVEI: 1, 2, range
		/// 3–5, ?, 7 gives "12[3-5]?7".
		/// </summary>
		private string BuildExpressionFromCombos()
		{
			// Layout handlers call this during OnInit before the arrays are filled; an empty
			// expression is returned then.
			if(_combosChoose[0] == null)
                return "";

			StringBuilder sb = new StringBuilder("");
			for(int i = 0; i < GetAnzFields(); i++)
			{
				if(_combosChoose[i].SelectedIndex == 0)
				{
					sb.Append(_combos[i].Text);
				}
				else if(_combosChoose[i].SelectedIndex == 1)
				{
					sb.Append(_combos[i].Text);
				}
				else if(_combosChoose[i].SelectedIndex == 2)
				{
					//eingabe ist: 1,2
					sb.Append(string.Format("[{0}-{1}]",Validate(_textfields[i,0].Text),Validate(_textfields[i,1].Text)));
				}
			}
			return sb.ToString();
				
		}

		/// <summary>
		/// Setzt die Eigenschaften einer Regel.
		/// </summary>
		/// <param name="rule">Regel</param>
		private void SetRuleProperties(Rule rule)
		{
			// Copies the inputs into the rule: how the expression was entered, the expression,
			// reload seconds, exceptions for ZVEI and POCSAG, and for the other kinds the message
			// text in the Pro version. A null rule, as GetCurRule gives with nothing selected, is
			// ignored.
			if(null == rule)
				return;

			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);

			// Stays empty unless manual entry is active, so a rule saved in the other mode gets an
			// empty expression.
			string Expression =  "";
			
			if(rbManuell.Checked == true)
			{
				rule.EnteredManual = true;

				//erweiterte Ansicht
				if(this.checkMore.Checked == true)
				{
					rule.EnteredMore = true;

					Expression = BuildExpressionFromCombos();
				}
				//Bedingung aus Datenbestand || manuelle simple Eingabe
				else
				{
					rule.EnteredMore = false;

					if(fms || zvei || tetra)
					{
						Expression = txtBed.Text;
					}
					else if(poc)
					{
						// POCSAG joins the seven-digit RIC or a name with the upper-cased
						// sub-address. Example: RIC 1234567 with sub "a" gives "1234567A"; in name
						// mode (cbWhat index above 0) "Pump" with "a" gives "Pump-A", and the dash
						// lets FillRule split it again.
						string sub = txtSubRic.Text.ToUpper();
						string op = String.Empty;
						if(cbWhat.SelectedIndex > 0)
							op = "-";
						Expression = txtBed.Text + op + sub;
					}

					// Remembers whether the text was an identifier or a name by the item's text,
					// which FillRule later looks up with FindString.
					rule.ExpressionBase = cbWhat.GetItemText(cbWhat.SelectedItem);
				}
			}
			else
			{
				rule.EnteredManual = false;
			}
			
			rule.Expression = Expression;
			// nrReload is limited to 0–999 in the designer, so the cast stays in range.
			rule.ReloadSeconds = (int) nrReload.Value;

			if (zvei || poc)
			{
				//ausnahmen setzen
				rule.ExceptFor = new List<string>();
				// The exception list is rebuilt from the check combo's text each time. Several
				// entries are split at commas and trimmed, so "12345, 12346" gives two entries; a
				// single entry is kept exactly as typed.
				if (checkCbExceptions.Text != string.Empty)
				{
					if (checkCbExceptions.Text.Contains(","))
					{
						rule.ExceptFor.AddRange(checkCbExceptions.Text.Split(',').Select(p => p.Trim()).ToList());
					}
					else
					{
						rule.ExceptFor.Add(checkCbExceptions.Text);
					}
				}
			}

			if(fms || poc || tetra)
			{
				if(fms)
				{
					FmsRule fmsRule = rule as FmsRule;
					// Outside the Pro version the rule's message filter is left as it was.
					if(Globals.IsProVersion())
						fmsRule.Message = rtbMeldungstextContains.Text;
				}
				else if(poc)
				{
					PocRule pocRule = rule as PocRule;
					if (Globals.IsProVersion())
						pocRule.Message = rtbMeldungstextContains.Text;
				}
				else if (tetra)
				{
				    TetraRule tetraRule = rule as TetraRule;
				    if (Globals.IsProVersion())
				        tetraRule.Message = rtbMeldungstextContains.Text;
				}
			}
		}
		
		/// <summary>
		/// Clamps one range bound to the digits the rule kind allows and returns it as a single
		/// hexadecimal digit. ZVEI, POCSAG and TETRA read decimal and clamp to 0–9, FMS reads
		/// hexadecimal and clamps to 0–F; empty text yields "0". Example: "12" for ZVEI gives "9",
		/// "a" for FMS gives "A".
		/// </summary>
		private string Validate(string p)
		{
			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);
			int i = 0;
			
			p = p.Trim();
			
			if(p != string.Empty)
			{
				if(zvei || poc || tetra)
				{
					i = Convert.ToInt32(p);
					if(i < 0) i = 0;
					if(i > 9) i = 9;
				}
				else if(fms)
				{
					i = Convert.ToInt32(p,16);
					if(i < 0) i = 0;
					if(i > 15) i = 15;
				}
				
			}
			
			return i.ToString("X");
		}

		/// <summary>
		/// Gibt die anzahl der Felder nach Regelart zurück.
		/// </summary>
		/// <returns></returns>
		private int GetAnzFields()
		{
			// ZVEI uses five positions and the other kinds eight; this count bounds
			// BuildExpressionFromCombos and FillRule.
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);
			
			int Anz = 5;
			if(fms || poc || tetra)
			{
				Anz = 8;
			}
			
			return Anz;
		}
		
		/// <summary>
		/// Fenster, um einen Namen der Regel einzugeben.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="title"></param>
		/// <returns>False bei Cancel</returns>
		private bool GetNameDialog(ref string name, string title)
		{
			// Repeats the input box until a non-empty name is entered, while cancelling returns
			// false at once. The box is placed relative to the page's own location and size, and
			// the entered text comes back through name.
			InputBoxSample.InputBoxResult InputName;
			do 
			{
				InputName = InputBoxSample.InputBox.Show(title,
				                                         "Name:", name,
				                                         null, Location.X+Width/2-30, Location.Y+Height/2-10,
				                                         InputBoxSample.RegexPattern.None);
				name = InputName.Text;
				if(InputName.OK == false) return false;
			} while(name == string.Empty);

			return true;
		}

		private void ParseZveiRule(ZveiRule rule)
		{
			ParseZveiRule(rule, false, -1);
		}

		/// <summary>
		/// Verarbeitet eine Regel zur Anzeige.
		/// </summary>
		/// <param name="rule">Regel</param>
		private void ParseZveiRule(ZveiRule rule, bool init, int position)
		{
			//Aktion für Liste erstellen
			ListViewItem lvi = new ListViewItem(rule.DisplayName);
			// Builds the lvBed row: name, expression, a direction text and, last, the GUID. lvBed
			// has only three column headers, so the GUID subitem is not displayed, but GetCurRule
			// reads it to find the rule.
			lvi.ImageIndex = 0;
			lvi.SubItems.Add(rule.Expression);
			lvi.SubItems.Add("von Leitstelle");
			lvi.SubItems.Add(rule.Identifier.ToString());
			
			// A non-negative position inserts the row there, which Rename uses to keep a renamed
			// rule in its place.
			if(position < 0)
			{
				lvBed.Items.Add(lvi);
			}
			else
			{
				lvBed.Items.Insert(position, lvi);
			}
			
			// During a full reload (init true) actions are not shown; otherwise lvActions switches
			// to this rule's actions.
			if(init == false) ShowActionsForRule(rule);
		}

		private void ParsePocRule(PocRule rule)
		{
			ParsePocRule(rule, false, -1);
		}

		/// <summary>
		/// Verarbeitet eine Regel zur Anzeige.
		/// </summary>
		/// <param name="rule">Regel</param>
		private void ParsePocRule(PocRule rule, bool init, int position)
		{
			//Aktion für Liste erstellen
			ListViewItem lvi = new ListViewItem(rule.DisplayName);
			lvi.ImageIndex = 0;
			lvi.SubItems.Add(rule.Expression);
			lvi.SubItems.Add("von Leitstelle");
			lvi.SubItems.Add(rule.Identifier.ToString());

			if (position < 0)
			{
				lvBed.Items.Add(lvi);
			}
			else
			{
				lvBed.Items.Insert(position, lvi);
			}

			if (init == false) ShowActionsForRule(rule);
		}

		private void ParseTetraRule(TetraRule rule)
		{
			ParseTetraRule(rule, false, -1);
		}

		/// <summary>
		/// Verarbeitet eine Regel zur Anzeige.
		/// </summary>
		/// <param name="rule">Regel</param>
		private void ParseTetraRule(TetraRule rule, bool init, int position)
		{
			//Aktion für Liste erstellen
			ListViewItem lvi = new ListViewItem(rule.DisplayName);
			lvi.ImageIndex = 0;
			lvi.SubItems.Add(rule.Expression);
			// TETRA rows carry a different direction text; otherwise the row matches the other
			// kinds.
			lvi.SubItems.Add("sendet");
			lvi.SubItems.Add(rule.Identifier.ToString());

			if (position < 0)
			{
				lvBed.Items.Add(lvi);
			}
			else
			{
				lvBed.Items.Insert(position, lvi);
			}

			if (init == false) ShowActionsForRule(rule);
		}
		
		private void ParseFmsRule(FmsRule rule)
		{
			ParseFmsRule(rule, false, -1);
		}

		/// <summary>
		/// Verarbeitet eine Regel zur Anzeige.
		/// </summary>
		/// <param name="rule">Regel</param>
		private void ParseFmsRule(FmsRule rule, bool init, int position)
		{
			//Aktion für Liste erstellen
			ListViewItem lvi = new ListViewItem(rule.DisplayName);
			lvi.ImageIndex = 0;
			lvi.SubItems.Add(rule.Expression);
			
			// Builds the condition column from stored status and direction. Example: direction 0,
			// status 3, expression starting with "4" reads "bei Status 3 (text) von Fahrzeug", the
			// text coming from the Status dictionary for vehicle digit 4; status -1 reads "bei
			// Status ? (alle) ...".
			string s = String.Empty;
			int statusNr = 0;
			if (rule.Status == -1) s = "?";
			else
			{	if (rule.Dir == 1)
				{
					statusNr = rule.Status;
					// Direction 1 numbers are turned into their display form by
					// GlobalData.NumberToDisplay.
					s = GlobalData.NumberToDisplay(statusNr);
				}
				else
				{
					statusNr = rule.Status;
					s = statusNr.ToString();
				}
			}

			int fz = -1;
			// A leading digit of the expression is passed as the first argument of GetStatusText;
			// an expression starting with a wildcard or a range passes -1.
			if (Char.IsNumber(rule.Expression[0]))
				fz = Convert.ToInt32(rule.Expression[0].ToString());

			string status = String.Empty;
			if(rule.Status != -1)
			{
				status = Status.GetInstance().GetStatusText(fz, rule.Dir, statusNr);
				// Parentheses are added only when a text was found, so an unknown status leaves
				// that part empty.
				if(status.Length > 0 )
					status = "(" + status + ")";
			}
			else
			{
				status = "(alle)";
			}

			string dir = (rule.Dir == 0)? "Fahrzeug" : "Leitstelle";
			
			string rest = string.Format("bei Status {0} {1} von {2}", s, status, dir);
			
			
			lvi.SubItems.Add(rest);
			lvi.SubItems.Add(rule.Identifier.ToString());
			
			if(position < 0)
			{
				lvBed.Items.Add(lvi);
			}
			else
			{
				lvBed.Items.Insert(position, lvi);
			}
			
			if(init == false) ShowActionsForRule(rule);
		}
		
		/// <summary>
		/// Refills lvActions with one row per action of the rule. For each action it first loads
		/// the detail list of that action's type so ActionTypeDetail indexes the right names; as a
		/// result the action combos end on the type of the last listed action.
		/// </summary>
		private void ShowActionsForRule(Rule rule)
		{
			//Liste leeren
			lvActions.Items.Clear();

			if(rule.Actions != null)
			{
				foreach(RuleAction r in rule.Actions)
				{
					UpdateCombos(r.ActionType);

					// Actions whose type or detail index lies outside the current lists, such as
					// Pro-only entries without the Pro version, are left out of the view but stay
					// on the rule.
					if(r.ActionType < cbActionWhat.Items.Count && r.ActionTypeDetail < cbActionWhat2.Items.Count)
					{
						//Aktionen der Regel in Liste eintragen
						ListViewItem lvi = new ListViewItem((string)cbActionWhat.Items[r.ActionType]);
						lvi.ImageIndex = 0;
						lvi.SubItems.Add((string)cbActionWhat2.Items[r.ActionTypeDetail]);
						string s = "";
						if(r.ActionLine != string.Empty)
						{
							s = r.ActionLine;
						}
						lvi.SubItems.Add(s);
						// The action's GUID goes into the undisplayed last subitem, where
						// GetCurAction looks for it.
						lvi.SubItems.Add(r.Identifier.ToString());
						
						lvActions.Items.Add(lvi);
					}
				}
			}
		}
		
		private void checkMore_CheckedChanged(object sender, EventArgs e)
		{
			checkMoreEvent();
		}
		
		/// <summary>
		/// Lays out the condition area for the simple view (one text box) or the extended view (one
		/// group per position) and for the current rule kind, moving dependent controls to fixed
		/// pixel positions. It then copies the expression built from the positions into txtBed, so
		/// switching views carries the value across, and refreshes the FMS status text.
		/// </summary>
		private void checkMoreEvent()
		{
			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);

			gbZ1.Visible = checkMore.Checked;
			gbZ2.Visible = checkMore.Checked;
			gbZ3.Visible = checkMore.Checked;
			gbZ4.Visible = checkMore.Checked;
			gbZ5.Visible = checkMore.Checked;
			
			// Positions six to eight exist only for the eight-position kinds.
			gbZ6.Visible = ((fms || poc || tetra) && checkMore.Checked);
			gbZ7.Visible = ((fms || poc || tetra) && checkMore.Checked);
			gbZ8.Visible = ((fms || poc || tetra) && checkMore.Checked);

			txtBed.Visible = !checkMore.Checked;
			txtBed.Location = new System.Drawing.Point(95, 80);
			txtSubRic.Visible = (checkMore.Checked == false && poc == true);
			// The sub-address box and the ... button sit right of txtBed; the button moves further
			// right when the sub-address box is visible.
			txtSubRic.Location = new System.Drawing.Point(95 + txtBed.Width + 10, 80);

			btnFromData.Visible = !checkMore.Checked;
			btnFromData.Location = new System.Drawing.Point(95 + txtBed.Width + 10 + ((txtSubRic.Visible) ? (txtSubRic.Width + 10) : 0), 78);

			lblWhat.Visible = !checkMore.Checked;
			lblWhat.Location = new System.Drawing.Point(85 - lblWhat.Size.Width - 10, 85);
			cbWhat.Visible = !checkMore.Checked;
			cbWhat.Location = new System.Drawing.Point(95 - cbWhat.Size.Width - 10, 81);
			lblDots.Visible = !checkMore.Checked;
			lblDots.Location = new System.Drawing.Point(cbWhat.Location.X + cbWhat.Size.Width, 82);

			// The group is 155 high in the extended view, 95 in the simple FMS view, which also
			// holds the status inputs, and 50 otherwise; btnAddRule and lvBed move to match and
			// lvBed grows into the freed space.
			gbBed.Size = new Size(gbBed.Size.Width,checkMore.Checked ? 155 : (fms ) ? 95 : 50);
			btnAddRule.Location = new Point( btnAddRule.Location.X, checkMore.Checked ? 126 : ((fms) ? 52 : 22 ) );
			lvBed.Location = new Point( lvBed.Location.X, checkMore.Checked ? 217 : ((fms) ? 150 : 120) );
			lvBed.Size = new Size(lvBed.Size.Width, checkMore.Checked ? 100 : (fms) ? 170 : 200 );

			lblStatus.Location = checkMore.Checked ? new System.Drawing.Point(16, 115) : new System.Drawing.Point(238,28);
			cbDirection.Location = checkMore.Checked ? new Point(132, 112) : new System.Drawing.Point(lblStatus.Location.X + lblStatus.Width + 10,22);
			cbStatus.Location = checkMore.Checked ? new Point(218, 112) : new System.Drawing.Point(cbDirection.Location.X + cbDirection.Width + 10,22);
			lblStatusText.Location = checkMore.Checked ? new Point(269, 115) : new System.Drawing.Point(cbDirection.Location.X + cbDirection.Width + 60,27);
			btnExpressionEditor.Visible = (fms || poc || tetra);

			// Exceptions apply only to ZVEI and POCSAG; in the simple POCSAG view the label is
			// hidden again below.
			lblExceptions.Visible = (zvei || poc);
			if (checkMore.Checked == false)
			{
				lblExceptions.Location = new System.Drawing.Point(100, 85);
				checkCbExceptions.Location = new System.Drawing.Point(lblExceptions.Location.X + lblExceptions.Width + 15, 85);
				if(poc) lblExceptions.Visible = false;
			}
			else
			{
				lblExceptions.Location = new System.Drawing.Point(6, 102);
				checkCbExceptions.Location = new System.Drawing.Point(15, 118);
				if (poc)
				{
					lblExceptions.Location = new System.Drawing.Point(353, 98);
					checkCbExceptions.Location = new System.Drawing.Point(356, 112);
				}
			}

            lblSub.Visible = (poc || tetra) && checkMore.Checked;
            lblSub.Text = (poc) ? "Sub:" : ((tetra) ? "optional:" : "");

            if (fms)
			{
				if (checkMore.Checked)
				{
					lblMeldungstextContains.Location = new System.Drawing.Point(269, 115);
					rtbMeldungstextContains.Location = new System.Drawing.Point(384, 112);
					btnExpressionEditor.Location = new Point(rtbMeldungstextContains.Location.X + 179, 110);
				}
				else
				{
					lblMeldungstextContains.Location = new Point(12, lblWhat.Location.Y - 30);
					rtbMeldungstextContains.Location = new System.Drawing.Point(lblMeldungstextContains.Location.X + 115, lblMeldungstextContains.Location.Y-3);
					btnExpressionEditor.Location = new Point(rtbMeldungstextContains.Location.X + 179, lblMeldungstextContains.Location.Y - 4);
				}
			}
			else if (poc || tetra)
			{
				if (checkMore.Checked)
				{
					lblMeldungstextContains.Location = new System.Drawing.Point(16, 115);
					rtbMeldungstextContains.Location = new System.Drawing.Point(lblMeldungstextContains.Location.X + 115, 112);
					btnExpressionEditor.Location = new Point(rtbMeldungstextContains.Location.X + 179, 110);
				}
				else
				{
					lblMeldungstextContains.Location = new Point(txtSubRic.Location.X + 50, 27);
					rtbMeldungstextContains.Location = new System.Drawing.Point(lblMeldungstextContains.Location.X + 115, lblMeldungstextContains.Location.Y - 3);
					btnExpressionEditor.Location = new Point(rtbMeldungstextContains.Location.X + 179, lblMeldungstextContains.Location.Y - 4);
				}
			}

			string exp = BuildExpressionFromCombos();

			// Eight full 0–F ranges, what FMS gives when every position is left at its range
			// default, leaves txtBed empty instead of a catch-all expression.
			if(exp == "[0-F][0-F][0-F][0-F][0-F][0-F][0-F][0-F]")
			{
				txtBed.Text = "";
			}
			else
			{
				txtBed.Text = exp;
				// For POCSAG the first seven characters go to txtBed and the last to the
				// sub-address box, so "1234567A" gives "1234567" and "A".
				if (poc)
				{
					txtBed.Text = exp.Substring(0, 7);
					txtSubRic.Text = exp[exp.Length - 1].ToString();
				}
			}
			SetStatusClearText();
		}
		
		private void cbZ1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each mode combo passes its own value combo, bound boxes and 1-based position number.
			SetComboRule(cbZ1,cbZ1Fill,txt1f,txt1t,1);
		}
		
		private void cbZ2_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetComboRule(cbZ2,cbZ2Fill,txt2f,txt2t,2);
		}
		
		private void cbZ3_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetComboRule(cbZ3,cbZ3Fill,txt3f,txt3t,3);
		}
		
		private void cbZ4_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetComboRule(cbZ4,cbZ4Fill,txt4f,txt4t,4);
		}
		
		private void cbZ5_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetComboRule(cbZ5,cbZ5Fill,txt5f,txt5t,5);
		}
		
		private void cbZ6_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetComboRule(cbZ6,cbZ6Fill,txt6f,txt6t,6);
		}
		
		private void cbZ7_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetComboRule(cbZ7,cbZ7Fill,txt7f,txt7t,7);
		}
		
		private void cbZ8_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetComboRule(cbZ8,cbZ8Fill,txt8f,txt8t,8);
		}
		
		/// <summary>
		/// Prepares one position for its mode: digit mode fills the value combo with 0–9, or 0–F
		/// for FMS; wildcard offers only "?"; range shows the bound boxes with 0 and 9 (or F).
		/// Position 8 of a POCSAG rule is locked to digit mode with sub-address letters A–D and
		/// "?". Mode 3, the extra TETRA entry, hides the inputs.
		/// </summary>
		private void SetComboRule(ComboBox c1, ComboBox c2, TextBox t1, TextBox t2, int nr)
		{
			// Returns while the controls are unset, because ReloadRuleList passes array entries
			// that are empty until OnInit fills them.
			if(c1 == null || c2 == null || t1 == null || t2 == null)
				return;

			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);

			c2.Items.Clear();
			c2.Visible = (c1.SelectedIndex == 0 || c1.SelectedIndex == 1);
			t1.Visible = (c1.SelectedIndex == 2);
			t2.Visible = (c1.SelectedIndex == 2);
			
			// Forcing index 0 inside this handler raises it again for position 8; the nested call
			// does the same work and this one then continues with index 0.
			c1.SelectedIndex = (nr == 8 && poc == true) ? 0 : c1.SelectedIndex;
			c1.Enabled = !(nr == 8  && poc == true);
			
			switch(c1.SelectedIndex)
			{
				case 0:
					if (nr == 8 && poc == true)
					{
						// [0-9ABCD?]
						c2.Items.Clear();
						c2.Items.AddRange(new object[] { "A", "B", "C", "D", "?" });
						c2.SelectedIndex = 0;
					}
					else
					{
						int anz = 9;
						if(zvei || poc || tetra)
						{
							anz = 9;
						}
						else if(fms)
						{
							anz = 15;
						}
					
						// Items are hex digits in order, so an item's index equals its value;
						// FillRule relies on this when it converts a stored digit with base 16.
						for(int i = 0; i <= anz; i++)
						{
							c2.Items.Add(i.ToString("X"));
						}
						c2.SelectedIndex = 0;
					}
					break;
				case 1:
				    c2.Items.AddRange( new object[] { "?" });
				    c2.SelectedIndex = 0;
				    break;
				case 2:
					t1.Text = "0";
				    if(zvei || poc || tetra)
					{
						t2.Text = "9";
					}
					else if(fms)
					{
						t2.Text = "F";
					}
					break;
				case 3:
					t1.Visible = false;
					t1.Visible = false;
					c2.Visible = false;
					label4.Visible = (tetra == false);
					break;
			}
		}
		
		/// <summary>
		/// In the extended view, shows the position groups and their mode combos only while manual
		/// entry is chosen.
		/// </summary>
		private void rbManuell_CheckedChanged(object sender, EventArgs e)
		{
			checkMore.Enabled = rbManuell.Checked;
			
			if(checkMore.Checked == true)
			{
				gbZ1.Visible = rbManuell.Checked;
				gbZ2.Visible = rbManuell.Checked;
				gbZ3.Visible = rbManuell.Checked;
				gbZ4.Visible = rbManuell.Checked;
				gbZ5.Visible = rbManuell.Checked;

				gbZ6.Visible = rbManuell.Checked;
				gbZ7.Visible = rbManuell.Checked;
				gbZ8.Visible = rbManuell.Checked;
				
				cbZ1.Visible = rbManuell.Checked;
				cbZ2.Visible = rbManuell.Checked;
				cbZ3.Visible = rbManuell.Checked;
				cbZ4.Visible = rbManuell.Checked;
				cbZ5.Visible = rbManuell.Checked;

				cbZ6.Visible = rbManuell.Checked;
				cbZ7.Visible = rbManuell.Checked;
				cbZ8.Visible = rbManuell.Checked;
			}
		}
		/// <summary>
		/// Maps one expression token to a mode index: a bracket means range (2), "?" wildcard (1),
		/// anything else a digit (0).
		/// </summary>
		private int GetTypFromField(string s)
		{
		    if (s.Contains("["))
			{
				return 2;
			}
			if (s.Contains("?"))
			{
			    return 1;
			}
			return 0;

		}
		
		/// <summary>
		/// Eigenschaften einer Regel in die Felder eintragen.
		/// </summary>
		/// <param name="r"></param>
		private void FillRule(Rule r)
		{
			// Loads a stored rule back into the inputs, the reverse of SetRuleProperties.
			if(r == null)
				return;
			
			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);

			// Setting checkMore first re-lays out the page and overwrites txtBed from the
			// positions; the stored expression is written later, so it wins.
			checkMore.Checked = r.EnteredMore;
			
			rbManuell.Checked = r.EnteredManual;
			rbSelect.Checked = !r.EnteredManual;

			nrReload.Value = r.ReloadSeconds;
			
			if(!string.IsNullOrEmpty(r.ExpressionBase))
			{
				cbWhat.SelectedIndex = cbWhat.FindString(r.ExpressionBase);
			}

			string Expression = r.Expression;
			// Splits the expression into tokens: each bracketed range is one token, every other
			// character one more. Example: "12[3-5]?A" gives "1", "2", "[3-5]", "?", "A"; token i
			// fills position i+1.
			var regex = new Regex(@"(\[[^]]+\])|(.)", RegexOptions.Compiled | RegexOptions.CultureInvariant);
			var matches = regex.Matches(Expression).Cast<Match>().Select(m => m.Captures[0].Value).ToArray();


			checkCbExceptions.Text = "";

			if(r.EnteredManual == true)
			{
				if(r.EnteredMore == true)
				{
					for(int i = 0; i < GetAnzFields(); i++)
					{
						if (i < matches.Length)
						{
							// Setting the mode raises SetComboRule, which refills this position's
							// value list before the value below is selected.
							_combosChoose[i].SelectedIndex = GetTypFromField(matches[i]);
							if (_combosChoose[i].SelectedIndex == 0)
							{
								if (i == 7 && poc == true)
								{
									// POCSAG position 8 holds a sub-address letter, whose index
									// comes from GetNumFromAlpha instead of a hex conversion.
									_combos[i].SelectedIndex = GetNumFromAlpha(matches[i]);
								}
								else
								{
									// Digit items are hex digits in order, so the token's base-16
									// value is its item index: "B" selects index 11.
									_combos[i].SelectedIndex = Convert.ToInt32(matches[i], 16);
								}
							}
							else if (_combosChoose[i].SelectedIndex == 1)
							{
								_combos[i].SelectedIndex = _combos[i].FindStringExact(matches[i]);
							}
							else if (_combosChoose[i].SelectedIndex == 2)
							{
								//eingabe ist: Z.b.: [1-2]
								string[] sp = matches[i].Split('-');
								// "[1-5]" splits into "[1" and "5]", giving the bounds 1 and 5.
								string von = sp[0].Replace("[", "");
								string bis = sp[1].Replace("]", "");
								_textfields[i, 0].Text = von;
								_textfields[i, 1].Text = bis;
							}
						}
					}
				}
				else
				{
					//workaround
					txtBed.Text = r.Expression;
					// A POCSAG expression is split back into RIC and sub-address: in name mode at
					// a dash when there is one, otherwise into seven characters plus the last one.
					if (r is PocRule)
					{
						if (cbWhat.SelectedIndex > 0)
						{
							if (r.Expression.Contains("-"))
							{
								string[] sp2 =r.Expression.Split('-');
								txtBed.Text = sp2[0];
								txtSubRic.Text = sp2[1];
							}
							else
							{
								txtBed.Text = r.Expression.Substring(0, 7);
								txtSubRic.Text = r.Expression[r.Expression.Length - 1].ToString();
							}
						}
						else
						{
							txtBed.Text = r.Expression.Substring(0, 7);
							txtSubRic.Text = r.Expression[r.Expression.Length - 1].ToString();
						}
					}
				}
			}
			
			if(fms == true)
			{
				FmsRule rule = r as FmsRule;
				if(rule != null)
				{
					// Setting the direction first refills cbStatus with that direction's entries,
					// before the status is selected.
					cbDirection.SelectedIndex = rule.Dir;
					
					if(rule.Status == -1)
					{
						cbStatus.SelectedIndex = 0;
					}
					else
					{
						if(rule.Dir == 0)
						{
							cbStatus.SelectedIndex = cbStatus.FindStringExact(rule.Status.ToString());
						}
						else
						{
                            // Direction 1 lists both "C" and "c" and similar pairs;
                            // FindStringExact ignores case, so GetIndexForExactString compares
                            // exactly to pick the right entry.
                            cbStatus.SelectedIndex = GetIndexForExactString(cbStatus, IndexToText(rule.Status));
                        }
					}
					rtbMeldungstextContains.Text = rule.Message;
				}
			}
			else if(poc == true)
			{
				PocRule rule = r as PocRule;
				if(rule != null)
				{
					rtbMeldungstextContains.Text = rule.Message;;
				}
				ExceptFor(r);
			}
			else if (zvei == true)
			{
				ExceptFor(r);
			}
			else if (tetra == true)
			{
				TetraRule rule = r as TetraRule;
				if (rule != null)
				{
					rtbMeldungstextContains.Text = rule.Message;
				}
			}
		}

		/// <summary>
		/// Setzt die Ausnahmen entsprechend der Regel. ("Wizard")
		/// </summary>
		/// <param name="r"></param>
	    private void ExceptFor(Rule r)
	    {
	        // Shows the stored exceptions as comma-joined text, or unchecks every candidate when
	        // the rule has none.
	        if (r.ExceptFor != null && r.ExceptFor.Count > 0)
	        {
				checkCbExceptions.Text = String.Join(",", r.ExceptFor.ToArray());
			}
	        else
	        {
	            for (int i = 0; i < checkCbExceptions.Items.Count; i++)
	            {
	                checkCbExceptions.SetItemChecked(i, false);
	            }
	        }
	    }
		
	    /// <summary>
	    /// Sucht das Element der Combobox mit dem angegebenen Text.
	    /// </summary>
	    /// <param name="cbStatus">Combobox</param>
	    /// <param name="p">Text des Elements</param>
	    /// <returns>Elementposition</returns>
	    private int GetIndexForExactString(ComboBox cbStatus, string p)
		{
			// Returns the first item whose text equals p exactly, case included, or 0, the "?"
			// entry, when none does.
			for (int i = 0; i < cbStatus.Items.Count; i++)
	        {
				if(cbStatus.GetItemText(cbStatus.Items[i]) == p)
	                return i;
	        }
	        return 0;
		}

		/// <summary>
		/// Maps a stored direction-1 status to its cbStatus text; the list is the status items
		/// without the leading "?", hence the shift by one. Example: 1 gives "A", 14 gives "u";
		/// anything outside 1–14 gives "A".
		/// </summary>
		private string IndexToText(int p)
		{
			p--;
            string[] list = { "A", "E", "C", "F", "H", "J", "L", "P", "U", "c", "d", "h", "o", "u" };
            if (p >= 0 && p < list.Length)
                return list[p];
            return "A"; 
		}

		/// <summary>
		/// Index of a sub-address letter in the POCSAG position 8 list (A, B, C, D, ?); unknown
		/// text gives 0.
		/// </summary>
		private int GetNumFromAlpha(string p)
		{
			string[] d = { "A", "B", "C", "D", "?" };
			for (int i = 0; i < d.Length; i++)
			{
				if (d[i] == p)
					return i;
			}
			return 0;
		}


		/// <summary>
		/// Gibt die aktuell ausgewählte Regel zurück.
		/// </summary>
		/// <returns></returns>
		private Rule GetCurRule()
		{
			// Searches all four lists for the GUID in the selected row's last subitem and returns
			// null when nothing is selected. Each created or copied rule gets a new GUID, so one
			// match is expected.
			Rule rule = null;
			
			if(lvBed.SelectedItems.Count > 0)
			{
				int ind = lvBed.SelectedItems[0].SubItems.Count-1;
				//der Guid Wert der Regel steht im letzen SubItem 
				//der Liste
				string s = lvBed.SelectedItems[0].SubItems[ind].Text.ToString();

				foreach(ZveiRule r in _zveirules)
				{
					if(r.Identifier == new Guid(s))
					{
						rule = r;
						break;
					}
				}

				foreach (FmsRule r in _fmsrules)
				{
					if (r.Identifier == new Guid(s))
					{
						rule = r;
						break;
					}
				}

				foreach (PocRule r in _pocrules)
				{
					if (r.Identifier == new Guid(s))
					{
						rule = r;
						break;
					}
				}

				foreach (TetraRule r in _tetrarules)
				{
					if (r.Identifier == new Guid(s))
					{
						rule = r;
						break;
					}
				}
			}

			return rule;
		}
		
		/// <summary>
		/// Gibt die aktuell ausgewählte Aktion zurück.
		/// </summary>
		/// <returns></returns>
		private RuleAction GetCurAction()
		{
			// Finds the action whose GUID is in the selected lvActions row, first among the
			// selected rule's actions and then among the actions of every rule of the current
			// kind; null when no row is selected or nothing matches.
			RuleAction ra = null;
			
			if(lvActions.SelectedItems.Count > 0)
			{
				int ind = lvActions.SelectedItems[0].SubItems.Count-1;
				//der Guid Wert der Regel steht im letzen SubItem 
				//der Liste
				string s = lvActions.SelectedItems[0].SubItems[ind].Text.ToString();
				if(GetCurRule() != null)
				{
					foreach(RuleAction a in GetCurRule().Actions)
					{
			
						if(a.Identifier == new Guid(s))
						{
							ra = a;
							break;
						}
					}
				}

				if(cbRegelTyp.SelectedIndex == 0)
				{
					foreach(ZveiRule r in _zveirules)
					{
						foreach(RuleAction a in r.Actions)
						{
				
							if(a.Identifier == new Guid(s))
							{
								ra = a;
								break;
							}
						}
					}
				}
				else if(cbRegelTyp.SelectedIndex == 1)
				{
					foreach(FmsRule r in _fmsrules)
					{
						foreach(RuleAction a in r.Actions)
						{
				
							if(a.Identifier == new Guid(s))
							{
								ra = a;
								break;
							}
						}
					}
				}
				else if (cbRegelTyp.SelectedIndex == 2)
				{
					foreach (PocRule r in _pocrules)
					{
						foreach (RuleAction a in r.Actions)
						{

							if (a.Identifier == new Guid(s))
							{
								ra = a;
								break;
							}
						}
					}
				}
				else if (cbRegelTyp.SelectedIndex == 3)
				{
					foreach (TetraRule r in _tetrarules)
					{
						foreach (RuleAction a in r.Actions)
						{

							if (a.Identifier == new Guid(s))
							{
								ra = a;
								break;
							}
						}
					}
				}
			}
			
			return ra;
		}
		
		private void button19_Click(object sender, EventArgs e)
		{
			DeleteRule();
		}

		/// <summary>
		/// After confirmation removes the selected rule from its list and its row from lvBed; the
		/// file loses it at the next Store. With no rule selected nothing changes.
		/// </summary>
		private void DeleteRule()
		{
			// frage Benutzer, ob er die Regel löschen will
			if(DialogResult.Yes == MessageBox.Show("Soll die Bedingung gelöscht werden?","Löschen",MessageBoxButtons.YesNo,MessageBoxIcon.Question))
			{
				if(cbRegelTyp.SelectedIndex == 0)
				{
					ZveiRule rule = GetCurRule() as ZveiRule;
					if(rule != null)
					{
						_zveirules.Remove(rule);
						lvBed.SelectedItems[0].Remove();
					}
				}
				else if(cbRegelTyp.SelectedIndex == 1)
				{
					FmsRule rule = GetCurRule() as FmsRule;
					if(rule != null)
					{
						_fmsrules.Remove(rule);
						lvBed.SelectedItems[0].Remove();
					}
				}
				else if (cbRegelTyp.SelectedIndex == 2)
				{
					PocRule rule = GetCurRule() as PocRule;
					if (rule != null)
					{
						_pocrules.Remove(rule);
						lvBed.SelectedItems[0].Remove();
					}
				}
				else if (cbRegelTyp.SelectedIndex == 3)
				{
					TetraRule rule = GetCurRule() as TetraRule;
					if (rule != null)
					{
						_tetrarules.Remove(rule);
						lvBed.SelectedItems[0].Remove();
					}
				}
			}
		}
		
		
		/// <summary>
		/// Loads the selected rule's values into the inputs.
		/// </summary>
		private void button20_Click(object sender, EventArgs e)
		{
			FillRule(GetCurRule());
		}
		
		/// <summary>
		/// Test-runs the selected action. For the call action it first looks for a running process
		/// whose name contains "skype" and explains the requirement when none is found. The action
		/// runs on a new thread so the page stays responsive; for a recording a modal wait dialog
		/// is shown meanwhile.
		/// </summary>
		private void RunAction()
		{
			//Check for Skype process if its a phone call
			bool action = cbActionWhat.SelectedIndex == 2;
			if(action && cbActionWhat2.SelectedIndex == (int)ConfigType.Skype)
            {
				var hasProcess = false;
				foreach (Process p in Process.GetProcesses())
				{
					if (p.ProcessName.ToLower().Contains("skype"))
					{
						hasProcess = true;
						break;
					}
				}
				if (hasProcess == false)
				{
					MessageBox.Show("Um Skypeanruf nutzen zu können muss der Skype-Client bereits gestartet sein.\n" +
						"Des Weiteren ist bei der ersten Verwendung eine Erlaubnis für die Steuerung von Skype zu erteilen. Hierzu muss die darauffolgende Meldung des Skype-Client mit 'Ja' beantwortet werden.");
					return;
				}
			}


			// The wait cursor lasts until the thread has started and, for recordings, until the
			// wait dialog closes; the action itself may still be running then.
			Cursor = Cursors.WaitCursor;

			RuleAction ra = GetCurAction();

			// Run action in a separate thread
			if(ra != null)
			{
				// The action object reaches the thread as its start argument.
				ParameterizedThreadStart ts = new ParameterizedThreadStart(RunRuleAction);
				Thread t1 = new Thread(ts);
				t1.Start(ra);

				bool record = cbActionWhat.SelectedIndex == 3;

                //recording dialog
                if (record)
				{
					RecordingWaitDlg rec = new RecordingWaitDlg();
					rec.ShowDialog();
				}
			}
			else
			{
				MessageBox.Show("Es muss eine Aktion zum Test ausgewählt werden");
			}

			Cursor = Cursors.Default;
		}
		
	    private void btnTestit_Click(object sender, EventArgs e)
		{
			RunAction();
		}

	    /// <summary>
	    /// Thread body: performs the action and reports success or failure, adding the returned
	    /// message when there is one. Actions named "Alarmtool" are refused here with an
	    /// explanation.
	    /// </summary>
	    private void RunRuleAction(object o)
		{
			RuleAction ra = o as RuleAction;
			if (ra.ClearName == "Alarmtool")
			{
				System.Windows.Forms.MessageBox.Show("Aktion kann im Admin nicht getestet werden.\nEin Ausführen ist nur im Radio Operator direkt möglich.");
				return;
			}

			string retMsg;
			if (ra.perform(true,out retMsg))
			{
				if (retMsg == String.Empty)
					System.Windows.Forms.MessageBox.Show("Aktion erfolgreich ausgeführt.");
				else
					System.Windows.Forms.MessageBox.Show("Aktion erfolgreich ausgeführt:\n\n" + retMsg);

			}
			else
			{
				if (retMsg == String.Empty)
					System.Windows.Forms.MessageBox.Show("Es ist ein Fehler aufgetreten beim Ausführen der Aktion.");
				else
					System.Windows.Forms.MessageBox.Show("Es ist ein Fehler aufgetreten beim Ausführen der Aktion:\n\n" + retMsg);
			}
		}

		/// <summary>
		/// Shows a message box on the UI thread by marshalling the call through Invoke.
		/// </summary>
		void InvokedMsg(string msg)
		{
			Invoke(new MethodInvoker(() =>
			                         	{
			                         		MessageBox.Show(msg);
			                         	}));
		}
		
		private void listView2_Click(object sender, EventArgs e)
		{
			EditRule();
		}

		/// <summary>
		/// Shows the selected rule's values and its actions.
		/// </summary>
		private void EditRule()
		{
			Rule rule = GetCurRule();
			FillRule(rule);
			ShowActionsForRule(rule);
		}
		
		/// <summary>
		/// Exchanges two entries of an action list; a null list is ignored.
		/// </summary>
		private void Swap(IList<RuleAction> list, int indexA, int indexB) 
		{
			if(list != null)
			{
				RuleAction tmp = list[indexA];
				list[indexA] = list[indexB];
				list[indexB] = tmp;
			}
        }
		
		/// <summary>
		/// Moves the selected action one row up in lvActions and swaps the same two entries in the
		/// rule's Actions, keeping view and list order in step.
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
			if(lvActions.SelectedItems.Count == 1)
			{
				ListViewItem item = lvActions.SelectedItems[0];
				int ind = item.Index;
				
				ind--;
				
				if(ind < lvActions.Items.Count && ind >= 0)
				{
					lvActions.Items.Remove(item);
					
					lvActions.Items.Insert(ind,item);
					item.Selected = true;
					
					Rule r = GetCurRule();
					if(r != null)
					{
						// Arguments are evaluated left to right, so this swaps the new index ind
						// with the old index ind+1. Example: moving the row at 2 up gives Swap(1,
						// 2).
						Swap(r.Actions,ind++, ind);
					}
				}
			}
		}
		
		private void btnDown_Click(object sender, EventArgs e)
		{
			if(lvActions.SelectedItems.Count == 1)
			{
				ListViewItem item = lvActions.SelectedItems[0];
				int ind = item.Index;
				
				ind++;
				
				if(ind < lvActions.Items.Count)
				{
					lvActions.Items.Remove(item);
					
					lvActions.Items.Insert(ind,item);
					item.Selected = true;
					
					Rule r = GetCurRule();
					if(r != null)
					{
						// The first argument is the new index and the second the old one: moving
						// the row at 1 down gives Swap(2, 1).
						Swap(r.Actions,ind--, ind);
					}
				}
			}
		}
		
		/// <summary>
		/// Switches the page to another rule kind: blocks TETRA without the Pro version, re-lays
		/// out the condition area, lists that kind's rules and resets the inputs.
		/// </summary>
		private void cbRegelTyp_SelectedIndexChanged(object sender, EventArgs e)
		{
		    bool zvei = (cbRegelTyp.SelectedIndex == 0);
		    bool fms = (cbRegelTyp.SelectedIndex == 1);
		    bool poc = (cbRegelTyp.SelectedIndex == 2);
		    bool tetra = (cbRegelTyp.SelectedIndex == 3);

            if (Globals.IsProVersion() == false)
		    {
		        if(tetra == true)
		        {
					MessageBox.Show("Tetra Regeln sind nur in der Pro-Version möglich.");
					// Setting -1 raises this handler again with no kind selected, which leaves the
					// rule list empty.
					cbRegelTyp.SelectedIndex = -1;
				}
		    }

		    ShowGrpGroups();
			ReloadRuleList(true);
			
			lblWhat.Location = new System.Drawing.Point(85 - lblWhat.Size.Width - 10, 85);
			cbWhat.Location = new System.Drawing.Point(95 - cbWhat.Size.Width - 10, 81);

			lblMeldungstextContains.Visible = fms || poc || tetra;
			rtbMeldungstextContains.Visible = fms || poc || tetra;
			btnExpressionEditor.Visible = fms || poc || tetra;
			lblMeldungstextContains.Enabled = (fms || poc || tetra) && Globals.IsProVersion();
			rtbMeldungstextContains.Enabled = (fms || poc || tetra) && Globals.IsProVersion();
			btnExpressionEditor.Enabled = (fms || poc || tetra) && Globals.IsProVersion();

			txtBed.Text = "";
			nrReload.Value = 0;
			rtbMeldungstextContains.Text = "";

			checkMoreEvent();

			checkCbExceptions.Visible = (zvei || poc);
			lblExceptions.Visible = (zvei || poc);

            //[0-9ABCD?] localisation
            if (cbZ8.Items != null && cbZ8.Items.Count > 0)
            {
                // cbZ8's first three items are the mode names. TETRA gets a fourth mode "keine"
                // (index 3, handled by SetComboRule); other kinds are reset to the three names,
                // which removes a fourth item added earlier. Range is then selected as default.
                List<string> li = new List<string>();
                for (int i = 0; i < 3; i++)
                {
                    li.Add(cbZ8.GetItemText(cbZ8.Items[i]));
                }
                if (tetra == true)
                {
                    cbZ8.Items.Add("keine");
                }
                else
                {
                    cbZ8.Items.Clear();
                    cbZ8.Items.AddRange(li.ToArray<object>());
                }
                cbZ8.SelectedIndex = 2;
            }
        }
		
		/// <summary>
		/// Rebuilds lvBed from the list of the current kind and clears lvActions, then resets every
		/// position to its mode defaults for that kind. With init false each added row also shows
		/// its actions, so lvActions ends with the last rule's actions.
		/// </summary>
		private void ReloadRuleList(bool init)
		{
			lvBed.Items.Clear();
			lvActions.Items.Clear();
			
			if(cbRegelTyp.SelectedIndex == 0)
			{
				foreach(ZveiRule r in _zveirules)
				{
					ParseZveiRule(r, init, -1);
				}
			}
			else if(cbRegelTyp.SelectedIndex == 1)
			{
				foreach(FmsRule r in _fmsrules)
				{
					ParseFmsRule(r, init, -1);
				}
			}
			else if (cbRegelTyp.SelectedIndex == 2)
			{
				foreach (PocRule r in _pocrules)
				{
					ParsePocRule(r, init, -1);
				}
			}
			else if (cbRegelTyp.SelectedIndex == 3)
			{
				foreach (TetraRule r in _tetrarules)
				{
					ParseTetraRule(r, init, -1);
				}
			}

			//standard values
			for(int i = 0; i < _combosChoose.Length; i++)
			{
				SetComboRule(_combosChoose[i],
				             _combos[i],
				             _textfields[i,0],
				             _textfields[i,1],
				             i+1);
			}
		}
		
		/// <summary>
		/// Adjusts kind-specific labels and visibility and refills cbWhat: index 0 means the
		/// condition is the kind's identifier, index 1 a name. btnAddRule, SetRuleProperties and
		/// btnFromData branch on that index.
		/// </summary>
		private void ShowGrpGroups()
		{
			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
		    bool tetra = (cbRegelTyp.SelectedIndex == 3);

		    gbZ6.Visible = ((fms || poc || tetra) && checkMore.Checked);
		    gbZ7.Visible = ((fms || poc || tetra) && checkMore.Checked);
		    gbZ8.Visible = ((fms || poc || tetra) && checkMore.Checked);

			lblStatus.Visible = fms;
			cbDirection.Visible = fms;
			cbStatus.Visible = fms;

            lblSub.Visible = (poc || tetra) && checkMore.Checked;
		    lblSub.Text = (poc) ? "Sub:" : ((tetra) ? "optional:" : "");

		    lblWhat.Text = (fms) ? "Kenner:" : ((zvei) ? "Folge:" : (poc) ? "RIC:" : (tetra) ? "ISSI:" : "");
			cbWhat.Items.Clear();
			if(fms) cbWhat.Items.Add("Kenner");
			else if(zvei) cbWhat.Items.Add("Folge");
			else if(poc) cbWhat.Items.Add("RIC");
		    else if(tetra) cbWhat.Items.Add("ISSI");

            if (fms)
				cbWhat.Items.Add("Name");
			else
				cbWhat.Items.Add("Bez.");
			cbWhat.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Saves the action and writes all rules to the database at once, not only on apply.
		/// </summary>
		private void btnAddAction_Click(object sender, EventArgs e)
		{
			AddAction();

			Store();
		}
		
		/// <summary>
		/// Saves the action inputs into the selected action, or into a new action appended to the
		/// selected rule. Without a selected rule, without recording settings or with an invalid
		/// MAC address it stops with a message before the action is added.
		/// </summary>
		private void AddAction()
		{
			Rule rule = GetCurRule();
			
			if(rule == null)
			{
				MessageBox.Show("Es muss erst eine Regel ausgewählt werden für die eine Aktion hinzugefügt werden soll.");
				return;
			}
			
			bool neu = false;
			
			// 1) Aktion aus Liste holen, falls sie existiert
			RuleAction ra = GetCurAction();
			
			
			// 2) Ansonsten neue Aktion erstellen
			if(ra == null)
			{
				ra = new RuleAction(Guid.NewGuid());
				neu = true;
			}

			// Alles in die Aktion übertragen

			// Aufnehmen
			if(cbActionWhat.SelectedIndex == 3)
			{
				// For a recording the settings may come from the action or from a pending dialog
				// result; each fills the other when empty, and with neither the save is refused.
				if(ra.Settings == null)
				{
					ra.Settings = nextObjectSetting;
				}

				if(nextObjectSetting == null)
				{
					nextObjectSetting = ra.Settings;
				}

				if(ra.Settings == null || nextObjectSetting == null)
				{
					MessageBox.Show("Es müssen erst die Einstellungen für die Aufnahme festgelegt werden.");
					return;
				}

				((Rec)ra.Settings).Duration = GetDuration(txtDuration);
				// The line keeps amount and unit letter, for example "60s", which EditAction
				// splits again.
				ra.ActionLine = txtDuration.Text + cbDurationEinheit.SelectedItem;
			}
			if (cbActionWhat.SelectedIndex == 2)
			{
				// The argument of WakeOnLan must be a MAC address.
				if (cbActionWhat2.SelectedIndex == (int)ConfigType.WakeOnLan)
				{
					string line = txtCustomAction.Text.Trim();
					if (line == "")
					{
						MessageBox.Show(string.Format("Es muss die MAC-Adresse des Zielcomputers angegeben werden.", line));
						return;
					}
					if (!isMAC(line))
					{
						MessageBox.Show(string.Format("\"{0}\" ist keine gültige MAC-Adresse.", line));
						return;
					}
				}
			}

			// Der Name ergibt sich durch die Benennung im combo cbActionWhat2
			ra.ClearName = cbActionWhat2.SelectedItem.ToString();

			ra.ActionType = cbActionWhat.SelectedIndex;
			ra.ActionTypeDetail = cbActionWhat2.SelectedIndex;

			string aline = txtCustomAction.Text;

			// params
			bool gesaved = false;
			// Braces mark placeholders; they are kept for program actions only in the Pro version
			// and otherwise replaced by "|". Example: "run {x}" becomes "run |x|".
			if(aline.Contains('{') || aline.Contains('}'))
			{
				if(cbActionWhat.SelectedIndex == 1)
				{
					if(Globals.IsProVersion() == false)
					{
						MessageBox.Show("Parameter für Ausführen Aktion sind nur in Pro Version möglich!");
						// cleanup first
						ra.ActionLine = aline.Replace("{","|").Replace("}","|");
						gesaved = true;
					}
					else
					{
						ra.ActionLine = aline;
						gesaved = true;
					}
				}
			}

			// A line already set above, for parameters or a recording, is not overwritten here.
			if(cbActionWhat.SelectedIndex != 3 && gesaved == false)
			{
				ra.ActionLine = aline;
			}

			// Zeitverzögerung
			ra.DelayInMs = 0;
			// The delay is converted to milliseconds by unit index 0–3 (ms, s, m, h). Example: 5
			// with unit m gives 300000; text that does not parse leaves 0.
			if(checkZeit.Checked)
			{
				int val = 0;
				string s = txtTime.Text.Trim();
				if(s != string.Empty && Int32.TryParse(s,out val))
				{
					switch(cbTime.SelectedIndex)
					{
						case 0: ra.DelayInMs = val; break;
						case 1: ra.DelayInMs = val*1000; break;
						case 2: ra.DelayInMs = val*1000*60; break;
						case 3: ra.DelayInMs = val*1000*3600; break;
					}
				}
				
				// The unit is kept so EditAction can show the delay in the unit it was entered in.
				ra.TimeUnit = cbTime.SelectedIndex;
			}

			// Einstellungen in die Aktion übernehmen
			if(ra.Settings == null || nextObjectSetting != null)
			{
				// Pending dialog settings replace the action's settings, and an action without
				// settings takes whatever is pending, possibly null; pending is null afterwards
				// either way.
				ra.Settings = nextObjectSetting;
				nextObjectSetting = null;
			}

			if(neu)
			{
				rule.Actions.Add(ra);
			}

			// Refreshing the list also rebuilds the action combos through ShowActionsForRule.
			ShowActionsForRule(rule);

			txtCustomAction.Text = "";
		}

		/// <summary>
		/// Converts the duration box to milliseconds by cbDurationEinheit (s, m, h). Example: 60
		/// with "m" gives 3600000; with no unit selected the result is 0.
		/// </summary>
		int GetDuration(System.Windows.Forms.TextBox t)
		{
			int duration = 0;
			if(cbDurationEinheit.SelectedIndex == 0) 
			{						
				duration = Convert.ToInt32(t.Text) * 1000;
			}
			else if(cbDurationEinheit.SelectedIndex == 1) 
			{						
				duration = Convert.ToInt32(t.Text) * 1000 * 60;
			}
			else if(cbDurationEinheit.SelectedIndex == 2) 
			{						
				duration = Convert.ToInt32(t.Text) * 1000 * 3600;
			}

			return duration;
		}
		
		/// <summary>
		/// Accepts text containing six two-digit hex groups joined by colons, such as
		/// 00:1A:2B:3C:4D:5E; dashes as separators do not match.
		/// </summary>
		bool isMAC(string mac)
		{
			string pattern = @"(([a-f]|[0-9]|[A-F]){2}\:){5}([a-f]|[0-9]|[A-F]){2}\b";
			return Regex.IsMatch(mac, pattern);
		}

		/// <summary>
		/// Checks the simple-view input before saving: in name mode (cbWhat index above 0) the text
		/// must not be empty, in identifier mode it must have the kind's number of positions
		/// counted by GetAnzStellen, plus a valid sub-address for POCSAG. The extended view is not
		/// checked. It then saves and rebuilds the list.
		/// </summary>
		private void btnAddRule_Click(object sender, EventArgs e)
		{
			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);

			//prüfen ob alle benötigten Felder gefüllt
			if(checkMore.Checked == false)
			{
				string sheader = "Es müssen alle notwendigen Felder korrekt befüllt werden:\n";
				if(cbWhat.SelectedIndex > 0)
				{
					if(txtBed.Text == "")
					{
						MessageBox.Show(sheader+"Text für Bedingung fehlt.","Fehler bei der Eingabe",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}
				}
				else
				{
					// Required counts: ZVEI 5, FMS 8, POCSAG 7 plus a sub-address, TETRA 7 or 8.
					if(txtBed.Text == "" ||
						(zvei && GetAnzStellen(txtBed.Text) != 5) ||
						(fms && GetAnzStellen(txtBed.Text) != 8) ||
						(poc && (GetAnzStellen(txtBed.Text) != 7 || IsValidSubRic(txtSubRic.Text) == false)) ||
						(tetra && (GetAnzStellen(txtBed.Text) < 7 || GetAnzStellen(txtBed.Text) > 8))
						)
					{
						string serr = "";
						if(zvei)
						{
							serr = "- Eine 5-Ton-Folge (ZVEI) muss aus 5 Stellen bestehen.";
						}
						else if(fms)
						{
							serr = "- Eine Fahrzeugkennung (FMS) muss aus 8 Stellen bestehen.";
						}
						else if (poc)
						{
							serr = "- Eine RIC (POCSAG) muss aus 8 Stellen bestehen.\n- Eine Sub-RICs (Unteradressen) muss A-D sein.";
						}
						else if (tetra)
						{
							serr = "- Eine ISSI (TETRA) muss aus mindestens 7, maximal 8 Stellen bestehen.";
						}
						MessageBox.Show(sheader+serr,"Fehler bei der Eingabe",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}
				}
			}
			
			Save();
			ReloadRuleList(false);
		}

		/// <summary>
		/// One character, "?" or a letter A–D in either case.
		/// </summary>
		private bool IsValidSubRic(string p)
		{
			return p.Length == 1 && (p.ToUpper() == "?" || p.ToUpper() == "A" || p.ToUpper() == "B" || p.ToUpper() == "C" || p.ToUpper() == "D");
		}

		/// <summary>
		/// Counts positions in an expression where a range like "[3-5]" is five characters but one
		/// position, hence minus four per bracket pair. Example: "12[3-5]45" has length 9 and one
		/// pair, giving 5. Unbalanced brackets give -1, which fails every count check.
		/// </summary>
		private int GetAnzStellen(string p)
		{
			int anzOpen = p.Split('[').Length - 1;
			int anzClosed = p.Split(']').Length - 1;

			if(anzOpen != anzClosed)
				return -1;

			int len = p.Length;
			
			//"[" und "]"
			return len - (anzOpen*4);
		}
		
		private void lvActions_Click(object sender, EventArgs e)
		{
			EditAction();
		}

		/// <summary>
		/// Loads the selected action into the action inputs. Setting type and detail raises
		/// handlers that rebuild the detail list and clear txtCustomAction, so the argument text is
		/// written after both.
		/// </summary>
		private void EditAction()
		{
			this.txtCustomAction.Text = "";
			
			RuleAction ra = GetCurAction();
			if(ra != null)
			{
				cbActionWhat.SelectedIndex = ra.ActionType;

				cbActionWhat2.SelectedIndex = ra.ActionTypeDetail;
				this.txtCustomAction.Text = ra.ActionLine;

				checkZeit.Checked = ra.DelayInMs > 0;

				if(ra.DelayInMs > 0)
				{
					cbTime.SelectedIndex = ra.TimeUnit;
					txtTime.Text = ConvertMs(ra.DelayInMs, ra.TimeUnit).ToString();
				}

				if(ra.ActionType == 3)
				{
					// Zeit
					if(ra.ActionLine != "")
					{
						// The recording line ends with one unit letter: "60s" gives unit "s" and
						// amount "60".
						string onlyLetter = ra.ActionLine.Substring(ra.ActionLine.Length-1,1);
						string onlyNumber = ra.ActionLine.Substring(0,ra.ActionLine.Length-1);
						cbDurationEinheit.SelectedIndex = cbDurationEinheit.FindStringExact(onlyLetter);
						txtDuration.Text = onlyNumber;
					}
				}
			}
		}

		/// <summary>
		/// Reverses the delay conversion for display, with integer division dropping any remainder.
		/// Example: 300000 ms with unit 2 (minutes) gives 5.
		/// </summary>
		private int ConvertMs(int ms, int p)
		{
			if(p == 0) return ms;
			if(p == 1) return ms / 1000;
			if(p == 2) return ms / 1000 / 60;
			if(p == 3) return ms / 1000 / 3600;
			return 0;
		}

		/// <summary>
		/// Opens the settings dialog only where the settings button is enabled for the current
		/// action.
		/// </summary>
		private void lvActions_DoubleClick(object sender, EventArgs e)
		{
			if (btnConfig.Enabled == true)
			{
				ShowConfig();
			}
		}
		
		/// <summary>
		/// Refills the status choices: "?" then 0–9 for direction 0, "?" then fourteen letters for
		/// direction 1. Index 0 "?" means any status; SaveFmsRule and IndexToText depend on this
		/// order.
		/// </summary>
		private void cbDirection_SelectedIndexChanged(object sender, EventArgs e)
		{
			
			cbStatus.Items.Clear();
			
			if(cbDirection.SelectedIndex == 0)
			{
				//Fahrzeug
				cbStatus.Items.Add("?");
				for(int i = 0; i <= 9; i++)
				{
					cbStatus.Items.Add(i.ToString());
				}
			}
			else if(cbDirection.SelectedIndex == 1)
			{
				//Leitstelle
				cbStatus.Items.Add("?");
				cbStatus.Items.AddRange(new string[] { "A", "E", "C", "F", "H", "J", "L", "P", "U" });
				cbStatus.Items.AddRange(new string[] { "c", "d", "h", "o", "u" });
			}
			cbStatus.SelectedIndex = 0;
			SetStatusClearText();
		}
		
		
		#endregion

		/// <summary>
		/// Index of each plugin action in cbActionWhat2 when the type is 2. The values must follow
		/// the order in which UpdateCombos adds the entries, because the selected index is compared
		/// with them.
		/// </summary>
		enum ConfigType
		{
			SMS = 0,
			Mail = 1,
			ICQ = 2,
			Screensaver_on = 3,
			Screensaver_off = 4,
			LockScreen  = 5,
			WindowToFront = 6,
			Skype = 7,
			Alarmwindow  = 8,
			KillProcess  = 9,
			ShutdownPc  = 10,
			RebootPc  = 11,
			WakeOnLan  = 12,
			Twitter  = 13,
			Prowl = 14,
			Android_NMA = 15,
			Android_RO = 16,
			FileWriter = 17,
			Alarmtool = 18,
			Speaker = 19,
			Cityruf = 20,
			Print = 21,
			Xmpp = 22,
			WinPhoneToasty = 23,
			Hue = 24,
			Cleware = 25,
		}

		private void btnConfig_Click(object sender, EventArgs e)
		{
			ShowConfig();
		}

		/// <summary>
		/// Opens the settings dialog of the selected plugin or recording action. Each dialog starts
		/// from the selected action's settings, or else from the pending ones; on OK the result
		/// goes back to the action or into nextObjectSetting, and AddAction then saves the other
		/// inputs, creating the action if none was selected. Nothing is written to the database
		/// here.
		/// </summary>
		private void ShowConfig()
		{
			int aw2 = this.cbActionWhat2.SelectedIndex;
		    int typ = cbActionWhat.SelectedIndex;
		    if (typ == 2 || typ == 3)
		    {
		        var ra = GetCurAction();
		        if (typ == 2)
		            switch (aw2)
		            {
		                case ((int) ConfigType.SMS):
		                    SMS s = null;
		                    if(ra != null)
		                        s = ra.Settings as SMS;
		                    else if(nextObjectSetting != null)
		                        s = nextObjectSetting as SMS;
		                    var dlgs = new SmsSettingsDialog(s);
		                    // The dialog receives the rule kind index.
		                    dlgs.Typ = cbRegelTyp.SelectedIndex;
		                    if (DialogResult.OK == dlgs.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgs.Smssettings;
		                            ra.IsExpressAlarm = dlgs.Smssettings.IsExpressAlarm;
		                        }
		                        else
		                            nextObjectSetting = dlgs.Smssettings;

		                        AddAction();
		                    }
		                    break;
		                case ((int) ConfigType.Mail):
		                    Mail m = null;
		                    if(ra != null)
		                        m = ra.Settings as Mail;
		                    else if(nextObjectSetting != null)
		                        m = nextObjectSetting as Mail;
		                    var dlgm = new MailSettingsDialog(m);
		                    dlgm.Typ = cbRegelTyp.SelectedIndex;
		                    if (DialogResult.OK == dlgm.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgm.mailsettings;
		                            ra.IsExpressAlarm = dlgm.mailsettings.IsExpressAlarm;
		                        }
		                        else
		                            nextObjectSetting = dlgm.mailsettings;

		                        AddAction();
		                    }
		                    break;
		                case ((int) ConfigType.Twitter):
		                    Twitter tw = null;
		                    if (ra != null)
		                        tw = ra.Settings as Twitter;
		                    else if (nextObjectSetting != null)
		                        tw = nextObjectSetting as Twitter;
		                    var dlgtw = new TwitterDialog(tw);
		                    // The privacy notice is shown before the dialog opens.
		                    ShowTwitterWarningOnce();
		                    if (DialogResult.OK == dlgtw.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgtw.twittersettings;
		                        }
		                        else
		                            nextObjectSetting = dlgtw.twittersettings;

		                        AddAction();
		                    }
		                    break;
		                case ((int) ConfigType.Prowl):
		                    Prowling p = null;
		                    if (ra != null)
		                        p = ra.Settings as Prowling;
		                    else if (nextObjectSetting != null)
		                        p = nextObjectSetting as Prowling;
		                    var dlgp = new ProwlDialog(p);
		                    dlgp.Typ = cbRegelTyp.SelectedIndex;
		                    if (DialogResult.OK == dlgp.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgp.prowlsettings;
		                            ra.IsExpressAlarm = dlgp.prowlsettings.IsExpressAlarm;
		                        }
		                        else
		                            nextObjectSetting = dlgp.prowlsettings;

		                        AddAction();
		                    }
		                    break;
		                case ((int)ConfigType.Android_RO):
		                    AndroidPush andror = null;
		                    if (ra != null)
		                        andror = ra.Settings as AndroidPush;
		                    else if (nextObjectSetting != null)
		                        andror = nextObjectSetting as AndroidPush;
		                    var dlgapushr = new AndroidRadioOperatorDialog(andror);
                            dlgapushr.Typ = cbRegelTyp.SelectedIndex;
		                    if (DialogResult.OK == dlgapushr.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgapushr.androidsettings;
		                            ra.IsExpressAlarm = dlgapushr.androidsettings.IsExpressAlarm;
		                            ra.ExpressAlarmRic = dlgapushr.androidsettings.ExpressAlarmRic;
		                        }
		                        else
		                            nextObjectSetting = dlgapushr.androidsettings;

		                        AddAction();
		                    }
		                    break;
		                case ((int) ConfigType.Android_NMA):
		                    AndroidPush android = null;
		                    if (ra != null)
		                        android = ra.Settings as AndroidPush;
		                    else if (nextObjectSetting != null)
		                        android = nextObjectSetting as AndroidPush;
		                    var dlgapush = new AndroidDialog(android);
                            dlgapush.Typ = cbRegelTyp.SelectedIndex;
		                    if (DialogResult.OK == dlgapush.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgapush.androidsettings;
		                            ra.IsExpressAlarm = dlgapush.androidsettings.IsExpressAlarm;
		                        }
		                        else
		                            nextObjectSetting = dlgapush.androidsettings;

		                        AddAction();
		                    }
		                    break;
		                case ((int) ConfigType.FileWriter):
		                    FileWriterSettings fw = null;
		                    if (ra != null)
		                        fw = ra.Settings as FileWriterSettings;
		                    else if (nextObjectSetting != null)
		                        fw = nextObjectSetting as FileWriterSettings;
		                    var dlgfw = new FileWriterDialog(fw);
                            dlgfw.Typ = cbRegelTyp.SelectedIndex;
		                    if (DialogResult.OK == dlgfw.ShowDialog())
		                    {
		                        if (ra != null)
		                            ra.Settings = dlgfw.FWS;
		                        else
		                            nextObjectSetting = dlgfw.FWS;

		                        AddAction();
		                    }
		                    break;
		                case ((int) ConfigType.Alarmtool):
		                    var at = ra != null
		                                 ? ra.Settings as ClassLibrary1.Ruling.ActionSettings.Alarmtool
		                                 : (nextObjectSetting as ClassLibrary1.Ruling.ActionSettings.Alarmtool);
		                    // This dialog also receives the selected rule, which may be null.
		                    var rul = GetCurRule();
		                    var dlgat = new AlarmtoolDialog(at, rul);
		                    if (DialogResult.OK == dlgat.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgat.alarmtoolsettings;
		                            ra.IsExpressAlarm = dlgat.alarmtoolsettings.IsExpressAlarm;
		                        }
		                        else
		                            nextObjectSetting = dlgat.alarmtoolsettings;

		                        AddAction();
		                    }
		                    break;
		                case ((int)ConfigType.Cityruf):
							Cityruf cr = null;
		                    if (ra != null)
		                        cr = ra.Settings as Cityruf;
		                    else if (nextObjectSetting != null)
		                        cr = nextObjectSetting as Cityruf;
		                    var dlgcr = new CityrufDialog(cr);
		                    dlgcr.Typ = cbRegelTyp.SelectedIndex;
		                    if (DialogResult.OK == dlgcr.ShowDialog())
		                    {
		                        if (ra != null)
		                        {
		                            ra.Settings = dlgcr.cityRufSettings;
		                        }
		                        else
		                            nextObjectSetting = dlgcr.cityRufSettings;

		                        AddAction();
		                    }
		                    break;
						case ((int)ConfigType.Print):
							var set = ra != null ? ra.Settings as Print : (nextObjectSetting as Print);
							var dlgpr = new Demo.AktionSettingsDialogs.PrintDialog(set);
							dlgpr.Typ = cbRegelTyp.SelectedIndex;
							if (DialogResult.OK == dlgpr.ShowDialog())
							{
								if (ra != null)
								{
									ra.Settings = dlgpr.Settings;
								}
								else
									nextObjectSetting = dlgpr.Settings;

								AddAction();
							}
							break;
						case ((int)ConfigType.Xmpp):
							var xset = ra != null ? ra.Settings as Xmpp : (nextObjectSetting as Xmpp);
							var dlgxpr = new Demo.AktionSettingsDialogs.XmppDialog(xset);
							dlgxpr.Typ = cbRegelTyp.SelectedIndex;
							if (DialogResult.OK == dlgxpr.ShowDialog())
							{
								if (ra != null)
								{
									ra.Settings = dlgxpr.Settings;
								}
								else
									nextObjectSetting = dlgxpr.Settings;

								AddAction();
							}
							break;
						case ((int)ConfigType.WinPhoneToasty):
							var tsettings = ra != null ? ra.Settings as Toasty : (nextObjectSetting as Toasty);
							var dlgtpr = new Demo.AktionSettingsDialogs.ToastyDialog(tsettings);
							dlgtpr.Typ = cbRegelTyp.SelectedIndex;
							if (DialogResult.OK == dlgtpr.ShowDialog())
							{
								if (ra != null)
								{
									ra.Settings = dlgtpr.Settings;
								}
								else
									nextObjectSetting = dlgtpr.Settings;

								AddAction();
							}
							break;
						case ((int)ConfigType.Hue):
							var hsettings = ra != null ? ra.Settings as Hue : (nextObjectSetting as Hue);
							var dlghpr = new Demo.AktionSettingsDialogs.HueDialog(hsettings);
							if (DialogResult.OK == dlghpr.ShowDialog())
							{
								if (ra != null)
								{
									ra.Settings = dlghpr.Settings;
								}
								else
									nextObjectSetting = dlghpr.Settings;

								AddAction();
							}
							break;
						case ((int)ConfigType.Cleware):
							var csettings = ra != null ? ra.Settings as Cleware : (nextObjectSetting as Cleware);
							var dlgcpr = new ClewareDialog(csettings);
							dlgcpr.Typ = cbRegelTyp.SelectedIndex;
							if (DialogResult.OK == dlgcpr.ShowDialog())
							{
								if (ra != null)
								{
									ra.Settings = dlgcpr.clewareSettings;
								}
								else
									nextObjectSetting = dlgcpr.clewareSettings;

								AddAction();
							}
							break;
					}
			    else if (typ == 3)
			    {
					// Recording has a single detail entry at index 0, which is why the SMS value 0
					// selects it here.
					switch (aw2)
					{
						case ((int)ConfigType.SMS):
							Rec r = null;
							if (ra != null)
								r = ra.Settings as Rec;
							else if (nextObjectSetting != null)
								r = nextObjectSetting as Rec;
							var dlgr = new RecordSettingsDialog(r);
							if (DialogResult.OK == dlgr.ShowDialog())
							{
								if (ra != null)
									ra.Settings = dlgr.recsettings;
								else
									nextObjectSetting = dlgr.recsettings;

								AddAction();
							}
							break;
					}
			    }
			}
		}
		
		/// <summary>
		/// Warnung zu Twitter soll nur einmal angezeigt werden
		/// </summary>
		private void ShowTwitterWarningOnce()
		{
			// Shows the notice through MsgBoxCheck with a registry path and value name, together
			// with the text of a check box for not showing it again.
			MsgBoxCheck.MessageBox m = new MsgBoxCheck.MessageBox();
			m.Show(@"Software\RadioOperator\Settings",
			       "TwitterWarning", DialogResult.OK,
			       "Diese Meldung nicht wieder anzeigen",
			       @"Twitter ist öffentlich. Alles was dort publiziert wird ist für jedermann im Internet sichtbar.",
			       "Datenschutzhinweise",
			       MessageBoxButtons.OK,
			       MessageBoxIcon.Information);
		}
		
		#region Tastaturkürzel
		
		/// <summary>
		/// Delete removes the selected action; Return loads it into the inputs.
		/// </summary>
		private void lvActions_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				DeleteAction(GetCurAction());
			}
			else if(e.KeyCode == Keys.Return)
			{
				EditAction();
			}
		}
		
		/// <summary>
		/// Removes the selected row and the action itself: from the selected rule when one is
		/// selected, otherwise from every rule of the current kind that holds it.
		/// </summary>
		private void DeleteAction(RuleAction ruleAction)
		{
			if(ruleAction != null)
			{
				if(lvActions.SelectedItems[0] != null)
				{
					lvActions.SelectedItems[0].Remove();
				}

				if(GetCurRule() != null)
				{
					GetCurRule().Actions.Remove(ruleAction);
					return;
				}

				if(cbRegelTyp.SelectedIndex == 0)
				{
					foreach(ZveiRule r in _zveirules)
					{
						r.Actions.Remove(ruleAction);
					}
				}
				else if(cbRegelTyp.SelectedIndex == 1)
				{
					foreach(FmsRule r in _fmsrules)
					{
						r.Actions.Remove(ruleAction);
					}
				}
				else if(cbRegelTyp.SelectedIndex == 2)
				{
					foreach(PocRule r in _pocrules)
					{
						r.Actions.Remove(ruleAction);
					}
				}
				else if(cbRegelTyp.SelectedIndex == 3)
				{
					foreach(TetraRule r in _tetrarules)
					{
						r.Actions.Remove(ruleAction);
					}
				}
			}
		}
		
		#endregion

		/// <summary>
		/// Lets the user pick a folder, starting in the music folder, and copies the dialog's path
		/// into the argument box whatever the dialog returns.
		/// </summary>
		private void btnDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = "Ordner wählen";
			folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
			folderBrowserDialog.ShowDialog(this);
			
			txtCustomAction.Text = folderBrowserDialog.SelectedPath;
		}

		/// <summary>
		/// For the kill-process action lets the user pick a running process; otherwise opens a file
		/// dialog filtered for programs (type 1), sound files (detail 2) or any file, and writes
		/// the chosen path, or empty text on cancel, into the argument box.
		/// </summary>
		private void btnDot_Click(object sender, EventArgs e)
		{
			if (cbActionWhat2.SelectedIndex == (int)ConfigType.KillProcess)
			{
				ProcessListDialog prcList = new ProcessListDialog();
				if (DialogResult.OK == prcList.ShowDialog())
				{
					txtCustomAction.Text = prcList.Processname;
				}
			}
			else 
			{
				string filename = "";
				string filter = "";
				if (cbActionWhat.SelectedIndex == 1)
				{
					filter = "ausführbare Dateien (*.exe)|*.exe|System file (*.com)|*.com|Batch (*.bat)|*.bat";
				}
				else if (cbActionWhat2.SelectedIndex == 2)
				{
					filter = "wav files (*.wav)|*.wav|All files (*.*)|*.*";
				}
				else
				{
					filter = "All files (*.*)|*.*";
				}

				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = filter;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					filename = dlg.FileName;
				}
				txtCustomAction.Text = filename;
			}
		}
		
		private void entfernenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeleteAction(GetCurAction());
		}
		
		#region Tastaturkürzel lvBed
		
		/// <summary>
		/// Delete asks to remove the selected rule; Return shows it for editing.
		/// </summary>
		private void lvBed_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				DeleteRule();
			}
			else if(e.KeyCode == Keys.Return)
			{
				EditRule();
			}
		}

		#endregion
		
		private void ausführenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunAction();
		}
		
		private void tsbRename_Click(object sender, EventArgs e)
		{
			Rename(GetCurRule());
		}
		
		/// <summary>
		/// Asks for a new name starting from the current one, then replaces the row by a new one at
		/// the same index so the list order stays; the rule's actions are shown afterwards.
		/// </summary>
		private void Rename(Rule rule)
		{
			if(rule != null)
			{
				string name = this.lvBed.SelectedItems[0].Text;
				if(GetNameDialog(ref name,"Regel umbenennen") == false) return;
				int index = this.lvBed.SelectedItems[0].Index;
				this.lvBed.Items.Remove(this.lvBed.SelectedItems[0]);
				
				if(rule is ZveiRule)
				{
					(rule as ZveiRule).DisplayName = name;
					ParseZveiRule(rule as ZveiRule, false, index);
				}
				else if (rule is PocRule)
				{
					(rule as PocRule).DisplayName = name;
					ParsePocRule(rule as PocRule, false, index);
				}
				else if(rule is FmsRule)
				{
					(rule as FmsRule).DisplayName = name;
					ParseFmsRule(rule as FmsRule, false, index);
				}
				else if (rule is TetraRule)
				{
				    (rule as TetraRule).DisplayName = name;
				    ParseTetraRule(rule as TetraRule, false, index);
				}
			}
		}
		
		private void cbStatus_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetStatusClearText();
		}
		
		/// <summary>
		/// Shows the description of the chosen FMS status next to the status combo. The vehicle
		/// digit comes from the first position in the extended view when it is in digit mode,
		/// otherwise from a leading digit of txtBed, and is -1 else. When no description is found
		/// the label keeps its previous text.
		/// </summary>
		private void SetStatusClearText()
		{
			int dir = cbDirection.SelectedIndex;
			int statusNr = cbStatus.SelectedIndex;
			if(dir == 0) 
				statusNr = IndexToStatus(statusNr, true);
			else
				statusNr = IndexToStatus(statusNr, false);
			
			int fz = -1;
			if(this.checkMore.Checked == true && cbZ1.SelectedIndex == 0) 
			{
				fz = cbZ1Fill.SelectedIndex;
			}
			else
			{
				if(txtBed.Text.Length > 0)
				{
					char c = txtBed.Text.ToCharArray()[0]; 
					if(Char.IsNumber(c))
					{
						fz = Convert.ToInt32(txtBed.Text[0].ToString());
					}
				}
			}
			
			string status = Status.GetInstance().GetStatusText(fz, dir, statusNr);
			if(status.Length > 0)
			{
				this.lblStatusText.Text = "(" + status + ")";
			}
			
		}
		
		/// <summary>
		/// Converts a cbStatus index into the number passed to GetStatusText. For direction 0 the
		/// index is shifted down by one, as Save stores it; other directions pass it unchanged.
		/// </summary>
		private int IndexToStatus(int index, bool frz)
		{
			if(frz == false) return index;
			
			return index-1;
		}
		
		private void cbZ1Fill_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The first position's digit selects which vehicle's status texts are used.
			SetStatusClearText();
		}
		
		private void txtBed_Leave(object sender, EventArgs e)
		{
			SetStatusClearText();
		}
		
		/// <summary>
		/// Inserts the placeholder chosen in the wildcard dialog at the caret of the argument box
		/// and moves the caret behind it. Example: caret at 4 and a three-character placeholder
		/// leave the caret at 7.
		/// </summary>
		private void btnParam_Click(object sender, EventArgs e)
		{
			int regelTyp = cbRegelTyp.SelectedIndex;
			
			WildCardDialog win = new WildCardDialog(regelTyp);
			if(DialogResult.OK == win.ShowDialog())
			{
				int pos = txtCustomAction.SelectionStart;
				
				if(pos >= 0)
				{
					if(txtCustomAction.Text.Length >= pos)
						txtCustomAction.Text = txtCustomAction.Text.Insert(pos, win.Card);
				}
				else
				{
					txtCustomAction.Text += win.Card;
				}
				
				txtCustomAction.SelectionStart = pos + win.Card.Length;
			}
		}
		
		/// <summary>
		/// Writes the reload time straight into the selected rule when the box is validated,
		/// without saving the rule.
		/// </summary>
		private void nrReload_Validated(object sender, EventArgs e)
		{
			if(GetCurRule() != null)
			{
				GetCurRule().ReloadSeconds = (int) nrReload.Value;
			}
		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			DeleteRule();
		}

		private void btnRenameRule_Click(object sender, EventArgs e)
		{
			Rename(GetCurRule());
		}

		private void btnDublicateRule_Click(object sender, EventArgs e)
		{
			Dublicate(GetCurRule());
		}

		private void dublizierenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Dublicate(GetCurRule());
		}
		
		/// <summary>
		/// Asks for a name and appends a copy of the rule to its list and to lvBed. Save then
		/// applies the current inputs to the rule still selected in lvBed, which is the original.
		/// </summary>
		private void Dublicate(Rule rule)
		{
			if(rule != null)
			{
				string name = this.lvBed.SelectedItems[0].Text;
				if(GetNameDialog(ref name,"Regel duplizieren") == false) return;
				
				if(rule is ZveiRule)
				{
					// The empty GUID is replaced by a fresh one in CopyRule.
					ZveiRule r = new ZveiRule(name, Guid.Empty);
					
					CopyRule(rule,r,name);
					
					_zveirules.Add(r);
					ParseZveiRule(r);
				}
				else if (rule is PocRule)
				{
					PocRule r = new PocRule(name, Guid.Empty);

					CopyRule(rule, r, name);

					_pocrules.Add(r);
					ParsePocRule(r);
				}
				else if(rule is FmsRule)
				{
					FmsRule r = new FmsRule(name, Guid.Empty);
					
					CopyRule(rule,r,name);
					
					_fmsrules.Add(r);
					ParseFmsRule(r);
				}
				else if (rule is TetraRule)
				{
				    TetraRule r = new TetraRule(name, Guid.Empty);
					CopyRule(rule, r, name);

					_tetrarules.Add(r);
					ParseTetraRule(r);
				}

				Save();
			}
		}
		
		/// <summary>
		/// A settings object of its own for an action of the copy, written and read back by the
		/// XmlSerializer; null stays null.
		/// </summary>
		private static object CopySettings(object settings)
		{
			if (settings == null)
				return null;
			var serializer = new System.Xml.Serialization.XmlSerializer(settings.GetType());
			var writer = new StringWriter();
			serializer.Serialize(writer, settings);
			return serializer.Deserialize(new StringReader(writer.ToString()));
		}

		/// <summary>
		/// Copies the rule into r through CopyTo, then gives r and each copied action new GUIDs so
		/// lookups by GUID tell original and copy apart. SetRuleProperties finally overwrites the
		/// copied values with the current inputs.
		/// </summary>
		private void CopyRule(Rule rule, ZveiRule r, string name)
		{
			rule.CopyTo(r);
			// The copy gets its own action list, with actions and settings of its own, so later
			// edits to one rule's actions do not affect the other.
			r.Actions = new List<RuleAction>();
			
			foreach(RuleAction a in rule.Actions)
			{
				RuleAction so = new RuleAction(Guid.Empty);
				a.CopyTo(so);
				so.Identifier = Guid.NewGuid();
				so.Settings = CopySettings(a.Settings);
				r.Actions.Add(so);
			}
			
			r.Identifier = Guid.NewGuid();
			r.DisplayName = name;
			
			SetRuleProperties(r);
		}

		/// <summary>
		/// Same steps as the ZVEI overload, for a POCSAG target.
		/// </summary>
		private void CopyRule(Rule rule, PocRule r, string name)
		{
			rule.CopyTo(r);
			r.Actions = new List<RuleAction>();

			foreach (RuleAction a in rule.Actions)
			{
				RuleAction so = new RuleAction(Guid.Empty);
				a.CopyTo(so);
				so.Identifier = Guid.NewGuid();
				so.Settings = CopySettings(a.Settings);
				r.Actions.Add(so);
			}

			r.Identifier = Guid.NewGuid();
			r.DisplayName = name;

			SetRuleProperties(r);
		}
		
		/// <summary>
		/// Same steps as the ZVEI overload, for an FMS target.
		/// </summary>
		private void CopyRule(Rule rule, FmsRule r, string name)
		{
			rule.CopyTo(r);
			r.Actions = new List<RuleAction>();
			
			foreach(RuleAction a in rule.Actions)
			{
				RuleAction so = new RuleAction(Guid.Empty);
				a.CopyTo(so);
				so.Identifier = Guid.NewGuid();
				so.Settings = CopySettings(a.Settings);
				r.Actions.Add(so);
			}
			
			r.Identifier = Guid.NewGuid();
			r.DisplayName = name;
			
			SetRuleProperties(r);
		}

		/// <summary>
		/// Same steps as the ZVEI overload, for a TETRA target.
		/// </summary>
		private void CopyRule(Rule rule, TetraRule r, string name)
		{
			rule.CopyTo(r);
			r.Actions = new List<RuleAction>();

			foreach (RuleAction a in rule.Actions)
			{
				RuleAction so = new RuleAction(Guid.Empty);
				a.CopyTo(so);
				so.Identifier = Guid.NewGuid();
				so.Settings = CopySettings(a.Settings);
				r.Actions.Add(so);
			}

			r.Identifier = Guid.NewGuid();
			r.DisplayName = name;

			SetRuleProperties(r);
		}

		/// <summary>
		/// Lets the user pick an identifier, or a name when cbWhat is at index 1, from stored data
		/// of the current kind and puts it into txtBed.
		/// </summary>
		private void btnFromData_Click(object sender, EventArgs e)
		{
			bool zvei = (cbRegelTyp.SelectedIndex == 0);
			bool fms = (cbRegelTyp.SelectedIndex == 1);
			bool poc = (cbRegelTyp.SelectedIndex == 2);
			bool tetra = (cbRegelTyp.SelectedIndex == 3);

			int i = (cbWhat.SelectedIndex == 0) ? 0 : 1;
			FromDataDlg fdlg = null;

			if(zvei == true)
			{
				fdlg = new FromDataDlg(FromDataDlg.Type.ZVEI, i);
			}
			else if(fms == true)
			{
				fdlg = new FromDataDlg(FromDataDlg.Type.FMS, i);
			}
			else if (poc == true)
			{
				fdlg = new FromDataDlg(FromDataDlg.Type.POCSAG, i);
			}
			else if (tetra == true)
			{
				fdlg = new FromDataDlg(FromDataDlg.Type.TETRA, i);
			}

			if(fdlg != null && DialogResult.OK == fdlg.ShowDialog())
			{
				txtBed.Text = fdlg.ChoosenItem;
			}
		}

		private void lvBed_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
		    if (e.Column == lvwColumnSorter.SortColumn)
		    {
		        // Reverse the current sort direction for this column.
		        if (lvwColumnSorter.Order == SortOrder.Ascending)
		        {
		            lvwColumnSorter.Order = SortOrder.Descending;
		        }
		        else
		        {
		            lvwColumnSorter.Order = SortOrder.Ascending;
		        }
		    }
		    else
		    {
		        // Set the column number that is to be sorted; default to ascending.
		        lvwColumnSorter.SortColumn = e.Column;
		        lvwColumnSorter.Order = SortOrder.Ascending;
		    }

		    // Perform the sort with these new sort options.
		    lvBed.Sort();
		}

		/// <summary>
		/// Re-highlights the message filter after every change.
		/// </summary>
		private void rtbMeldungstextContains_TextChanged(object sender, EventArgs e)
		{
			Highlighter.SyntaxHighlight(rtbMeldungstextContains);
		}

		/// <summary>
		/// Opens the expression editor near the mouse pointer; OK replaces the message filter with
		/// the editor's result.
		/// </summary>
		private void btnExpressionEditor_Click(object sender, EventArgs e)
		{
			ExpressionDialog ExpressionDialog = new ExpressionDialog(rtbMeldungstextContains.Text);
			ExpressionDialog.Location = new Point(System.Windows.Forms.Control.MousePosition.X - 100, System.Windows.Forms.Control.MousePosition.Y);
			if(ExpressionDialog.ShowDialog() == DialogResult.OK) rtbMeldungstextContains.Text = ExpressionDialog.Expression;
		}

		/// <summary>
		/// Ctrl+V and Shift+Insert are swallowed while the clipboard holds an image; text pastes go
		/// through.
		/// </summary>
		private void rtbMeldungstextContains_KeyDown(object sender, KeyEventArgs e)
		{
			//only paste of text
			bool ctrlV = (e.Modifiers == Keys.Control) && e.KeyCode == Keys.V;
			bool shiftInsert = (e.Modifiers == Keys.Shift) && e.KeyCode == Keys.Insert;

			if(ctrlV || shiftInsert)
			{
				if(Clipboard.ContainsImage())
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Before the list opens, rebuilds the candidates from the current expression, adds stored
		/// exceptions of the selected rule that are not among them, and checks every stored
		/// exception.
		/// </summary>
		private void checkCbExceptions_DropDown(object sender, EventArgs e)
		{
			FillExceptForCombo();
			Rule rule = GetCurRule();
			if(rule != null)
			{
				foreach (string s in rule.ExceptFor)
				{
					if (!checkCbExceptions.Items.Contains(s))
					{
						checkCbExceptions.Items.Add(s);
						checkCbExceptions.SetItemChecked(checkCbExceptions.Items.Count - 1, true);
					}
				}

				for (int i = 0; i < checkCbExceptions.Items.Count; i++)
				{
					if (rule.ExceptFor.Contains(checkCbExceptions.Items[i].ToString()))
					{
						checkCbExceptions.SetItemChecked(i, true);
					}
				}
			}
		}

		/// <summary>
		/// Lists every concrete number the current condition can match as exception candidates.
		/// Each "?" counts as a range 0 to 9, so "12???" yields 1000 entries. Above 10000 the list
		/// stays empty and a message asks for a narrower condition, unless the user's licence has
		/// one particular ID or performanceOptimized is false.
		/// </summary>
		private void FillExceptForCombo(bool performanceOptimized = true)
		{
			checkCbExceptions.Items.Clear();
			string Expression = checkMore.Checked ? BuildExpressionFromCombos() : txtBed.Text;
			string pattern2 = Expression.Replace("?", "[0-9]");
			IEnumerable<string> strs = GetStringsForRegex(pattern2);

			
			var optimized = Globals.UserLicence != null && Globals.UserLicence.ID == "9375896";
			if (performanceOptimized && !optimized && strs.Count() > 10000)
			{
				MessageBox.Show("Bedingung zu groß. Um Ausnahmen von der Bedingung wählen zu können muss diese konkreter sein.");
			}
			else
			{
				foreach (string s in strs) checkCbExceptions.Items.Add(s);
			}
		}

		/// <summary>
		/// Expands an expression into all strings it covers: literal text is appended to every
		/// string built so far and each single-digit range "[a-b]" multiplies them by its digits.
		/// Example: "1[2-3][0-9]" gives 20 strings, "120" to "139". Ranges with letters such as
		/// "[0-F]" do not match and stay literal text; a range whose start exceeds its end throws.
		/// </summary>
		static IEnumerable<string> GetStringsForRegex(string pattern)
		{
			var currentStrings = new List<string> { "" };
			var lastEnd = 0;

			foreach (Match m in regexRegex.Matches(pattern))
			{
				if (m.Index > lastEnd)
				{
					var capturedLastIndex = lastEnd;
					currentStrings = currentStrings.Select(s => s + pattern.Substring(capturedLastIndex, m.Index - capturedLastIndex)).ToList();
				}

				var from = int.Parse(m.Groups["From"].Value);
				var to = int.Parse(m.Groups["To"].Value);

				if (from > to)
					throw new InvalidOperationException();

				currentStrings = currentStrings.SelectMany(s => Enumerable.Range(from, to - from + 1), (s, i) => s + i.ToString()).ToList();

				lastEnd = m.Index + m.Length;
			}

			if (lastEnd < pattern.Length)
			{
				try
				{
					var capturedLastIndex = lastEnd;
					currentStrings = currentStrings.Select(s => s + pattern.Substring(capturedLastIndex)).ToList();
				}
				catch (OutOfMemoryException)
				{
					// Running out of memory while appending the trailing text yields an empty
					// list.
					return new List<string>();
				}
			}
			return currentStrings;
		}

		/// <summary>
		/// Matches one range of single decimal digits and captures its bounds as From and To.
		/// </summary>
		private static Regex regexRegex = new Regex(@"\[(?<From>\d)-(?<To>\d)]", RegexOptions.Compiled);

		private void delExceptFor_Click(object sender, EventArgs e)
		{
			DeleteExceptFor();
		}

		private void checkCbExceptions_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				DeleteExceptFor();
			}
		}

		/// <summary>
		/// Clears the selected rule's exceptions and the combo text; without a selected rule
		/// nothing changes.
		/// </summary>
		private void DeleteExceptFor()
		{
			Rule rule = GetCurRule();
			if (rule != null)
			{
				rule.ExceptFor.Clear();
				checkCbExceptions.Text = String.Empty;
			}
		}

		/// <summary>
		/// Leaving the exceptions box applies all inputs, not only the exceptions, to the selected
		/// rule.
		/// </summary>
		private void checkCbExceptions_Leave(object sender, EventArgs e)
		{
			SetRuleProperties(GetCurRule());
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls, sets their layout and wires their events. cbActionWhat gets three
		/// types here; the fourth comes from LoadProFeatures.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRules));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbWhat = new System.Windows.Forms.ComboBox();
			this.btnDublicateRule = new System.Windows.Forms.Button();
			this.btnFromData = new System.Windows.Forms.Button();
			this.btnRenameRule = new System.Windows.Forms.Button();
			this.lblSek = new System.Windows.Forms.Label();
			this.nrReload = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.txtSubRic = new System.Windows.Forms.TextBox();
			this.lblWhat = new System.Windows.Forms.Label();
			this.txtBed = new System.Windows.Forms.TextBox();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.checkMore = new System.Windows.Forms.CheckBox();
			this.lvBed = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsbRename = new System.Windows.Forms.ToolStripMenuItem();
			this.dublizierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.imglistCondition = new System.Windows.Forms.ImageList(this.components);
			this.button19 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cbRegelTyp = new System.Windows.Forms.ComboBox();
			this.lvActions = new System.Windows.Forms.ListView();
			this.colName2 = new System.Windows.Forms.ColumnHeader();
			this.col2 = new System.Windows.Forms.ColumnHeader();
			this.colMore = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ausführenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.entfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imglistAction = new System.Windows.Forms.ImageList(this.components);
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rbSelect = new System.Windows.Forms.RadioButton();
			this.rbManuell = new System.Windows.Forms.RadioButton();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.btnActionWhat2 = new System.Windows.Forms.Button();
			this.btnParam = new System.Windows.Forms.Button();
			this.cbDurationEinheit = new System.Windows.Forms.ComboBox();
			this.txtDuration = new System.Windows.Forms.TextBox();
			this.lblDuration = new System.Windows.Forms.Label();
			this.btnAddAction = new System.Windows.Forms.Button();
			this.btnDir = new System.Windows.Forms.Button();
			this.btnConfig = new System.Windows.Forms.Button();
			this.checkRausch = new System.Windows.Forms.CheckBox();
			this.cbTime = new System.Windows.Forms.ComboBox();
			this.txtTime = new System.Windows.Forms.TextBox();
			this.checkZeit = new System.Windows.Forms.CheckBox();
			this.cbActionWhat2 = new System.Windows.Forms.ComboBox();
			this.btnDot = new System.Windows.Forms.Button();
			this.txtCustomAction = new System.Windows.Forms.TextBox();
			this.cbActionWhat = new System.Windows.Forms.ComboBox();
			this.btnTestit = new System.Windows.Forms.Button();
			this.gbBed = new System.Windows.Forms.GroupBox();
			this.lblExceptions = new System.Windows.Forms.Label();
			this.checkCbExceptions = new CheckedComboBox();
			this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.delExceptFor = new System.Windows.Forms.ToolStripMenuItem();
			this.btnExpressionEditor = new System.Windows.Forms.Button();
			this.rtbMeldungstextContains = new System.Windows.Forms.RichTextBox();
			this.lblMeldungstextContains = new System.Windows.Forms.Label();
			this.lblStatusText = new System.Windows.Forms.Label();
			this.lblSub = new System.Windows.Forms.Label();
			this.cbDirection = new System.Windows.Forms.ComboBox();
			this.cbStatus = new System.Windows.Forms.ComboBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnAddRule = new System.Windows.Forms.Button();
			this.gbZ8 = new System.Windows.Forms.GroupBox();
			this.cbZ8Fill = new System.Windows.Forms.ComboBox();
			this.cbZ8 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txt8t = new System.Windows.Forms.TextBox();
			this.txt8f = new System.Windows.Forms.TextBox();
			this.gbZ7 = new System.Windows.Forms.GroupBox();
			this.cbZ7Fill = new System.Windows.Forms.ComboBox();
			this.cbZ7 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txt7t = new System.Windows.Forms.TextBox();
			this.txt7f = new System.Windows.Forms.TextBox();
			this.gbZ6 = new System.Windows.Forms.GroupBox();
			this.cbZ6Fill = new System.Windows.Forms.ComboBox();
			this.cbZ6 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txt6t = new System.Windows.Forms.TextBox();
			this.txt6f = new System.Windows.Forms.TextBox();
			this.gbZ5 = new System.Windows.Forms.GroupBox();
			this.cbZ5Fill = new System.Windows.Forms.ComboBox();
			this.cbZ5 = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txt5t = new System.Windows.Forms.TextBox();
			this.txt5f = new System.Windows.Forms.TextBox();
			this.gbZ4 = new System.Windows.Forms.GroupBox();
			this.cbZ4Fill = new System.Windows.Forms.ComboBox();
			this.cbZ4 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txt4t = new System.Windows.Forms.TextBox();
			this.txt4f = new System.Windows.Forms.TextBox();
			this.gbZ3 = new System.Windows.Forms.GroupBox();
			this.cbZ3Fill = new System.Windows.Forms.ComboBox();
			this.cbZ3 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txt3t = new System.Windows.Forms.TextBox();
			this.txt3f = new System.Windows.Forms.TextBox();
			this.gbZ2 = new System.Windows.Forms.GroupBox();
			this.cbZ2Fill = new System.Windows.Forms.ComboBox();
			this.cbZ2 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txt2t = new System.Windows.Forms.TextBox();
			this.txt2f = new System.Windows.Forms.TextBox();
			this.gbZ1 = new System.Windows.Forms.GroupBox();
			this.cbZ1Fill = new System.Windows.Forms.ComboBox();
			this.cbZ1 = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txt1t = new System.Windows.Forms.TextBox();
			this.txt1f = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblDots = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nrReload)).BeginInit();
			this.contextMenuStrip2.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.gbBed.SuspendLayout();
			this.contextMenuStrip3.SuspendLayout();
			this.gbZ8.SuspendLayout();
			this.gbZ7.SuspendLayout();
			this.gbZ6.SuspendLayout();
			this.gbZ5.SuspendLayout();
			this.gbZ4.SuspendLayout();
			this.gbZ3.SuspendLayout();
			this.gbZ2.SuspendLayout();
			this.gbZ1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lblDots);
			this.groupBox2.Controls.Add(this.cbWhat);
			this.groupBox2.Controls.Add(this.btnDublicateRule);
			this.groupBox2.Controls.Add(this.btnFromData);
			this.groupBox2.Controls.Add(this.btnRenameRule);
			this.groupBox2.Controls.Add(this.lblSek);
			this.groupBox2.Controls.Add(this.nrReload);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.txtSubRic);
			this.groupBox2.Controls.Add(this.lblWhat);
			this.groupBox2.Controls.Add(this.txtBed);
			this.groupBox2.Controls.Add(this.btnUp);
			this.groupBox2.Controls.Add(this.btnDown);
			this.groupBox2.Controls.Add(this.checkMore);
			this.groupBox2.Controls.Add(this.lvBed);
			this.groupBox2.Controls.Add(this.button19);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.cbRegelTyp);
			this.groupBox2.Controls.Add(this.lvActions);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Controls.Add(this.groupBox6);
			this.groupBox2.Controls.Add(this.btnTestit);
			this.groupBox2.Controls.Add(this.gbBed);
			this.groupBox2.Location = new System.Drawing.Point(14, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(773, 528);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Regeln";
			// 
			// cbWhat
			// 
			this.cbWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWhat.FormattingEnabled = true;
			this.cbWhat.Location = new System.Drawing.Point(546, -3);
			this.cbWhat.Name = "cbWhat";
			this.cbWhat.Size = new System.Drawing.Size(58, 21);
			this.cbWhat.TabIndex = 15;
			// 
			// btnDublicateRule
			// 
			this.btnDublicateRule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnDublicateRule.Image = global::Demo.Properties.Resources.application_double;
			this.btnDublicateRule.Location = new System.Drawing.Point(732, 265);
			this.btnDublicateRule.Name = "btnDublicateRule";
			this.btnDublicateRule.Size = new System.Drawing.Size(23, 23);
			this.btnDublicateRule.TabIndex = 65;
			this.toolTip1.SetToolTip(this.btnDublicateRule, "Regel duplizieren");
			this.btnDublicateRule.UseVisualStyleBackColor = true;
			this.btnDublicateRule.Click += new System.EventHandler(this.btnDublicateRule_Click);
			// 
			// btnFromData
			// 
			this.btnFromData.Location = new System.Drawing.Point(734, 38);
			this.btnFromData.Name = "btnFromData";
			this.btnFromData.Size = new System.Drawing.Size(31, 23);
			this.btnFromData.TabIndex = 64;
			this.btnFromData.Text = "...";
			this.btnFromData.UseVisualStyleBackColor = true;
			this.btnFromData.Click += new System.EventHandler(this.btnFromData_Click);
			// 
			// btnRenameRule
			// 
			this.btnRenameRule.Image = global::Demo.Properties.Resources.text_signature;
			this.btnRenameRule.Location = new System.Drawing.Point(732, 236);
			this.btnRenameRule.Name = "btnRenameRule";
			this.btnRenameRule.Size = new System.Drawing.Size(23, 23);
			this.btnRenameRule.TabIndex = 63;
			this.toolTip1.SetToolTip(this.btnRenameRule, "Bedingung umbenennen");
			this.btnRenameRule.UseVisualStyleBackColor = true;
			this.btnRenameRule.Click += new System.EventHandler(this.btnRenameRule_Click);
			// 
			// lblSek
			// 
			this.lblSek.AutoSize = true;
			this.lblSek.Location = new System.Drawing.Point(671, 29);
			this.lblSek.Name = "lblSek";
			this.lblSek.Size = new System.Drawing.Size(56, 13);
			this.lblSek.TabIndex = 62;
			this.lblSek.Text = "Sekunden";
			// 
			// nrReload
			// 
			this.nrReload.Location = new System.Drawing.Point(619, 25);
			this.nrReload.Maximum = new decimal(new int[] {
			999,
			0,
			0,
			0});
			this.nrReload.Name = "nrReload";
			this.nrReload.Size = new System.Drawing.Size(43, 20);
			this.nrReload.TabIndex = 61;
			this.nrReload.Validated += new System.EventHandler(this.nrReload_Validated);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(543, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(73, 13);
			this.label5.TabIndex = 60;
			this.label5.Text = "Reloadsperre:";
			// 
			// txtSubRic
			// 
			this.txtSubRic.Location = new System.Drawing.Point(740, -3);
			this.txtSubRic.Name = "txtSubRic";
			this.txtSubRic.Size = new System.Drawing.Size(25, 20);
			this.txtSubRic.TabIndex = 59;
			// 
			// lblWhat
			// 
			this.lblWhat.AutoSize = true;
			this.lblWhat.Location = new System.Drawing.Point(571, 0);
			this.lblWhat.Name = "lblWhat";
			this.lblWhat.Size = new System.Drawing.Size(36, 13);
			this.lblWhat.TabIndex = 58;
			this.lblWhat.Text = "Folge:";
			// 
			// txtBed
			// 
			this.txtBed.Location = new System.Drawing.Point(612, -3);
			this.txtBed.Name = "txtBed";
			this.txtBed.Size = new System.Drawing.Size(122, 20);
			this.txtBed.TabIndex = 57;
			this.txtBed.Leave += new System.EventHandler(this.txtBed_Leave);
			// 
			// btnUp
			// 
			this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnUp.Image = global::Demo.Properties.Resources.up;
			this.btnUp.Location = new System.Drawing.Point(732, 470);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(23, 23);
			this.btnUp.TabIndex = 56;
			this.toolTip1.SetToolTip(this.btnUp, "nach oben");
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnDown.Image = global::Demo.Properties.Resources.down;
			this.btnDown.Location = new System.Drawing.Point(732, 499);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(23, 23);
			this.btnDown.TabIndex = 55;
			this.toolTip1.SetToolTip(this.btnDown, "nach unten");
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// checkMore
			// 
			this.checkMore.AutoSize = true;
			this.checkMore.Enabled = false;
			this.checkMore.Location = new System.Drawing.Point(218, 26);
			this.checkMore.Name = "checkMore";
			this.checkMore.Size = new System.Drawing.Size(111, 17);
			this.checkMore.TabIndex = 40;
			this.checkMore.Text = "Erweiterte Ansicht";
			this.checkMore.UseVisualStyleBackColor = true;
			this.checkMore.CheckedChanged += new System.EventHandler(this.checkMore_CheckedChanged);
			// 
			// lvBed
			// 
			this.lvBed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.lvBed.ContextMenuStrip = this.contextMenuStrip2;
			this.lvBed.FullRowSelect = true;
			this.lvBed.GridLines = true;
			this.lvBed.HideSelection = false;
			this.lvBed.LargeImageList = this.imglistCondition;
			this.lvBed.Location = new System.Drawing.Point(19, 217);
			this.lvBed.MultiSelect = false;
			this.lvBed.Name = "lvBed";
			this.lvBed.Size = new System.Drawing.Size(707, 100);
			this.lvBed.SmallImageList = this.imglistCondition;
			this.lvBed.TabIndex = 54;
			this.lvBed.UseCompatibleStateImageBehavior = false;
			this.lvBed.View = System.Windows.Forms.View.Details;
			this.lvBed.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvBed_ColumnClick);
			this.lvBed.Click += new System.EventHandler(this.listView2_Click);
			this.lvBed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvBed_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 150;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Ausdruck";
			this.columnHeader2.Width = 246;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Bedingung";
			this.columnHeader3.Width = 307;
			// 
			// contextMenuStrip2
			// 
			this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbRename,
			this.dublizierenToolStripMenuItem,
			this.toolStripMenuItem1});
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			this.contextMenuStrip2.Size = new System.Drawing.Size(147, 70);
			// 
			// tsbRename
			// 
			this.tsbRename.Image = global::Demo.Properties.Resources.text_signature;
			this.tsbRename.Name = "tsbRename";
			this.tsbRename.Size = new System.Drawing.Size(146, 22);
			this.tsbRename.Text = "&Umbenennen";
			this.tsbRename.Click += new System.EventHandler(this.tsbRename_Click);
			// 
			// dublizierenToolStripMenuItem
			// 
			this.dublizierenToolStripMenuItem.Image = global::Demo.Properties.Resources.application_double;
			this.dublizierenToolStripMenuItem.Name = "dublizierenToolStripMenuItem";
			this.dublizierenToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.dublizierenToolStripMenuItem.Text = "Duplizieren";
			this.dublizierenToolStripMenuItem.Click += new System.EventHandler(this.dublizierenToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Image = global::Demo.Properties.Resources.delete;
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
			this.toolStripMenuItem1.Text = "Entfernen";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			// 
			// imglistCondition
			// 
			this.imglistCondition.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistCondition.ImageStream")));
			this.imglistCondition.TransparentColor = System.Drawing.Color.Transparent;
			this.imglistCondition.Images.SetKeyName(0, "pilcrow.png");
			// 
			// button19
			// 
			this.button19.Image = global::Demo.Properties.Resources.delete;
			this.button19.Location = new System.Drawing.Point(732, 294);
			this.button19.Name = "button19";
			this.button19.Size = new System.Drawing.Size(23, 23);
			this.button19.TabIndex = 53;
			this.toolTip1.SetToolTip(this.button19, "Bedingung löschen");
			this.button19.UseVisualStyleBackColor = true;
			this.button19.Click += new System.EventHandler(this.button19_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 37;
			this.label2.Text = "Regeltyp:";
			// 
			// cbRegelTyp
			// 
			this.cbRegelTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRegelTyp.FormattingEnabled = true;
			this.cbRegelTyp.Items.AddRange(new object[] {
			"ZVEI",
			"FMS",
			"POCSAG",
			"TETRA"});
			this.cbRegelTyp.Location = new System.Drawing.Point(81, 24);
			this.cbRegelTyp.Name = "cbRegelTyp";
			this.cbRegelTyp.Size = new System.Drawing.Size(121, 21);
			this.cbRegelTyp.TabIndex = 38;
			this.cbRegelTyp.SelectedIndexChanged += new System.EventHandler(this.cbRegelTyp_SelectedIndexChanged);
			// 
			// lvActions
			// 
			this.lvActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName2,
			this.col2,
			this.colMore});
			this.lvActions.ContextMenuStrip = this.contextMenuStrip1;
			this.lvActions.FullRowSelect = true;
			this.lvActions.GridLines = true;
			this.lvActions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvActions.HideSelection = false;
			this.lvActions.LargeImageList = this.imglistAction;
			this.lvActions.Location = new System.Drawing.Point(19, 422);
			this.lvActions.MultiSelect = false;
			this.lvActions.Name = "lvActions";
			this.lvActions.Size = new System.Drawing.Size(707, 100);
			this.lvActions.SmallImageList = this.imglistAction;
			this.lvActions.TabIndex = 39;
			this.lvActions.UseCompatibleStateImageBehavior = false;
			this.lvActions.View = System.Windows.Forms.View.Details;
			this.lvActions.Click += new System.EventHandler(this.lvActions_Click);
			this.lvActions.DoubleClick += new System.EventHandler(this.lvActions_DoubleClick);
			this.lvActions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvActions_KeyDown);
			// 
			// colName2
			// 
			this.colName2.Text = "Aktion";
			this.colName2.Width = 90;
			// 
			// col2
			// 
			this.col2.Text = "...";
			this.col2.Width = 200;
			// 
			// colMore
			// 
			this.colMore.Text = "...";
			this.colMore.Width = 413;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ausführenToolStripMenuItem,
			this.entfernenToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(130, 48);
			// 
			// ausführenToolStripMenuItem
			// 
			this.ausführenToolStripMenuItem.Image = global::Demo.Properties.Resources.launch;
			this.ausführenToolStripMenuItem.Name = "ausführenToolStripMenuItem";
			this.ausführenToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
			this.ausführenToolStripMenuItem.Text = "Ausführen";
			this.ausführenToolStripMenuItem.Click += new System.EventHandler(this.ausführenToolStripMenuItem_Click);
			// 
			// entfernenToolStripMenuItem
			// 
			this.entfernenToolStripMenuItem.Image = global::Demo.Properties.Resources.delete;
			this.entfernenToolStripMenuItem.Name = "entfernenToolStripMenuItem";
			this.entfernenToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
			this.entfernenToolStripMenuItem.Text = "Entfernen";
			this.entfernenToolStripMenuItem.Click += new System.EventHandler(this.entfernenToolStripMenuItem_Click);
			// 
			// imglistAction
			// 
			this.imglistAction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistAction.ImageStream")));
			this.imglistAction.TransparentColor = System.Drawing.Color.Transparent;
			this.imglistAction.Images.SetKeyName(0, "lightning.png");
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.rbSelect);
			this.groupBox4.Controls.Add(this.rbManuell);
			this.groupBox4.Location = new System.Drawing.Point(335, 7);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(210, 43);
			this.groupBox4.TabIndex = 42;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Eingabeart";
			this.groupBox4.Visible = false;
			// 
			// rbSelect
			// 
			this.rbSelect.AutoSize = true;
			this.rbSelect.Enabled = false;
			this.rbSelect.Location = new System.Drawing.Point(89, 19);
			this.rbSelect.Name = "rbSelect";
			this.rbSelect.Size = new System.Drawing.Size(113, 17);
			this.rbSelect.TabIndex = 24;
			this.rbSelect.TabStop = true;
			this.rbSelect.Text = "Aus Datenbestand";
			this.rbSelect.UseVisualStyleBackColor = true;
			this.rbSelect.Visible = false;
			// 
			// rbManuell
			// 
			this.rbManuell.AutoSize = true;
			this.rbManuell.Location = new System.Drawing.Point(21, 19);
			this.rbManuell.Name = "rbManuell";
			this.rbManuell.Size = new System.Drawing.Size(62, 17);
			this.rbManuell.TabIndex = 23;
			this.rbManuell.TabStop = true;
			this.rbManuell.Text = "Manuell";
			this.rbManuell.UseVisualStyleBackColor = true;
			this.rbManuell.Visible = false;
			this.rbManuell.CheckedChanged += new System.EventHandler(this.rbManuell_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.btnActionWhat2);
			this.groupBox6.Controls.Add(this.btnParam);
			this.groupBox6.Controls.Add(this.cbDurationEinheit);
			this.groupBox6.Controls.Add(this.txtDuration);
			this.groupBox6.Controls.Add(this.lblDuration);
			this.groupBox6.Controls.Add(this.btnAddAction);
			this.groupBox6.Controls.Add(this.btnDir);
			this.groupBox6.Controls.Add(this.btnConfig);
			this.groupBox6.Controls.Add(this.checkRausch);
			this.groupBox6.Controls.Add(this.cbTime);
			this.groupBox6.Controls.Add(this.txtTime);
			this.groupBox6.Controls.Add(this.checkZeit);
			this.groupBox6.Controls.Add(this.cbActionWhat2);
			this.groupBox6.Controls.Add(this.btnDot);
			this.groupBox6.Controls.Add(this.txtCustomAction);
			this.groupBox6.Controls.Add(this.cbActionWhat);
			this.groupBox6.Location = new System.Drawing.Point(19, 323);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(705, 85);
			this.groupBox6.TabIndex = 43;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Aktion";
			// 
			// btnActionWhat2
			// 
			this.btnActionWhat2.BackColor = System.Drawing.Color.White;
			this.btnActionWhat2.Location = new System.Drawing.Point(153, -2);
			this.btnActionWhat2.Name = "btnActionWhat2";
			this.btnActionWhat2.Size = new System.Drawing.Size(170, 23);
			this.btnActionWhat2.TabIndex = 22;
			this.btnActionWhat2.Text = "Aktion wählen...";
			this.btnActionWhat2.UseVisualStyleBackColor = false;
			this.btnActionWhat2.Visible = false;
			// 
			// btnParam
			// 
			this.btnParam.Location = new System.Drawing.Point(502, 27);
			this.btnParam.Name = "btnParam";
			this.btnParam.Size = new System.Drawing.Size(76, 23);
			this.btnParam.TabIndex = 21;
			this.btnParam.Text = "Parameter...";
			this.btnParam.UseVisualStyleBackColor = true;
			this.btnParam.Click += new System.EventHandler(this.btnParam_Click);
			// 
			// cbDurationEinheit
			// 
			this.cbDurationEinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDurationEinheit.FormattingEnabled = true;
			this.cbDurationEinheit.Items.AddRange(new object[] {
			"s",
			"m",
			"h"});
			this.cbDurationEinheit.Location = new System.Drawing.Point(423, 52);
			this.cbDurationEinheit.Name = "cbDurationEinheit";
			this.cbDurationEinheit.Size = new System.Drawing.Size(40, 21);
			this.cbDurationEinheit.TabIndex = 20;
			this.cbDurationEinheit.Visible = false;
			// 
			// txtDuration
			// 
			this.txtDuration.Location = new System.Drawing.Point(370, 53);
			this.txtDuration.Name = "txtDuration";
			this.txtDuration.Size = new System.Drawing.Size(47, 20);
			this.txtDuration.TabIndex = 19;
			this.txtDuration.Visible = false;
			// 
			// lblDuration
			// 
			this.lblDuration.AutoSize = true;
			this.lblDuration.Location = new System.Drawing.Point(329, 58);
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.Size = new System.Drawing.Size(39, 13);
			this.lblDuration.TabIndex = 18;
			this.lblDuration.Text = "Dauer:";
			this.lblDuration.Visible = false;
			// 
			// btnAddAction
			// 
			this.btnAddAction.Location = new System.Drawing.Point(623, 56);
			this.btnAddAction.Name = "btnAddAction";
			this.btnAddAction.Size = new System.Drawing.Size(75, 23);
			this.btnAddAction.TabIndex = 17;
			this.btnAddAction.Text = "&Speichern";
			this.btnAddAction.UseVisualStyleBackColor = true;
			this.btnAddAction.Click += new System.EventHandler(this.btnAddAction_Click);
			// 
			// btnDir
			// 
			this.btnDir.Location = new System.Drawing.Point(332, 26);
			this.btnDir.Name = "btnDir";
			this.btnDir.Size = new System.Drawing.Size(90, 23);
			this.btnDir.TabIndex = 9;
			this.btnDir.Text = "Pfad...";
			this.btnDir.UseVisualStyleBackColor = true;
			this.btnDir.Click += new System.EventHandler(this.btnDir_Click);
			// 
			// btnConfig
			// 
			this.btnConfig.Location = new System.Drawing.Point(332, 26);
			this.btnConfig.Name = "btnConfig";
			this.btnConfig.Size = new System.Drawing.Size(90, 23);
			this.btnConfig.TabIndex = 8;
			this.btnConfig.Text = "Einstellungen...";
			this.btnConfig.UseVisualStyleBackColor = true;
			this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
			// 
			// checkRausch
			// 
			this.checkRausch.AutoSize = true;
			this.checkRausch.Location = new System.Drawing.Point(518, 60);
			this.checkRausch.Name = "checkRausch";
			this.checkRausch.Size = new System.Drawing.Size(92, 17);
			this.checkRausch.TabIndex = 7;
			this.checkRausch.Text = "Rauschsperre";
			this.checkRausch.UseVisualStyleBackColor = true;
			this.checkRausch.Visible = false;
			// 
			// cbTime
			// 
			this.cbTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTime.FormattingEnabled = true;
			this.cbTime.Items.AddRange(new object[] {
			"ms",
			"s",
			"m",
			"h"});
			this.cbTime.Location = new System.Drawing.Point(244, 53);
			this.cbTime.Name = "cbTime";
			this.cbTime.Size = new System.Drawing.Size(40, 21);
			this.cbTime.TabIndex = 6;
			// 
			// txtTime
			// 
			this.txtTime.Location = new System.Drawing.Point(153, 54);
			this.txtTime.Name = "txtTime";
			this.txtTime.Size = new System.Drawing.Size(85, 20);
			this.txtTime.TabIndex = 5;
			// 
			// checkZeit
			// 
			this.checkZeit.AutoSize = true;
			this.checkZeit.Location = new System.Drawing.Point(15, 57);
			this.checkZeit.Name = "checkZeit";
			this.checkZeit.Size = new System.Drawing.Size(138, 17);
			this.checkZeit.TabIndex = 4;
			this.checkZeit.Text = "Zeitverzögert ausführen";
			this.checkZeit.UseVisualStyleBackColor = true;
			this.checkZeit.CheckStateChanged += new System.EventHandler(this.checkZeit_CheckedChanged);
			// 
			// cbActionWhat2
			// 
			this.cbActionWhat2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbActionWhat2.FormattingEnabled = true;
			this.cbActionWhat2.Location = new System.Drawing.Point(153, 27);
			this.cbActionWhat2.Name = "cbActionWhat2";
			this.cbActionWhat2.Size = new System.Drawing.Size(170, 21);
			this.cbActionWhat2.TabIndex = 3;
			this.cbActionWhat2.SelectedIndexChanged += new System.EventHandler(this.cbActionWhat2_SelectedIndexChanged);
			// 
			// btnDot
			// 
			this.btnDot.Location = new System.Drawing.Point(470, 27);
			this.btnDot.Name = "btnDot";
			this.btnDot.Size = new System.Drawing.Size(26, 23);
			this.btnDot.TabIndex = 2;
			this.btnDot.Text = "...";
			this.btnDot.UseVisualStyleBackColor = true;
			this.btnDot.Click += new System.EventHandler(this.btnDot_Click);
			// 
			// txtCustomAction
			// 
			this.txtCustomAction.Location = new System.Drawing.Point(347, 28);
			this.txtCustomAction.Name = "txtCustomAction";
			this.txtCustomAction.Size = new System.Drawing.Size(117, 20);
			this.txtCustomAction.TabIndex = 1;
			// 
			// cbActionWhat
			// 
			this.cbActionWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbActionWhat.FormattingEnabled = true;
			this.cbActionWhat.Items.AddRange(new object[] {
			"Abspielen",
			"Ausführen",
			"Plugin"});
			this.cbActionWhat.Location = new System.Drawing.Point(15, 27);
			this.cbActionWhat.Name = "cbActionWhat";
			this.cbActionWhat.Size = new System.Drawing.Size(121, 21);
			this.cbActionWhat.TabIndex = 0;
			this.cbActionWhat.SelectedIndexChanged += new System.EventHandler(this.cbActionWhat_SelectedIndexChanged);
			// 
			// btnTestit
			// 
			this.btnTestit.Image = global::Demo.Properties.Resources.launch;
			this.btnTestit.Location = new System.Drawing.Point(732, 422);
			this.btnTestit.Name = "btnTestit";
			this.btnTestit.Size = new System.Drawing.Size(23, 23);
			this.btnTestit.TabIndex = 44;
			this.toolTip1.SetToolTip(this.btnTestit, "Aktion testen");
			this.btnTestit.UseVisualStyleBackColor = true;
			this.btnTestit.Click += new System.EventHandler(this.btnTestit_Click);
			// 
			// gbBed
			// 
			this.gbBed.Controls.Add(this.lblExceptions);
			this.gbBed.Controls.Add(this.checkCbExceptions);
			this.gbBed.Controls.Add(this.btnExpressionEditor);
			this.gbBed.Controls.Add(this.rtbMeldungstextContains);
			this.gbBed.Controls.Add(this.lblMeldungstextContains);
			this.gbBed.Controls.Add(this.lblStatusText);
			this.gbBed.Controls.Add(this.lblSub);
			this.gbBed.Controls.Add(this.cbDirection);
			this.gbBed.Controls.Add(this.cbStatus);
			this.gbBed.Controls.Add(this.lblStatus);
			this.gbBed.Controls.Add(this.btnAddRule);
			this.gbBed.Controls.Add(this.gbZ8);
			this.gbBed.Controls.Add(this.gbZ7);
			this.gbBed.Controls.Add(this.gbZ6);
			this.gbBed.Controls.Add(this.gbZ5);
			this.gbBed.Controls.Add(this.gbZ4);
			this.gbBed.Controls.Add(this.gbZ3);
			this.gbBed.Controls.Add(this.gbZ2);
			this.gbBed.Controls.Add(this.gbZ1);
			this.gbBed.Location = new System.Drawing.Point(19, 56);
			this.gbBed.Name = "gbBed";
			this.gbBed.Size = new System.Drawing.Size(707, 155);
			this.gbBed.TabIndex = 45;
			this.gbBed.TabStop = false;
			this.gbBed.Text = "Bedingung";
			// 
			// lblExceptions
			// 
			this.lblExceptions.AutoSize = true;
			this.lblExceptions.Location = new System.Drawing.Point(6, 102);
			this.lblExceptions.Name = "lblExceptions";
			this.lblExceptions.Size = new System.Drawing.Size(66, 13);
			this.lblExceptions.TabIndex = 16;
			this.lblExceptions.Text = "Ausnahmen:";
			// 
			// checkCbExceptions
			// 
			this.checkCbExceptions.CheckOnClick = true;
			this.checkCbExceptions.ContextMenuStrip = this.contextMenuStrip3;
			this.checkCbExceptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.checkCbExceptions.DropDownHeight = 1;
			this.checkCbExceptions.FormattingEnabled = true;
			this.checkCbExceptions.IntegralHeight = false;
			this.checkCbExceptions.Location = new System.Drawing.Point(20, 118);
			this.checkCbExceptions.Name = "checkCbExceptions";
			this.checkCbExceptions.Size = new System.Drawing.Size(246, 21);
			this.checkCbExceptions.TabIndex = 15;
			this.checkCbExceptions.ValueSeparator = ", ";
			this.checkCbExceptions.DropDown += new System.EventHandler(this.checkCbExceptions_DropDown);
			this.checkCbExceptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkCbExceptions_KeyDown);
			this.checkCbExceptions.Leave += new System.EventHandler(this.checkCbExceptions_Leave);
			// 
			// contextMenuStrip3
			// 
			this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.delExceptFor});
			this.contextMenuStrip3.Name = "contextMenuStrip3";
			this.contextMenuStrip3.Size = new System.Drawing.Size(119, 26);
			// 
			// delExceptFor
			// 
			this.delExceptFor.Name = "delExceptFor";
			this.delExceptFor.Size = new System.Drawing.Size(118, 22);
			this.delExceptFor.Text = "Löschen";
			this.delExceptFor.Click += new System.EventHandler(this.delExceptFor_Click);
			// 
			// btnExpressionEditor
			// 
			this.btnExpressionEditor.Location = new System.Drawing.Point(638, 110);
			this.btnExpressionEditor.Name = "btnExpressionEditor";
			this.btnExpressionEditor.Size = new System.Drawing.Size(30, 23);
			this.btnExpressionEditor.TabIndex = 26;
			this.btnExpressionEditor.Text = "...";
			this.btnExpressionEditor.UseVisualStyleBackColor = true;
			this.btnExpressionEditor.Visible = false;
			this.btnExpressionEditor.Click += new System.EventHandler(this.btnExpressionEditor_Click);
			// 
			// rtbMeldungstextContains
			// 
			this.rtbMeldungstextContains.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rtbMeldungstextContains.DetectUrls = false;
			this.rtbMeldungstextContains.Location = new System.Drawing.Point(455, 112);
			this.rtbMeldungstextContains.Multiline = false;
			this.rtbMeldungstextContains.Name = "rtbMeldungstextContains";
			this.rtbMeldungstextContains.Size = new System.Drawing.Size(177, 20);
			this.rtbMeldungstextContains.TabIndex = 25;
			this.rtbMeldungstextContains.Text = "";
			this.rtbMeldungstextContains.WordWrap = false;
			this.rtbMeldungstextContains.TextChanged += new System.EventHandler(this.rtbMeldungstextContains_TextChanged);
			this.rtbMeldungstextContains.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbMeldungstextContains_KeyDown);
			// 
			// lblMeldungstextContains
			// 
			this.lblMeldungstextContains.AutoSize = true;
			this.lblMeldungstextContains.Location = new System.Drawing.Point(347, 115);
			this.lblMeldungstextContains.Name = "lblMeldungstextContains";
			this.lblMeldungstextContains.Size = new System.Drawing.Size(111, 13);
			this.lblMeldungstextContains.TabIndex = 23;
			this.lblMeldungstextContains.Text = "Meldungstext enthält: ";
			// 
			// lblStatusText
			// 
			this.lblStatusText.AutoSize = true;
			this.lblStatusText.Location = new System.Drawing.Point(269, 115);
			this.lblStatusText.Name = "lblStatusText";
			this.lblStatusText.Size = new System.Drawing.Size(22, 13);
			this.lblStatusText.TabIndex = 22;
			this.lblStatusText.Text = "(...)";
			// 
			// lblSub
			// 
			this.lblSub.AutoSize = true;
			this.lblSub.Location = new System.Drawing.Point(620, 12);
			this.lblSub.Name = "lblSub";
			this.lblSub.Size = new System.Drawing.Size(29, 13);
			this.lblSub.TabIndex = 21;
			this.lblSub.Text = "Sub:";
			// 
			// cbDirection
			// 
			this.cbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDirection.FormattingEnabled = true;
			this.cbDirection.Items.AddRange(new object[] {
			"Fahrzeug",
			"Leitstelle"});
			this.cbDirection.Location = new System.Drawing.Point(132, 112);
			this.cbDirection.Name = "cbDirection";
			this.cbDirection.Size = new System.Drawing.Size(80, 21);
			this.cbDirection.TabIndex = 20;
			this.cbDirection.SelectedIndexChanged += new System.EventHandler(this.cbDirection_SelectedIndexChanged);
			// 
			// cbStatus
			// 
			this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStatus.FormattingEnabled = true;
			this.cbStatus.Location = new System.Drawing.Point(218, 112);
			this.cbStatus.Name = "cbStatus";
			this.cbStatus.Size = new System.Drawing.Size(42, 21);
			this.cbStatus.TabIndex = 18;
			this.cbStatus.SelectedIndexChanged += new System.EventHandler(this.cbStatus_SelectedIndexChanged);
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(16, 115);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(110, 13);
			this.lblStatus.TabIndex = 17;
			this.lblStatus.Text = "Status kommend von:";
			// 
			// btnAddRule
			// 
			this.btnAddRule.Location = new System.Drawing.Point(623, 126);
			this.btnAddRule.Name = "btnAddRule";
			this.btnAddRule.Size = new System.Drawing.Size(75, 23);
			this.btnAddRule.TabIndex = 16;
			this.btnAddRule.Text = "Anlegen";
			this.btnAddRule.UseVisualStyleBackColor = true;
			this.btnAddRule.Click += new System.EventHandler(this.btnAddRule_Click);
			// 
			// gbZ8
			// 
			this.gbZ8.Controls.Add(this.cbZ8Fill);
			this.gbZ8.Controls.Add(this.cbZ8);
			this.gbZ8.Controls.Add(this.label4);
			this.gbZ8.Controls.Add(this.txt8t);
			this.gbZ8.Controls.Add(this.txt8f);
			this.gbZ8.Location = new System.Drawing.Point(602, 20);
			this.gbZ8.Name = "gbZ8";
			this.gbZ8.Size = new System.Drawing.Size(78, 71);
			this.gbZ8.TabIndex = 14;
			this.gbZ8.TabStop = false;
			// 
			// cbZ8Fill
			// 
			this.cbZ8Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ8Fill.FormattingEnabled = true;
			this.cbZ8Fill.Location = new System.Drawing.Point(21, 44);
			this.cbZ8Fill.Name = "cbZ8Fill";
			this.cbZ8Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ8Fill.TabIndex = 11;
			// 
			// cbZ8
			// 
			this.cbZ8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ8.FormattingEnabled = true;
			this.cbZ8.Location = new System.Drawing.Point(6, 9);
			this.cbZ8.Name = "cbZ8";
			this.cbZ8.Size = new System.Drawing.Size(66, 21);
			this.cbZ8.TabIndex = 17;
			this.cbZ8.SelectedIndexChanged += new System.EventHandler(this.cbZ8_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(10, 13);
			this.label4.TabIndex = 14;
			this.label4.Text = "-";
			// 
			// txt8t
			// 
			this.txt8t.Location = new System.Drawing.Point(48, 45);
			this.txt8t.Name = "txt8t";
			this.txt8t.Size = new System.Drawing.Size(24, 20);
			this.txt8t.TabIndex = 6;
			this.txt8t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt8f
			// 
			this.txt8f.Location = new System.Drawing.Point(6, 45);
			this.txt8f.Name = "txt8f";
			this.txt8f.Size = new System.Drawing.Size(24, 20);
			this.txt8f.TabIndex = 5;
			this.txt8f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbZ7
			// 
			this.gbZ7.Controls.Add(this.cbZ7Fill);
			this.gbZ7.Controls.Add(this.cbZ7);
			this.gbZ7.Controls.Add(this.label3);
			this.gbZ7.Controls.Add(this.txt7t);
			this.gbZ7.Controls.Add(this.txt7f);
			this.gbZ7.Location = new System.Drawing.Point(518, 20);
			this.gbZ7.Name = "gbZ7";
			this.gbZ7.Size = new System.Drawing.Size(78, 71);
			this.gbZ7.TabIndex = 13;
			this.gbZ7.TabStop = false;
			// 
			// cbZ7Fill
			// 
			this.cbZ7Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ7Fill.FormattingEnabled = true;
			this.cbZ7Fill.Location = new System.Drawing.Point(21, 44);
			this.cbZ7Fill.Name = "cbZ7Fill";
			this.cbZ7Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ7Fill.TabIndex = 11;
			// 
			// cbZ7
			// 
			this.cbZ7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ7.FormattingEnabled = true;
			this.cbZ7.Location = new System.Drawing.Point(6, 9);
			this.cbZ7.Name = "cbZ7";
			this.cbZ7.Size = new System.Drawing.Size(66, 21);
			this.cbZ7.TabIndex = 16;
			this.cbZ7.SelectedIndexChanged += new System.EventHandler(this.cbZ7_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(34, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "-";
			// 
			// txt7t
			// 
			this.txt7t.Location = new System.Drawing.Point(48, 45);
			this.txt7t.Name = "txt7t";
			this.txt7t.Size = new System.Drawing.Size(24, 20);
			this.txt7t.TabIndex = 6;
			this.txt7t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt7f
			// 
			this.txt7f.Location = new System.Drawing.Point(6, 45);
			this.txt7f.Name = "txt7f";
			this.txt7f.Size = new System.Drawing.Size(24, 20);
			this.txt7f.TabIndex = 5;
			this.txt7f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbZ6
			// 
			this.gbZ6.Controls.Add(this.cbZ6Fill);
			this.gbZ6.Controls.Add(this.cbZ6);
			this.gbZ6.Controls.Add(this.label1);
			this.gbZ6.Controls.Add(this.txt6t);
			this.gbZ6.Controls.Add(this.txt6f);
			this.gbZ6.Location = new System.Drawing.Point(434, 20);
			this.gbZ6.Name = "gbZ6";
			this.gbZ6.Size = new System.Drawing.Size(78, 71);
			this.gbZ6.TabIndex = 12;
			this.gbZ6.TabStop = false;
			// 
			// cbZ6Fill
			// 
			this.cbZ6Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ6Fill.FormattingEnabled = true;
			this.cbZ6Fill.Location = new System.Drawing.Point(21, 44);
			this.cbZ6Fill.Name = "cbZ6Fill";
			this.cbZ6Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ6Fill.TabIndex = 11;
			// 
			// cbZ6
			// 
			this.cbZ6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ6.FormattingEnabled = true;
			this.cbZ6.Location = new System.Drawing.Point(6, 9);
			this.cbZ6.Name = "cbZ6";
			this.cbZ6.Size = new System.Drawing.Size(66, 21);
			this.cbZ6.TabIndex = 15;
			this.cbZ6.SelectedIndexChanged += new System.EventHandler(this.cbZ6_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(34, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 13);
			this.label1.TabIndex = 14;
			this.label1.Text = "-";
			// 
			// txt6t
			// 
			this.txt6t.Location = new System.Drawing.Point(48, 45);
			this.txt6t.Name = "txt6t";
			this.txt6t.Size = new System.Drawing.Size(24, 20);
			this.txt6t.TabIndex = 6;
			this.txt6t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt6f
			// 
			this.txt6f.Location = new System.Drawing.Point(6, 45);
			this.txt6f.Name = "txt6f";
			this.txt6f.Size = new System.Drawing.Size(24, 20);
			this.txt6f.TabIndex = 5;
			this.txt6f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbZ5
			// 
			this.gbZ5.Controls.Add(this.cbZ5Fill);
			this.gbZ5.Controls.Add(this.cbZ5);
			this.gbZ5.Controls.Add(this.label12);
			this.gbZ5.Controls.Add(this.txt5t);
			this.gbZ5.Controls.Add(this.txt5f);
			this.gbZ5.Location = new System.Drawing.Point(350, 20);
			this.gbZ5.Name = "gbZ5";
			this.gbZ5.Size = new System.Drawing.Size(78, 71);
			this.gbZ5.TabIndex = 11;
			this.gbZ5.TabStop = false;
			// 
			// cbZ5Fill
			// 
			this.cbZ5Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ5Fill.FormattingEnabled = true;
			this.cbZ5Fill.Location = new System.Drawing.Point(21, 44);
			this.cbZ5Fill.Name = "cbZ5Fill";
			this.cbZ5Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ5Fill.TabIndex = 11;
			// 
			// cbZ5
			// 
			this.cbZ5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ5.FormattingEnabled = true;
			this.cbZ5.Location = new System.Drawing.Point(6, 9);
			this.cbZ5.Name = "cbZ5";
			this.cbZ5.Size = new System.Drawing.Size(66, 21);
			this.cbZ5.TabIndex = 14;
			this.cbZ5.SelectedIndexChanged += new System.EventHandler(this.cbZ5_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(34, 48);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(10, 13);
			this.label12.TabIndex = 14;
			this.label12.Text = "-";
			// 
			// txt5t
			// 
			this.txt5t.Location = new System.Drawing.Point(48, 45);
			this.txt5t.Name = "txt5t";
			this.txt5t.Size = new System.Drawing.Size(24, 20);
			this.txt5t.TabIndex = 6;
			this.txt5t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt5f
			// 
			this.txt5f.Location = new System.Drawing.Point(6, 45);
			this.txt5f.Name = "txt5f";
			this.txt5f.Size = new System.Drawing.Size(24, 20);
			this.txt5f.TabIndex = 5;
			this.txt5f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbZ4
			// 
			this.gbZ4.Controls.Add(this.cbZ4Fill);
			this.gbZ4.Controls.Add(this.cbZ4);
			this.gbZ4.Controls.Add(this.label11);
			this.gbZ4.Controls.Add(this.txt4t);
			this.gbZ4.Controls.Add(this.txt4f);
			this.gbZ4.Location = new System.Drawing.Point(266, 20);
			this.gbZ4.Name = "gbZ4";
			this.gbZ4.Size = new System.Drawing.Size(78, 71);
			this.gbZ4.TabIndex = 10;
			this.gbZ4.TabStop = false;
			// 
			// cbZ4Fill
			// 
			this.cbZ4Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ4Fill.FormattingEnabled = true;
			this.cbZ4Fill.Location = new System.Drawing.Point(19, 44);
			this.cbZ4Fill.Name = "cbZ4Fill";
			this.cbZ4Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ4Fill.TabIndex = 11;
			// 
			// cbZ4
			// 
			this.cbZ4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ4.FormattingEnabled = true;
			this.cbZ4.Location = new System.Drawing.Point(6, 9);
			this.cbZ4.Name = "cbZ4";
			this.cbZ4.Size = new System.Drawing.Size(66, 21);
			this.cbZ4.TabIndex = 13;
			this.cbZ4.SelectedIndexChanged += new System.EventHandler(this.cbZ4_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(34, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(10, 13);
			this.label11.TabIndex = 13;
			this.label11.Text = "-";
			// 
			// txt4t
			// 
			this.txt4t.Location = new System.Drawing.Point(48, 45);
			this.txt4t.Name = "txt4t";
			this.txt4t.Size = new System.Drawing.Size(24, 20);
			this.txt4t.TabIndex = 6;
			this.txt4t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt4f
			// 
			this.txt4f.Location = new System.Drawing.Point(6, 45);
			this.txt4f.Name = "txt4f";
			this.txt4f.Size = new System.Drawing.Size(24, 20);
			this.txt4f.TabIndex = 5;
			this.txt4f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbZ3
			// 
			this.gbZ3.Controls.Add(this.cbZ3Fill);
			this.gbZ3.Controls.Add(this.cbZ3);
			this.gbZ3.Controls.Add(this.label10);
			this.gbZ3.Controls.Add(this.txt3t);
			this.gbZ3.Controls.Add(this.txt3f);
			this.gbZ3.Location = new System.Drawing.Point(182, 20);
			this.gbZ3.Name = "gbZ3";
			this.gbZ3.Size = new System.Drawing.Size(78, 71);
			this.gbZ3.TabIndex = 9;
			this.gbZ3.TabStop = false;
			// 
			// cbZ3Fill
			// 
			this.cbZ3Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ3Fill.FormattingEnabled = true;
			this.cbZ3Fill.Location = new System.Drawing.Point(19, 44);
			this.cbZ3Fill.Name = "cbZ3Fill";
			this.cbZ3Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ3Fill.TabIndex = 11;
			// 
			// cbZ3
			// 
			this.cbZ3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ3.FormattingEnabled = true;
			this.cbZ3.Location = new System.Drawing.Point(6, 9);
			this.cbZ3.Name = "cbZ3";
			this.cbZ3.Size = new System.Drawing.Size(66, 21);
			this.cbZ3.TabIndex = 11;
			this.cbZ3.SelectedIndexChanged += new System.EventHandler(this.cbZ3_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(34, 50);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(10, 13);
			this.label10.TabIndex = 12;
			this.label10.Text = "-";
			// 
			// txt3t
			// 
			this.txt3t.Location = new System.Drawing.Point(48, 45);
			this.txt3t.Name = "txt3t";
			this.txt3t.Size = new System.Drawing.Size(24, 20);
			this.txt3t.TabIndex = 6;
			this.txt3t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt3f
			// 
			this.txt3f.Location = new System.Drawing.Point(6, 45);
			this.txt3f.Name = "txt3f";
			this.txt3f.Size = new System.Drawing.Size(24, 20);
			this.txt3f.TabIndex = 5;
			this.txt3f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbZ2
			// 
			this.gbZ2.Controls.Add(this.cbZ2Fill);
			this.gbZ2.Controls.Add(this.cbZ2);
			this.gbZ2.Controls.Add(this.label9);
			this.gbZ2.Controls.Add(this.txt2t);
			this.gbZ2.Controls.Add(this.txt2f);
			this.gbZ2.Location = new System.Drawing.Point(98, 20);
			this.gbZ2.Name = "gbZ2";
			this.gbZ2.Size = new System.Drawing.Size(78, 71);
			this.gbZ2.TabIndex = 8;
			this.gbZ2.TabStop = false;
			// 
			// cbZ2Fill
			// 
			this.cbZ2Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ2Fill.FormattingEnabled = true;
			this.cbZ2Fill.Location = new System.Drawing.Point(22, 44);
			this.cbZ2Fill.Name = "cbZ2Fill";
			this.cbZ2Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ2Fill.TabIndex = 11;
			// 
			// cbZ2
			// 
			this.cbZ2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ2.FormattingEnabled = true;
			this.cbZ2.Location = new System.Drawing.Point(6, 9);
			this.cbZ2.Name = "cbZ2";
			this.cbZ2.Size = new System.Drawing.Size(66, 21);
			this.cbZ2.TabIndex = 10;
			this.cbZ2.SelectedIndexChanged += new System.EventHandler(this.cbZ2_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(34, 49);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(10, 13);
			this.label9.TabIndex = 9;
			this.label9.Text = "-";
			// 
			// txt2t
			// 
			this.txt2t.Location = new System.Drawing.Point(48, 45);
			this.txt2t.Name = "txt2t";
			this.txt2t.Size = new System.Drawing.Size(24, 20);
			this.txt2t.TabIndex = 6;
			this.txt2t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt2f
			// 
			this.txt2f.Location = new System.Drawing.Point(6, 45);
			this.txt2f.Name = "txt2f";
			this.txt2f.Size = new System.Drawing.Size(24, 20);
			this.txt2f.TabIndex = 5;
			this.txt2f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbZ1
			// 
			this.gbZ1.Controls.Add(this.cbZ1Fill);
			this.gbZ1.Controls.Add(this.cbZ1);
			this.gbZ1.Controls.Add(this.label8);
			this.gbZ1.Controls.Add(this.txt1t);
			this.gbZ1.Controls.Add(this.txt1f);
			this.gbZ1.Location = new System.Drawing.Point(14, 19);
			this.gbZ1.Name = "gbZ1";
			this.gbZ1.Size = new System.Drawing.Size(78, 71);
			this.gbZ1.TabIndex = 4;
			this.gbZ1.TabStop = false;
			// 
			// cbZ1Fill
			// 
			this.cbZ1Fill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ1Fill.FormattingEnabled = true;
			this.cbZ1Fill.Location = new System.Drawing.Point(22, 44);
			this.cbZ1Fill.Name = "cbZ1Fill";
			this.cbZ1Fill.Size = new System.Drawing.Size(38, 21);
			this.cbZ1Fill.TabIndex = 10;
			this.cbZ1Fill.SelectedIndexChanged += new System.EventHandler(this.cbZ1Fill_SelectedIndexChanged);
			// 
			// cbZ1
			// 
			this.cbZ1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZ1.FormattingEnabled = true;
			this.cbZ1.Location = new System.Drawing.Point(6, 12);
			this.cbZ1.Name = "cbZ1";
			this.cbZ1.Size = new System.Drawing.Size(66, 21);
			this.cbZ1.TabIndex = 9;
			this.cbZ1.SelectedIndexChanged += new System.EventHandler(this.cbZ1_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(34, 50);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(10, 13);
			this.label8.TabIndex = 8;
			this.label8.Text = "-";
			// 
			// txt1t
			// 
			this.txt1t.Location = new System.Drawing.Point(48, 45);
			this.txt1t.Name = "txt1t";
			this.txt1t.Size = new System.Drawing.Size(24, 20);
			this.txt1t.TabIndex = 6;
			this.txt1t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt1f
			// 
			this.txt1f.Location = new System.Drawing.Point(6, 45);
			this.txt1f.Name = "txt1f";
			this.txt1f.Size = new System.Drawing.Size(24, 20);
			this.txt1f.TabIndex = 5;
			this.txt1f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblDots
			// 
			this.lblDots.AutoSize = true;
			this.lblDots.Location = new System.Drawing.Point(604, 2);
			this.lblDots.Name = "lblDots";
			this.lblDots.Size = new System.Drawing.Size(10, 13);
			this.lblDots.TabIndex = 15;
			this.lblDots.Text = ":";
			// 
			// PageRules
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Name = "PageRules";
			this.Size = new System.Drawing.Size(790, 553);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nrReload)).EndInit();
			this.contextMenuStrip2.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.gbBed.ResumeLayout(false);
			this.gbBed.PerformLayout();
			this.contextMenuStrip3.ResumeLayout(false);
			this.gbZ8.ResumeLayout(false);
			this.gbZ8.PerformLayout();
			this.gbZ7.ResumeLayout(false);
			this.gbZ7.PerformLayout();
			this.gbZ6.ResumeLayout(false);
			this.gbZ6.PerformLayout();
			this.gbZ5.ResumeLayout(false);
			this.gbZ5.PerformLayout();
			this.gbZ4.ResumeLayout(false);
			this.gbZ4.PerformLayout();
			this.gbZ3.ResumeLayout(false);
			this.gbZ3.PerformLayout();
			this.gbZ2.ResumeLayout(false);
			this.gbZ2.PerformLayout();
			this.gbZ1.ResumeLayout(false);
			this.gbZ1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
