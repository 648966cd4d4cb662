using System;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Gui.Forms;

namespace Elvero
{
    /// <summary>
    /// A Wizard page holding one screen; Next (or OK) commits it and stays on the page when the
    /// commit fails.
    /// </summary>
    public class ControlPage : Form, IWizardableForm
    {
        private readonly Func<bool> _commit;
        private readonly Func<IWizardableForm> _next;

        public ControlPage(string title, string help, Control content, Func<bool> commit, Func<IWizardableForm> next = null)
        {
            Text = title;
            TextForWizardPane = help;
            _commit = commit;
            _next = next;
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
        }

        public string TextForWizardPane { get; }

        public bool IsFinalForm => _next == null;

        public bool IsInitialForm => true;

        public object GetData() => null;

        public event EventHandler NeedToRedrawBottomButtonIntoWizardEvent;

        public event EventHandler InvokeNextStep;

        public Control[] GetAdditionalButtons() => null;

        public void FormClosingByCloseBox() { }

        public IWizardableForm GoToNextStep()
        {
            if (!_commit())
                throw new FormNeedsValidationException();
            return _next?.Invoke();
        }

        public IWizardableForm GoToPreviousStep() => null;

        /// <summary>
        /// Shows the pages in a Wizard and disposes it and them afterwards, so that the main window
        /// stays the program's first open form. Mono's ShowDialog disables every open form, the
        /// first page too, so the page is enabled again once the wizard is shown.
        /// </summary>
        public static DialogResult Show(IWizardableForm first)
        {
            using (var wizard = new Wizard())
            {
                wizard.Initialize(first);
                wizard.Shown += (sender, e) => ((Form)first).Enabled = true;
                var result = wizard.ShowDialog();
                foreach (var page in Application.OpenForms.OfType<ControlPage>().ToArray())
                    page.Dispose();
                return result;
            }
        }
    }
}
