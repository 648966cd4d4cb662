/*
 * Runs a step-by-step dialog whose pages are IWizardableForm objects embedded one at a time in
 * panel_form. Initialize shows the first step. Next and Previous ask the current step for the step
 * to show next, and changeForm swaps it in. When a step returns null or something that is not a
 * Form, changeForm reads GetData into _resultData and closes the wizard, and ShowDialiogAndGetData
 * hands that data back. _buttonPressed, set by the navigation buttons, decides in
 * Wizard_FormClosing whether the dialog ends as OK or Cancel.
 */
using TorvaTor.Controls;
using TorvaTor.Controls.Themes;
using TorvaTor.Gui.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Gui.Forms
{
	public class Wizard : Form
	{
		private bool _buttonPressed;

		/// <summary>
		/// The step currently embedded; ChangeLabelText and ChangeVisibilityOfBottomButtons
		/// dereference it, so Initialize must run before they are called.
		/// </summary>
		private IWizardableForm _actualForm;

		/// <summary>
		/// Stays null unless a step ends the wizard through changeForm's null branch, so a
		/// close-box exit returns null data.
		/// </summary>
		private object _resultData;

		private IContainer components;

		public Label labelExplanation;

		public PictureBox pictureBox1;

		private SplitContainer splitContainer1;

		private Panel panel_form;

		private FlowLayoutPanel flowLayoutPanel1;

		public WebButton cmd_next;

		public WebButton cmd_prev;

		private Panel panel1;

		private FlowLayoutPanel additionalButtonPanel;

		public LinkLabel needMoreHelpLink;

		public Panel panel_left;

		public WebButton cmd_close;

		private ComponentResourceManager resources = new ComponentResourceManager(typeof(Wizard));

		/// <summary>
		/// Read by cmd_next_Click only after the CheckBeforeNextStep handlers have run.
		/// </summary>
		public bool CanGoNextStep = true;

		public event EventHandler CheckBeforeNextStep;

		public Wizard()
		{
			_buttonPressed = false;
			InitializeComponent();
			// Set after InitializeComponent so it overrides anything the resources applied.
			base.StartPosition = FormStartPosition.CenterScreen;
			base.Shown += Wizard_Shown;
			pictureBox1.Paint += PictureBox1_Paint;
			Theme.Instance.ThemeDialog(this);
			Theme.Instance.ThemeButtonsAsDialogHeaderButton(new WebButton[3]
			{
				cmd_next,
				cmd_prev,
				cmd_close
			});
			panel1.BackColor = (Color)Theme.Instance.Background;
		}

		private void PictureBox1_Paint(object sender, PaintEventArgs e)
		{
			using (Font font = new Font("Specifi", 36f))
			{
				e.Graphics.DrawString("_", font, Brushes.Gray, new Point(2, 2));
			}
		}

		private void Wizard_Shown(object sender, EventArgs e)
		{
			Theme.Instance.ThemeWizardDialog(this);
			pictureBox1.Image = null;
		}

		public void Initialize(IWizardableForm starterForm)
		{
			changeForm(starterForm);
		}

		public void NeedToRedrawBottomButtonIntoWizardEventSubscriber(object sender, EventArgs e)
		{
			ChangeWizardImage();
			ChangeLabelText();
			ChangeVisibilityOfBottomButtons();
		}

		public DialogResult ShowDialiogAndGetData(out object data)
		{
			// ShowDialog blocks until the wizard closes, so _resultData already holds its final
			// value here.
			DialogResult result = ShowDialog();
			data = _resultData;
			return result;
		}

		public void ChangeWizardImage()
		{
		}

		public void ChangeLabelText()
		{
			// A step with no pane text keeps the text of the previous step.
			labelExplanation.Text = (_actualForm.TextForWizardPane ?? labelExplanation.Text);
			// Caps the label at 200 pixels wide, so long text wraps in the sidebar.
			labelExplanation.MaximumSize = new Size(200, 700);
		}

		public void ChangeVisibilityOfBottomButtons()
		{
			if (_actualForm.IsFinalForm)
			{
				// Relabels the same Next button from the "cmd_ok" resource entry on the last step;
				// its click handler is unchanged.
				resources.ApplyResources(cmd_next, "cmd_ok");
			}
			else
			{
				resources.ApplyResources(cmd_next, "cmd_next");
			}
			cmd_next.Visible = true;
			cmd_prev.Visible = !_actualForm.IsInitialForm;
		}

		protected void HideSidebar()
		{
			splitContainer1.Panel1Collapsed = true;
		}

		private void changeForm(IWizardableForm form)
		{
			if (form == null || !(form is Form))
			{
				if (_actualForm is Form)
				{
					// Data is read before Dispose so it survives the step form.
					_resultData = ((_actualForm == null) ? null : _actualForm.GetData());
					((Form)_actualForm).Dispose();
					_actualForm = null;
				}
				// Raises Wizard_FormClosing; after a Next click _buttonPressed is true, so the
				// result is OK.
				Close();
			}
			else
			{
				if (_actualForm is Form)
				{
					((_actualForm as Form)).Close();
				}
				((Form)form).BackColor = Color.White;
				_buttonPressed = false;
				_actualForm = form;
				ChangeWizardImage();
				ChangeLabelText();
				Text = form.Text;
				additionalButtonPanel.Controls.Clear();
				Form form2 = _actualForm as Form;
				panel_form.Controls.Clear();
				// A Form can only be added as a child control once TopLevel is false; Controls.Add
				// throws otherwise.
				form2.FormBorderStyle = FormBorderStyle.None;
				form2.TopLevel = false;
				ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Wizard));
				form2.BackgroundImage = (Image)componentResourceManager.GetObject("panel_form.BackgroundImage");
				form2.BackgroundImageLayout = ImageLayout.Stretch;
				lock (form2)
				{
					panel_form.Controls.Add(form2);
					// Lets the step ask for the header to be refreshed, or advance as if Next were
					// pressed.
					_actualForm.NeedToRedrawBottomButtonIntoWizardEvent += NeedToRedrawBottomButtonIntoWizardEventSubscriber;
					_actualForm.InvokeNextStep += invokeNextStepEventSubscriber;
					// The panel was cleared above, so index 0 is the step just added.
					panel_form.Controls[0].Dock = DockStyle.Fill;
					ChangeVisibilityOfBottomButtons();
					Control[] additionalButtons = _actualForm.GetAdditionalButtons();
					if (additionalButtons != null)
					{
						additionalButtonPanel.Controls.AddRange(additionalButtons);
					}
					try
					{
						form2.Show();
						Refresh();
					}
					catch (ObjectDisposedException)
					{
						// A step that disposed itself while showing ends the wizard.
						Close();
					}
				}
			}
		}

		private void invokeNextStepEventSubscriber(object sender, EventArgs e)
		{
			// Goes through the full Next path, including CheckBeforeNextStep and CanGoNextStep.
			cmd_next_Click(null, null);
		}

		private void Wizard_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_actualForm != null && !_buttonPressed)
			{
				// Only a close that did not come from Next or Previous notifies the step.
				_actualForm.FormClosingByCloseBox();
			}
			DialogResult = ((!_buttonPressed) ? DialogResult.Cancel : DialogResult.OK);
		}

		private void cmd_next_Click(object sender, EventArgs e)
		{
			if (this.CheckBeforeNextStep != null)
			{
				this.CheckBeforeNextStep(this, new EventArgs());
			}
			// This is set before stepping, so if the step closes the wizard, the result is OK and
			// FormClosingByCloseBox is skipped. A step that is blocked (CheckBeforeNextStep
			// handlers clear CanGoNextStep, which is not reset here) or refused leaves it false.
			if (_actualForm != null && CanGoNextStep)
			{
				_buttonPressed = true;
				IWizardableForm form;
				try
				{
					form = _actualForm.GoToNextStep();
				}
				catch (FormNeedsValidationException)
				{
					// Validation failed: the current step stays and a later close counts as
					// Cancel.
					_buttonPressed = false;
					return;
				}
				changeForm(form);
			}
		}

		private void cmd_prev_Click(object sender, EventArgs e)
		{
			// Set before the null check, unlike Next.
			_buttonPressed = true;
			if (_actualForm != null)
			{
				IWizardableForm form;
				try
				{
					form = _actualForm.GoToPreviousStep();
				}
				catch (FormNeedsValidationException)
				{
					_buttonPressed = false;
					return;
				}
				changeForm(form);
			}
		}

		private void needMoreHelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://helpdesk.example/support/");
		}

		private void cmd_close_Click(object sender, EventArgs e)
		{
			Close();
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Wizard));
			splitContainer1 = new SplitContainer();
			panel_left = new Panel();
			needMoreHelpLink = new LinkLabel();
			labelExplanation = new Label();
			pictureBox1 = new PictureBox();
			panel_form = new Panel();
			panel1 = new Panel();
			additionalButtonPanel = new FlowLayoutPanel();
			flowLayoutPanel1 = new FlowLayoutPanel();
			cmd_close = new WebButton();
			cmd_next = new WebButton();
			cmd_prev = new WebButton();
			((ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			panel_left.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			panel1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(splitContainer1, "splitContainer1");
			splitContainer1.FixedPanel = FixedPanel.Panel1;
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(panel_left);
			splitContainer1.Panel2.Controls.Add(panel_form);
			splitContainer1.Panel2.Controls.Add(panel1);
			splitContainer1.TabStop = false;
			panel_left.BackColor = Color.WhiteSmoke;
			panel_left.Controls.Add(needMoreHelpLink);
			panel_left.Controls.Add(labelExplanation);
			panel_left.Controls.Add(pictureBox1);
			componentResourceManager.ApplyResources(panel_left, "panel_left");
			panel_left.Name = "panel_left";
			componentResourceManager.ApplyResources(needMoreHelpLink, "needMoreHelpLink");
			needMoreHelpLink.LinkColor = Color.DodgerBlue;
			needMoreHelpLink.Name = "needMoreHelpLink";
			needMoreHelpLink.TabStop = true;
			needMoreHelpLink.LinkClicked += needMoreHelpLink_LinkClicked;
			componentResourceManager.ApplyResources(labelExplanation, "labelExplanation");
			labelExplanation.BackColor = Color.Transparent;
			labelExplanation.ForeColor = Color.DimGray;
			labelExplanation.Name = "labelExplanation";
			pictureBox1.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			componentResourceManager.ApplyResources(panel_form, "panel_form");
			panel_form.Name = "panel_form";
			panel1.Controls.Add(additionalButtonPanel);
			panel1.Controls.Add(flowLayoutPanel1);
			componentResourceManager.ApplyResources(panel1, "panel1");
			panel1.Name = "panel1";
			componentResourceManager.ApplyResources(additionalButtonPanel, "additionalButtonPanel");
			additionalButtonPanel.Name = "additionalButtonPanel";
			flowLayoutPanel1.Controls.Add(cmd_close);
			flowLayoutPanel1.Controls.Add(cmd_next);
			flowLayoutPanel1.Controls.Add(cmd_prev);
			componentResourceManager.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			componentResourceManager.ApplyResources(cmd_close, "cmd_close");
			cmd_close.Name = "cmd_close";
			cmd_close.TabStop = false;
			cmd_close.UseVisualStyleBackColor = false;
			cmd_close.Click += cmd_close_Click;
			componentResourceManager.ApplyResources(cmd_next, "cmd_next");
			cmd_next.Name = "cmd_next";
			cmd_next.TabStop = false;
			cmd_next.UseVisualStyleBackColor = false;
			cmd_next.Click += cmd_next_Click;
			componentResourceManager.ApplyResources(cmd_prev, "cmd_prev");
			cmd_prev.Name = "cmd_prev";
			cmd_prev.TabStop = false;
			cmd_prev.UseVisualStyleBackColor = false;
			cmd_prev.Click += cmd_prev_Click;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(splitContainer1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Wizard";
			base.ShowInTaskbar = false;
			base.SizeGripStyle = SizeGripStyle.Show;
			base.FormClosing += Wizard_FormClosing;
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			panel_left.ResumeLayout(false);
			panel_left.PerformLayout();
			((ISupportInitialize)pictureBox1).EndInit();
			panel1.ResumeLayout(false);
			flowLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
