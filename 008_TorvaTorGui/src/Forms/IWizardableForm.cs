using System;
using System.Windows.Forms;

namespace TorvaTor.Gui.Forms
{
    /// <summary>
    /// A page of the Wizard; implementers are Forms. GoToNextStep and GoToPreviousStep return the
    /// page to show (null ends the wizard) or throw FormNeedsValidationException to stay.
    /// </summary>
    public interface IWizardableForm
    {
        string Text { get; }

        /// <summary>
        /// Explanation shown in the wizard's sidebar; null keeps the previous one.
        /// </summary>
        string TextForWizardPane { get; }

        bool IsFinalForm { get; }

        bool IsInitialForm { get; }

        /// <summary>
        /// What the wizard hands back once this last page closes it.
        /// </summary>
        object GetData();

        event EventHandler NeedToRedrawBottomButtonIntoWizardEvent;

        event EventHandler InvokeNextStep;

        /// <summary>
        /// Extra buttons for the wizard's button bar, or null.
        /// </summary>
        Control[] GetAdditionalButtons();

        void FormClosingByCloseBox();

        IWizardableForm GoToNextStep();

        IWizardableForm GoToPreviousStep();
    }
}
