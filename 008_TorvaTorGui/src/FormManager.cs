/*
 * Tracks and switches the child forms shown as tab pages of one main tab control, which Initialize
 * must receive first because several members read it without a null check. OpenChildFormInTab
 * reuses an existing tab or open form with the same title; only when neither exists does it ask a
 * factory delegate for a new subform and embed it. A shared recency list of page names is updated
 * on each tab selection and each open, so Pop can return to the page used before the one being
 * closed. Closing goes through the page's TryCloseSubform and disposes the page only when that
 * answers OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Gui;
using TorvaTor.Gui.Multitab;
using TorvaTor.Gui.Controls;
using TorvaTor.Gui.Utils;

namespace TorvaTor.Gui
{
    public static class FormManager
    {
        /// <summary>
        /// Extra tab hosts built by SetPlugins, each with its own list of embeddable form type
        /// names; each SetPlugins call appends four more.
        /// </summary>
        private static List<TorvaTor.Gui.Multitab.TabHost> specializedHostingForms = new List<TorvaTor.Gui.Multitab.TabHost>();
        /// <summary>
        /// Page names ordered by last use, with the most recent at the end and no duplicates; Pop
        /// reads it to pick the page to show next.
        /// </summary>
        private static readonly List<string> _opened = new List<string>();
        private static TabControlMsc _tabControlContainer = null;       
        /// <summary>
        /// Questa eterna struttura permette di evitare l'apertura multipla dello stesso form
        /// con il metodo OpenChildFormInTab
        /// </summary>
        private static List<Form> _openedFormSet
        {
            // Builds a new list from Application.OpenForms on every access, so an index from one
            // access matches a later access only if no form has opened or closed in between.
            get { return Application.OpenForms.Cast<Form>().ToList(); }
        }
        /// <summary>
        /// Titles whose factory is running, created on first use; a second request for the same
        /// title during that time returns without opening.
        /// </summary>
        private static HashSet<string> _openingForms = null;
        
        /// <summary>
        /// Inizialize class with TabControl reference
        /// </summary>
        /// <param name="tabControl">TabControl</param>
        public static void Initialize(ref TabControlMsc tabControl)
        {
            _tabControlContainer = tabControl;
            // The handler is attached before isReady is computed, so with a null argument the
            // subscription throws and isReady stays false.
            _tabControlContainer.SelectedIndexChanged += _tabControlContainer_SelectedIndexChanged;
            isReady = _tabControlContainer != null;
        }

        public static void SetPlugins(object[] plugins)
        {
            // Hosts are built from this static field, so the plugins must be stored before
            // CreateSpecializedContainzers runs.
            FormManager.plugins = plugins;
            CreateSpecializedContainzers();
        }

        static object[] plugins;

        private static void CreateSpecializedContainzers()
        {
            // Each host's own tab control feeds the same selection handler as the main container,
            // so switching tabs inside a host also updates the recency list; the embeddable names
            // are compared with the full type name of a form.
            TabHost ContactsTabHost = new TabHost(plugins);
            ContactsTabHost.Text = "Specifi";
            ContactsTabHost.HostingTab.SelectedIndexChanged += _tabControlContainer_SelectedIndexChanged;
            ContactsTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.SharedControls.FormContactsList");
            ContactsTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.SharedControls.FormCustomersList");
            ContactsTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.SharedControls.FormCustomerDetail");
            ContactsTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.Gui.FormContactDetails");
            specializedHostingForms.Add(ContactsTabHost);

            TabHost PurchaseTabHost = new TabHost(plugins);
            PurchaseTabHost.Text = "Specifi";
            PurchaseTabHost.HostingTab.SelectedIndexChanged += _tabControlContainer_SelectedIndexChanged;
            PurchaseTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.App.Organizer.FormSuppliersList");
            PurchaseTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.App.Organizer.FormSupplierDetail");
            specializedHostingForms.Add(PurchaseTabHost);

            TabHost SalesTabHost = new TabHost(plugins);
            SalesTabHost.Text = "Specifi";
            SalesTabHost.HostingTab.SelectedIndexChanged += _tabControlContainer_SelectedIndexChanged;
            SalesTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.Invoicing.FormListOrder");
            SalesTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.Invoicing.FormOrder");
            specializedHostingForms.Add(SalesTabHost);

            TabHost InvoicingTabHost = new TabHost(plugins);
            InvoicingTabHost.Text = "Specifi";
            InvoicingTabHost.HostingTab.SelectedIndexChanged += _tabControlContainer_SelectedIndexChanged;
            InvoicingTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.Invoicing.FormListInvoices");
            InvoicingTabHost.EmbeddableTypes.Add("TorvaTor.Specifi.Invoicing.FormInvoice");
            specializedHostingForms.Add(InvoicingTabHost);
        }

        private static void _tabControlContainer_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControlMsc tabControl = sender as TabControlMsc;
            // Only a selected page updates the list; when the selection is cleared, SelectedTab is
            // null and nothing changes.
            if (tabControl.SelectedTab != null) _setLastPageOpened(tabControl.SelectedTab.Name);
        }

        private static void _setLastPageOpened(string tabPageName)
        {
            if (!string.IsNullOrWhiteSpace(tabPageName))
            {
                // Removing the name before adding it moves an existing entry to the end rather
                // than duplicating it, e.g. [A, B, C] with A selected becomes [B, C, A].
                if (_opened.Contains(tabPageName)) _opened.Remove(tabPageName);
                _opened.Add(tabPageName);
            }
        }

        /// <summary>
        /// Richiede al form aperto con il titolo dato di rinfrescarsi
        /// </summary>
        /// <param name="title">form by name</param>
        public static void RefreshFormByName(string title)
        {
            int i;
            // The title match ignores case, and the returned index points into the current
            // snapshot of open forms.
            if (FormIsOpened(title, out i))
            {
                if (_openedFormSet[i] != null)
                {
                    _openedFormSet[i].Refresh();
                }
            }
        }

        /// <summary>
        /// Embed on the subform does the insertion; a null form is ignored.
        /// </summary>
        internal static void InsertForm(ref MscSubform formToOpen) { if (formToOpen != null) formToOpen.Embed(); }

        /// <summary>
        /// Open child tab
        /// </summary>
        /// <param name="newTabForm">Tab form</param>
        /// <param name="form">Child form</param>
        public static void OpenChildTab(ref TabPageMsc newTabForm, object form)
        {
            int i = 0;
            string formName = form.GetType().FullName;
            TabHost foundTabHost = null;
            if (i != 0)
            {
                foreach (TabHost tabHost in specializedHostingForms)
                {
                    foreach (string formType in tabHost.EmbeddableTypes)
                    {
                        if (formType == formName)
                        {
                            foundTabHost = tabHost;
                            break;
                        }
                    }
                    if (foundTabHost != null)
                    {
                        break;
                    }
                }
            }
            if (foundTabHost != null)
            {
                if (foundTabHost.Visible == false)
                {
                    foundTabHost.Show();
                }
                else
                {
                    foundTabHost.Activate();
                }
                if (foundTabHost.WindowState == FormWindowState.Minimized)
                {
                    foundTabHost.WindowState = FormWindowState.Normal;
                }
                foundTabHost.HostingTab.TabPages.Add(newTabForm);
                foundTabHost.HostingTab.SelectedIndex = foundTabHost.HostingTab.TabCount - 1;
            }
            else
            {
                _tabControlContainer.TabPages.Add(newTabForm);
                // The first entry of Application.OpenForms is used as the main window; it is shown
                // or activated and restored from minimized before the new page, now last, is
                // selected.
                Form objMain = Application.OpenForms[0];
                if (objMain.Visible == false)
                {
                    objMain.Show();
                }
                else
                {
                    objMain.Activate();
                }
                if (objMain.WindowState == FormWindowState.Minimized)
                {
                    objMain.WindowState = FormWindowState.Normal;
                }
                _tabControlContainer.SelectedIndex = _tabControlContainer.TabPages.Count - 1;
            }
            // Recorded after the selection change, so the new page ends up last in the recency
            // list even though the selection handler may already have added it.
            _setLastPageOpened(newTabForm.Name);
        }
        public static void Pop(TabPageMsc tabPage)
        {
            // Once the closing page is dropped, the last remaining name is the page used before
            // it; for example, with [A, B, C], popping C selects B by its key.
            if (_opened.Contains(tabPage.Name)) _opened.Remove(tabPage.Name);
            if (_opened.Count > 0)
            {
                _tabControlContainer.SelectedTab = _tabControlContainer.TabPages[_opened[_opened.Count - 1]];
            }
        } 
        /// <summary>
        /// Release all resource previewers
        /// </summary>
        public static void ReleasePreviewers()
        {
            try
            {
                // Any exception from a Release call or the cast is swallowed and ends the loop, so
                // forms later in the snapshot are not released.
                foreach (System.Windows.Forms.Form f in _openedFormSet)
                {
                    if (f is IFormWithReleaseableResource)
                        (f as IFormWithReleaseableResource).Release();
                }
            }catch
            {

            }
        }
        /// <summary>
        /// Check if a tab with the given title is opened
        /// </summary>
        /// <param name="title">title of windows</param>
        /// <returns>return true if opened else false</returns>
        public static bool CheckIfFormIsOpened(string title)
        {
            // This compares trimmed tab text with an exact, case-sensitive match, unlike
            // FormIsOpened, which ignores case and does not trim.
            for (int i = 0; i < _tabControlContainer.TabPages.Count; i++) { if (_tabControlContainer.TabPages[i].Text.Trim().Equals(title)) { return true; } }
            return false;
        }
        /// <summary>
        /// Controlla se una certa types particolare di Form è abbia già inizializzata e restituisce se inizializzata
        /// </summary>
        public static bool CheckIfFormIsOpened<T>() where T : System.Windows.Forms.Form
        {
            // True when any open form is of type T or derives from it.
            if (_openedFormSet.OfType<T>().FirstOrDefault() == null) return false;
            return true;
        }
        /// <summary>
        /// Restituisce se il Form del Type dato come parametro è visible
        /// </summary>
        /// <typeparam name="T">Type Form</typeparam>
        /// <returns>Restituisce se il Form del Type dato come parametro è visible</returns>
        public static bool CheckIfFormIsVisible<T>() where T : System.Windows.Forms.Form
        {
            // Only the first open form of type T is checked; other instances of T do not affect
            // the result.
            var r = _openedFormSet.OfType<T>().FirstOrDefault();
            if (r == null) return false;
            return r.Visible;
        }

        private static bool isReady = false;
        /// <summary>
        /// Function delegate to create new form
        /// </summary>
        public delegate void FormCreate(out MscSubform form);
        /// <summary>
        /// Open child in Tab
        /// </summary>
        /// <param name="title">title of form and tab</param>
        /// <param name="formInit">Form inizialization key</param>
        public static void OpenChildFormInTab(string title, FormCreate formInit)
        {
            int i = 0;
            for (; i < _tabControlContainer.TabPages.Count; i++)
            {
                // Step one: a tab whose trimmed text equals the title is selected, and no new form
                // is created.
                if (_tabControlContainer.TabPages[i].Text.Trim().Equals(title))
                {
                    _tabControlContainer.SelectedIndex = i;
                    _setLastPageOpened(title);
                    return;
                }
            }
            // Step two: an open form with the same title, ignoring case, is restored if it is
            // minimized, then focused and brought to front.
            if (FormIsOpened(title, out i))
            {

                if (System.Windows.Forms.FormWindowState.Minimized == _openedFormSet[i].WindowState) ((MscSubform)(_openedFormSet[i])).RestoreLastState();

                _openedFormSet[i].Focus();
                _openedFormSet[i].BringToFront();
                _setLastPageOpened(title);
            }
            else
            {
                if (_openingForms == null) _openingForms = new HashSet<string>();
                // Step three guards against a second open of the same title, which can happen when
                // the factory or the embed step causes this method to be called again.
                if (_openingForms.Contains(title)) { /*prevent double opening*/return; }
                else
                {
                    try
                    {
                        _openingForms.Add(title);
                        MscSubform f;
                        formInit(out f);
                        if (null != f)
                        {
                            f.Text = title;
                            // The trimmed title becomes the form's Name, which is the key the
                            // recency list, Pop and CloseChildForm(string) use to find the page.
                            f.Name = title.Trim();
                            BaseControlsUtils.DoubleBuffered(f, true);
                            _setLastPageOpened(f.Name);
                            InsertForm(ref f);
                        }
                    }
                    finally
                    {
                        // Runs even when the factory or Embed throws, so a failed open does not
                        // block the same title from being opened later.
                        if (_openingForms.Contains(title)) _openingForms.Remove(title);
                    }
                }
            }
        }
        /// <summary>
        /// Check if child form is already opened
        /// </summary>
        /// <param name="title">title of form</param>
        /// <param name="i">index of form</param>
        public static bool FormIsOpened(string title, out int i)
        {
            for (i = 0; i < _openedFormSet.Count; i++)
            {
                if (_openedFormSet[i].Text.Equals(title, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            // -1 signals not found; on success, i is the position of the first form whose text
            // matches.
            i = -1;
            return false;
        }
        /// <summary>
        /// Close child form
        /// </summary>
        /// <param name="i">APPROSSIMATIVELY INDEX (Under certain conditions it looks to be unreliable) Index TAB form to close</param>
        public static DialogResult CloseChildForm(int i, TabControlMsc tabControl)
        {
            DialogResult res = System.Windows.Forms.DialogResult.OK;
            // An index out of range or a null page returns OK without closing anything.
            if(i >= 0 && i < tabControl.TabCount){
                if(tabControl.TabPages[i] != null) {
                    // The subform decides whether it may close; any answer other than OK is
                    // returned unchanged and leaves the page in place.
                    res = ((TabPageMsc)tabControl.TabPages[i]).TryCloseSubform();
                    if (res == System.Windows.Forms.DialogResult.OK)
                    { 
                        try {
                            TorvaTor.Gui.Multitab.TabHost w = tabControl.FindForm() as TorvaTor.Gui.Multitab.TabHost;
                            if (w != null && tabControl.TabPages.Count == 0)
                            {
                                w.Close();
                            }
                            // Exceptions from the disposal are swallowed, so the caller still
                            // receives OK.
                            tabControl.TabPages[i].Dispose(); } catch { } // it occours when we want a dialog close.
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// NB: istanza di utilizzo MODALE si deve prima controllare che non ci sia già un istanza aperta con CheckIfFormIsOpened ed operare eventuale refreshform.
        /// Demanda la procedura di chiusura del subform SENZA creare problemi alcuno evitando lo sharing dei menu tra form
        /// </summary>
        /// <param name="tabName"></param>
        public static DialogResult CloseChildForm(string tabName)
        {
            DialogResult res = System.Windows.Forms.DialogResult.OK;
            // The page is found by key, meaning its Name, and only in the main container.
            if (_tabControlContainer.TabCount > 0 && _tabControlContainer.TabPages.ContainsKey(tabName))
            {
                res = ((TabPageMsc)_tabControlContainer.TabPages[tabName]).TryCloseSubform();
                if (res == System.Windows.Forms.DialogResult.OK) { try { _tabControlContainer.TabPages[tabName].Dispose(); } catch { } }
            }
            return res;
        }
        /// <summary>
        /// Force the close of an MscSubform form even if it is MAIN
        /// </summary>
        public static void CloseMainForm()
        {
            Form w = _tabControlContainer.FindForm();
            if (null != w)
            {
                // The flag is set before Close so that it already reads true while the form is
                // closing.
                ForceMainFormClosureFlag = true;
                w.Close();
            }
        }

        public static bool IgnoreExitApplication = false;        
        public static bool ForceMainFormClosureFlag = false;

        /// <summary>
        /// Get the main form (the form hosting the TabControl)
        /// </summary>
        public static Form MainForm {
            // Needs Initialize first, since the tab control is read without a null check.
            get { return _tabControlContainer.FindForm(); }
        }

        /// <summary>
        /// detach a Subform
        /// </summary>
        /// <param name="i"></param>
        /// <param name="tabControl"></param>
        public static void DetachChildForm(int i, TabControlMsc tabControl)
        {
            // The same range and null checks as CloseChildForm apply; the page's TryDetachSubform
            // does the work.
            if (i >= 0 && i < tabControl.TabCount)
            {
                if (tabControl.TabPages[i] != null)
                {
                    ((TabPageMsc)tabControl.TabPages[i]).TryDetachSubform();
                }
            }
        }




        /// <summary>
        /// Close child tab
        /// </summary>
        /// <param name="p">Point to found close button</param>
        public static void CloseChildTab(Point p, TabControlMsc tabControl)
        {
            int i;
            bool found = false;
            for (i = 0; i < tabControl.TabCount; i++)
            {
                RectangleF r = tabControl.GetTabRect(i);
                // The close button's hit area is a box at the right end of the tab, e.g. a tab at
                // X 100, width 120 and height 20 gives a 17 by 15 box at X 202, Y 4.
                r = new RectangleF(r.X + r.Width - r.Height + 2, 4, r.Height - 3, r.Height - 5);
                // The first tab whose box contains the point is used, and a point outside every
                // box does nothing.
                if (r.Contains(p)) { found = true; break; }
            }
            if (found)
            {
                if (tabControl.ConfirmOnClose)
                {
                    // Answering No cancels the close; otherwise CloseChildForm asks the subform
                    // and may still refuse.
                    if (System.Windows.Forms.DialogResult.No == MessageBox.Show(TorvaTor.Resources.Properties.Resources.WINDOW_CLOSE_WARNING_CONFIRM, TorvaTor.Resources.Properties.Resources.GENERIC_CONFIRM, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        return;
                }
                CloseChildForm(i, tabControl);
            }
        }
        /// <summary>
        /// Is Form Manager Ready?
        /// </summary>
        public static bool IsReady
        {
            get { return isReady; }
        }
        /// <summary>
        /// Number of form opened
        /// </summary>
        public static int OpenedFormCount
        {
            get
            {
                // Returns 0 before Initialize; afterwards it counts only the pages of the main
                // container, not the pages inside tab hosts.
                if (_tabControlContainer == null)
                    return 0;
                else
                    return _tabControlContainer.TabCount;
            }
        }
        public static string[] GetChildFormNames()
        {
            // Lists the text of every form in Application.OpenForms, including the main window,
            // not only tab children.
            return _openedFormSet.Select(x => x.Text).ToArray();
        }
    }
}
