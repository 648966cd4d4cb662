/*
 * Acts as a tabbed host window with a NavigationBar along the bottom. On Load it adds fixed
 * navigation entries, plus entries for licensed plugins that it finds by reflection. Navigation
 * requests go to the first open application form. Tab gestures are handed to FormManager: a
 * Ctrl+left press detaches the selected tab, and a plain left release closes the tab under the
 * pointer.
 */
using TorvaTor.Controls;
using TorvaTor.Controls.Themes;
using TorvaTor.Gui.Controls;
using TorvaTor.Gui.Utils;
using TorvaTor.Elvero.Resources.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Gui.Multitab
{
	public class TabHost : Form
	{
		private List<string> embeddableTypes = new List<string>();

		/// <summary>
		/// Read in TabHost_FormClosing to decide between really closing and only hiding.
		/// </summary>
		private bool autoClose;

		private object[] plugins;

		private IContainer components;

		private TabControlMsc tabControl;

		private NavigationBar navigationBar;

		private TableLayoutPanel tableLayoutPanel1;

		public bool AutoClose
		{
			get
			{
				return autoClose;
			}
			set
			{
				autoClose = value;
			}
		}

		public List<string> EmbeddableTypes => embeddableTypes;

		public TabControlMsc HostingTab => tabControl;

		public TabHost(object[] plugins)
		{
			InitializeComponent();
			this.plugins = plugins;
		}

		private void TabHost_Load(object sender, EventArgs e)
		{
			base.FormClosing += TabHost_FormClosing;
			tabControl.MouseUp += tabControl_MouseUp;
			tabControl.MouseDown += tabControl_MouseDown;
			// The third argument is the key matched by navigationBar_NavigateTo, for example
			// "Projects".
			navigationBar.Add("n", Resources.PROJECTS_NT, "Projects");
			navigationBar.Add("Ǯ", Resources.COMPANIES_NT, "Companies");
			navigationBar.Add("h", Resources.CONTACTS_NT, "Contacts");
			navigationBar.Add("i", Resources.LIBRARIES_NT, "Libraries");
			foreach (object o in plugins)
			{
				// Each plugin must expose a Plugin property whose value has a bool
				// IsPluginLicensed; otherwise GetProperty returns null and this throws.
				object value = o.GetType().GetProperty("Plugin").GetValue(o, null);
				bool num = (bool)value.GetType().GetProperty("IsPluginLicensed").GetValue(value, null);
				// Plugins are matched by full type name, and an unlicensed plugin adds no entries.
				if (o.GetType().FullName == "TorvaTor.Invoicing.App.Plugins.Invoicing.InvoicingStartPoint" && num)
				{
					navigationBar.Add("A", Resources.ORDERS_NT, "InvOrder");
				}
				else if (o.GetType().FullName == "TorvaTor.Service.App.Plugins.Maintenance.MaintenanceStartPoint" && num)
				{
					navigationBar.Add("e", Resources.CALENDAR_NT, "MNTCalendar");
					navigationBar.Add("f", Resources.WAREHOUSE_NT, "MNTWarehouse");
					navigationBar.Add("p", Resources.ACTIVITIES_NT, "MNTActivities");
				}
			}
			navigationBar.NavigateTo += navigationBar_NavigateTo;
			navigationBar.SetupButtons();
		}

		/// <summary>
		/// Keys not in the switch, such as "InvOrder" or "MNTCalendar", pass an empty text. The
		/// dynamic call binds at runtime, so OpenForms[0] must provide NavigateToInternal(string,
		/// string).
		/// </summary>
		public static void navigationBar_NavigateTo(object sender, NavigationEventArgs e)
		{
			string key = e.Key;
			string text = "";
			if (key != null)
			{
				switch (key)
				{
				case "Projects":
					text = Resources.PROJECTS_NT;
					break;
				case "OfferAnalisys":
				case "MNTAnalisys":
					text = Resources.ANALYSIS_NT;
					break;
				case "Companies":
					text = Resources.COMPANIES_NT;
					break;
				case "Contacts":
					text = Resources.CONTACTS_NT;
					break;
				case "Libraries":
					text = Resources.LIBRARIES_NT;
					break;
				case "Orders":
					text = Resources.ORDERS_NT;
					break;
				case "Invoices":
					text = Resources.INVOICES_NT;
					break;
				}
			}
			((dynamic)Application.OpenForms[0]).NavigateToInternal(key, text);
		}

		private void TabHost_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unless AutoClose is set or the close does not come from the user, closing is cancelled
			// and the window is only hidden, so this instance can be shown again. Tabs are always
			// closed at index 0, so CloseChildForm must remove that tab or this loop never ends.
			bool keepInstance = !autoClose && e.CloseReason == CloseReason.UserClosing;
			e.Cancel = keepInstance;
			while (tabControl.TabCount > 0)
			{
				FormManager.CloseChildForm(0, tabControl);
			}
			if (keepInstance)
			{
				Hide();
			}
		}

		private void tabControl_MouseDown(object sender, MouseEventArgs e)
		{
			// Acts only with Ctrl alone held and a selected tab that has content.
			if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control && sender is TabControl && sender.Equals(tabControl) && tabControl.SelectedIndex > -1 && tabControl.SelectedTab.Controls.Count != 0)
			{
				FormManager.DetachChildForm(tabControl.SelectedIndex, tabControl);
			}
		}

		private void tabControl_MouseUp(object sender, MouseEventArgs e)
		{
			// Releases with Ctrl held are skipped, so the detach gesture does not also close a
			// tab.
			if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Control)
			{
				FormManager.CloseChildTab(e.Location, tabControl);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TabHost));
			navigationBar = new NavigationBar();
			tabControl = new TabControlMsc();
			tableLayoutPanel1 = new TableLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			navigationBar.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			navigationBar.BackColor = Color.FromArgb(35, 96, 147);
			navigationBar.Location = new Point(0, 649);
			navigationBar.Margin = new Padding(0);
			navigationBar.Name = "navigationBar";
			navigationBar.Size = new Size(1264, 30);
			navigationBar.TabIndex = 1;
			tabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			tabControl.ConfirmOnClose = false;
			tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
			tabControl.Location = new Point(3, 3);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.Size = new Size(1258, 640);
			tabControl.TabIndex = 0;
			tabControl.TabStop = false;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.Controls.Add(tabControl, 0, 0);
			tableLayoutPanel1.Controls.Add(navigationBar, 0, 1);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36f));
			tableLayoutPanel1.Size = new Size(1264, 682);
			tableLayoutPanel1.TabIndex = 2;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1264, 682);
			base.Controls.Add(tableLayoutPanel1);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MinimumSize = new Size(1280, 720);
			base.Name = "TabHost";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "TabHost";
			base.WindowState = FormWindowState.Maximized;
			base.Load += TabHost_Load;
			tableLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
