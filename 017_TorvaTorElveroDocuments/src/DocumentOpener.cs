/*
 * Starts external programs and in-app forms for project documents. The abstract DocumentOpener
 * holds the platform-neutral part. Its offer, service contract, order and DWG preview methods open
 * a tab through FormManager, using form factories that the application injects into static fields.
 * Its image, PDF and shell methods hand files to the operating system. DocumentOpenerWin and
 * DocumentOpenerUnix supply CAD launching and folder opening for their platform, and both build
 * the CAD command line in the same order: file, /t template, /b script, extra parameters, /p
 * profile. The Unix opener also sends images, PDFs and shell opens to the desktop opener, and
 * every one of its launches goes through a single Start method.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TorvaTor.App;
using TorvaTor.Gui;
using TorvaTor.Elvero.Resources;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// Windows implementation that launches through the shell (UseShellExecute true) and overrides
    /// only CAD launching and folder opening, so images, PDFs and ShellOpen use the base versions.
    /// </summary>
    public class DocumentOpenerWin : DocumentOpener
    {
        /// <summary>
        /// Returns true once the process has started, and false when cadPath is blank or the start
        /// throws one of the caught types. Template and script options are added only when the path
        /// is non-blank and FileTools.PathExists reports it present, so a missing template is
        /// dropped silently instead of being passed on. Each piece carries its own surrounding
        /// spaces: for file a.dwg, an existing template t.dwt and profile P, the arguments are the
        /// quoted file, then /t with the quoted template, then /p P, with two spaces between parts.
        /// </summary>
        public override bool CadOpenFile(string cadPath, string filePath = "", string templatePath = "",
            string profileName = "", string scriptPath = "", string additionalCommandlineParams = "")
        {
            // With no CAD program to run, the method fails before anything is built or logged.
            if (String.IsNullOrWhiteSpace(cadPath))
            {
                return false;
            }

            try
            {
                var cmdLine = "";

                if (!String.IsNullOrWhiteSpace(filePath))
                {
                    cmdLine += String.Format(" \"{0}\" ", filePath);
                }
                if (!String.IsNullOrWhiteSpace(templatePath) && FileTools.PathExists(templatePath))
                {
                    cmdLine += String.Format(" /t \"{0}\" ", templatePath);
                }
                if (!String.IsNullOrWhiteSpace(scriptPath) && FileTools.PathExists(scriptPath))
                {
                    cmdLine += String.Format(" /b \"{0}\" ", scriptPath);
                }

                // Extra parameters are appended only when the CAD path contains the text checked
                // here; for any other CAD program they are dropped.
                cmdLine += String.IsNullOrWhiteSpace(additionalCommandlineParams) || !cadPath.Contains("SpCAD")
                    ? string.Empty
                    : String.Format(" {0} ", additionalCommandlineParams);

                // The profile is placed last, after any extra parameters, and unlike the paths it
                // is not wrapped in quotes.
                if (!String.IsNullOrWhiteSpace(profileName))
                {
                    cmdLine += String.Format(" /p {0} ", profileName);
                }

                var startInfo = new ProcessStartInfo {FileName = cadPath, Arguments = cmdLine, UseShellExecute = true};

                var proc = new Process();
                proc.StartInfo = startInfo;
                // proc.StartInfo is the same object as startInfo, so this sets the launch's
                // working directory to the folder that holds the CAD program.
                proc.StartInfo.WorkingDirectory = FileTools.FileGetParentPath(cadPath);
                proc.Start();

                // The log line is written only after Start has returned without throwing.
                Logger.Info("Run: " + cadPath + startInfo.Arguments, "DocumentOpenerWin, CadOpenFile");
                return true;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // A Win32Exception comes from the start itself, for example when cadPath cannot be
                // found; it is logged and the method falls through to false. Exceptions of any
                // other type are not caught and reach the caller.
                Logger.Error(ex, "DocumentOpenerWin, CadOpenFile");
            }
            catch (InvalidOperationException ex)
            {
                Logger.Error(ex, "DocumentOpenerWin, CadOpenFile");
            }

            return false;
        }

        /// <summary>
        /// Opens folderPath in Windows Explorer, passing the path unchanged as the argument and
        /// also using it as the working directory. Returns true once the process has started, and
        /// false when the start throws one of the two caught types.
        /// </summary>
        public override bool OpenFolder(string folderPath)
        {
            try
            {
                var startInfo = new ProcessStartInfo {FileName = "explorer.exe", Arguments = folderPath, UseShellExecute = true};

                var proc = new Process();
                proc.StartInfo = startInfo;
                proc.StartInfo.WorkingDirectory = folderPath;
                proc.Start();
                return true;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Logger.Error(ex, "DocumentOpenerWin, CadOpenFile");
            }
            catch (InvalidOperationException ex)
            {
                Logger.Error(ex, "DocumentOpenerWin, CadOpenFile");
            }

            return false;
        }
    }

    /// <summary>
    /// This is the Unix implementation: the CAD program is started directly with the same
    /// arguments, and folders and other files open with the desktop's handler (xdg-open).
    /// </summary>
    public class DocumentOpenerUnix : DocumentOpener
    {
        /// <summary>
        /// Opens a file or folder with the program the desktop associates with it.
        /// </summary>
        internal const string DesktopOpener = "xdg-open";

        /// <summary>
        /// Builds the same options as the Windows version, but as a list joined with single spaces,
        /// so file a.dwg and profile P give "a.dwg" /p "P" with no extra padding. UseShellExecute
        /// false runs cadPath directly, with the CAD program's folder as the working directory.
        /// </summary>
        public override bool CadOpenFile(string cadPath, string filePath = "", string templatePath = "",
            string profileName = "", string scriptPath = "", string additionalCommandlineParams = "")
        {
            if (String.IsNullOrWhiteSpace(cadPath))
            {
                return false;
            }

            // The order and the rules of the Windows opener; here every path and the profile are
            // quoted.
            var arguments = new System.Collections.Generic.List<string>();
            if (!String.IsNullOrWhiteSpace(filePath))
            {
                arguments.Add(Quote(filePath));
            }
            if (!String.IsNullOrWhiteSpace(templatePath) && FileTools.PathExists(templatePath))
            {
                arguments.Add("/t " + Quote(templatePath));
            }
            if (!String.IsNullOrWhiteSpace(scriptPath) && FileTools.PathExists(scriptPath))
            {
                arguments.Add("/b " + Quote(scriptPath));
            }
            // This is the positive form of the Windows condition: extra parameters go only to the
            // CAD program matched by the text check, and they stay unquoted so they may hold
            // several options.
            if (!String.IsNullOrWhiteSpace(additionalCommandlineParams) && cadPath.Contains("SpCAD"))
            {
                arguments.Add(additionalCommandlineParams);
            }
            if (!String.IsNullOrWhiteSpace(profileName))
            {
                arguments.Add("/p " + Quote(profileName));
            }

            // The result is whatever Start reports: true when the process started, false when a
            // caught exception was logged.
            return Start(new ProcessStartInfo(cadPath, String.Join(" ", arguments))
            {
                UseShellExecute = false,
                WorkingDirectory = FileTools.FileGetParentPath(cadPath)
            });
        }

        /// <summary>
        /// Quoting keeps a folder path that contains spaces together as one argument for xdg-open.
        /// </summary>
        public override bool OpenFolder(string folderPath)
        {
            return Start(new ProcessStartInfo(DesktopOpener, Quote(folderPath)) {UseShellExecute = false});
        }

        public override void ShellOpen(string path)
        {
            // The desktop opener's result is discarded, so a failure here shows only in Start's
            // log.
            OpenWithDesktop(path);
        }

        public override ProjectProvider.DocumentOpeningResult ImageOpenFile(string filePath)
        {
            // Images are not handled specially here; they go to xdg-open like any other file.
            return OpenWithDesktop(filePath);
        }

        public override ProjectProvider.DocumentOpeningResult PdfOpenFile(string filePath)
        {
            // PDFs take the same route as images, through the desktop opener.
            return OpenWithDesktop(filePath);
        }

        /// <summary>
        /// Maps Start's true to OK and false to Failed.
        /// </summary>
        private ProjectProvider.DocumentOpeningResult OpenWithDesktop(string filePath)
        {
            return Start(new ProcessStartInfo(DesktopOpener, Quote(filePath)) {UseShellExecute = false})
                ? ProjectProvider.DocumentOpeningResult.OK
                : ProjectProvider.DocumentOpeningResult.Failed;
        }

        /// <summary>
        /// Starts the program; false (logged) when it cannot be started.
        /// </summary>
        protected virtual bool Start(ProcessStartInfo startInfo)
        {
            try
            {
                // Process.Start returns the started process, which is not kept.
                Process.Start(startInfo);
                Logger.Info("Run: " + startInfo.FileName + " " + startInfo.Arguments, "DocumentOpenerUnix, Start");
                return true;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Logger.Error(ex, "DocumentOpenerUnix, Start");
            }
            catch (InvalidOperationException ex)
            {
                Logger.Error(ex, "DocumentOpenerUnix, Start");
            }

            return false;
        }

        /// <summary>
        /// Escapes backslashes first and double quotes second, so the backslashes added before
        /// quotes are not doubled again. For example, a\b"c becomes a\\b"c, then a\\b\"c, and is
        /// wrapped as "a\\b\"c". A null argument throws NullReferenceException before any process
        /// starts.
        /// </summary>
        private static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }

    /// <summary>
    /// Factory for opening files. The opening of offer files is possible via dependency injection
    /// </summary>
    public abstract class DocumentOpener
    {
        /// <summary>
        /// Image and PDF opening store the last process and its start info here, and each call
        /// replaces them.
        /// </summary>
        protected Process ProcInstance;
        protected ProcessStartInfo ProcInfo;

        /// <summary>
        /// Starts the external CAD program.
        /// </summary>
        /// <param name="cadPath">String containing the path of the external CAD program.</param>
        /// <param name="filePath">OPTIONAL: String containing the path of the filename or folder to open.</param>
        /// <param name="templatePath">OPTIONAL: String containing the path of the template.</param>
        /// <param name="profileName">OPTIONAL: String containing a CAD profile.</param>
        /// <param name="scriptPath">OPTIONAL: Path of a script file for automated actions</param>
        /// <param name="additionalCommandlineParams">OPTIONAL: Additional parameters, passed only to SpCAD</param>
        public abstract bool CadOpenFile(string cadPath, string filePath = "", string templatePath = "",
            string profileName = "", string scriptPath = "", string additionalCommandlineParams = "");

        /// <summary>
        /// Each platform supplies this method; both versions return true once the opener process
        /// has started.
        /// </summary>
        public abstract bool OpenFolder(string folderPath);

        /// <summary>
        /// Hands a file or folder to the shell, which opens it with the program associated with it.
        /// </summary>
        public virtual void ShellOpen(string path)
        {
            // No exception is caught here, so a failing start reaches the caller; the Unix opener
            // overrides this method.
            Process.Start(path);
        }

        #region Injections

        /// <summary>
        /// The injected form factories are static, so one assignment serves every opener instance.
        /// They can only be set from outside the class and stay null until assigned; while a
        /// factory is null, the matching open method reports the license message instead.
        /// </summary>
        private static Func<DocumentInfo, MscSubform> _offerOpener;

        /// <summary>
        /// Offer open function
        /// </summary>
        public static Func<DocumentInfo, MscSubform> OfferOpener
        {
            set { _offerOpener = value; }
        }


        private static Func<DocumentInfo, MscSubform> _serviceContractOpener;

        /// <summary>
        /// ServiceContract open function
        /// </summary>
        public static Func<DocumentInfo, MscSubform> ServiceContractOpener
        {
            set { _serviceContractOpener = value; }
        }

        private static Func<DocumentInfo, MscSubform> _orderOpener;
        /// <summary>
        /// Order open function
        /// </summary>
        public static Func<DocumentInfo, MscSubform> OrderOpener
        {
            set { _orderOpener = value; }
        }

        private static Func<DocumentInfo, MscSubform> _dwgPreviewer;

        /// <summary>
        /// DWG preview function
        /// </summary>
        public static Func<DocumentInfo, MscSubform> DwgPreviewer
        {
            set { _dwgPreviewer = value; }
        }

        #endregion

        /// <summary>
        /// Check if a offer form is already open with the correct revision number
        /// </summary>
        /// <returns>The offer revision is already open</returns>
        public bool CheckIfFileIsOpen(DocumentInfo offer)
        {
            // The caption is built exactly as in OfferOpenFile, so an open offer tab is matched by
            // short name, project, plan and revision. Both format calls must change together.
            var revNr = offer.RevisionNumber.ToString();
            return FormManager.CheckIfFormIsOpened(string.Format(
                TorvaTor.Elvero.Resources.Properties.Resources.OFFER_TAB_CAPTION,
                offer.ShortName, offer.ProjectCode, offer.PlanCode, revNr));
        }

        /// <summary>
        /// A mission critical feature - open the offer form
        /// </summary>
        public ProjectProvider.DocumentOpeningResult OfferOpenFile(DocumentInfo offer)
        {
            // An offer without a positive Id fails at once, with no message.
            if (offer.Id <= 0L)
            {
                return ProjectProvider.DocumentOpeningResult.Failed;
            }

            if (_offerOpener != null)
            {
                if (ProjectProvider.ProjectManager.PermissionProvider.IsContentManagmenEnabled)
                {
                    // The prompt appears only when content management is on and write permission
                    // is Denied or unset (the enum's default value). Answering No returns OK
                    // without opening the form, so the result alone does not show whether the form
                    // opened.
                    if (offer.WritePermission == WritePermission.Denied || offer.WritePermission == default(WritePermission))
                    {
                        if (DialogResult.No == MessageBox.Show(
                                TorvaTor.Elvero.Resources.Properties.Resources
                                    .OFFER_NO_WRITE_ACCESS_PROCEED_ANYWAY,
                                TorvaTor.Elvero.Resources.Properties.Resources.GENERIC_WARNING,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            return ProjectProvider.DocumentOpeningResult.OK;
                        }
                    }
                }

                var revNr = offer.RevisionNumber.ToString();
                // FormManager receives the tab caption and a callback whose out parameter is set
                // to the form built by the injected offer factory.
                FormManager.OpenChildFormInTab(string.Format(
                    TorvaTor.Elvero.Resources.Properties.Resources.OFFER_TAB_CAPTION,
                    offer.ShortName, offer.ProjectCode, offer.PlanCode, revNr), (out MscSubform F) =>
                    {
                    F = _offerOpener(offer);
                    });
                return ProjectProvider.DocumentOpeningResult.OK;
            }

            try
            {
                // The exception is thrown and caught right here: its message is shown in a box and
                // the method returns Failed, so it never leaves the method.
                throw new InvalidOperationException("You don't have the license to open this kind of file!");
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message);
            }

            return ProjectProvider.DocumentOpeningResult.Failed;
        }

        /// <summary>
        /// Unlike the other document forms, the DWG preview checks neither the Id nor the write
        /// permission, and its caption has no revision.
        /// </summary>
        public ProjectProvider.DocumentOpeningResult DWGOpenReadOnly(DocumentInfo drawing)
        {
            if (_dwgPreviewer != null)
            {
                FormManager.OpenChildFormInTab(string.Format(
                    TorvaTor.Elvero.Resources.Properties.Resources.DWG_TAB_CAPTION,
                    drawing.ShortName, drawing.ProjectCode, drawing.PlanCode), (out MscSubform F) =>
                    {
                        F = _dwgPreviewer(drawing);
                    });
                return ProjectProvider.DocumentOpeningResult.OK;
            }

            try
            {
                throw new InvalidOperationException("You don't have the license to open this kind of file!");
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message);
                // This branch also writes the message to the log as a warning.
                Logger.Warning(ex.Message, "ServiceContractOpenFile, DocumentOpener");
            }

            return ProjectProvider.DocumentOpeningResult.Failed;
        }

        /// <summary>
        /// A mission critical feature - open the serviceContract form
        /// </summary>
        public ProjectProvider.DocumentOpeningResult ServiceContractOpenFile(DocumentInfo serviceContract)
        {
            // Follows the same flow as OfferOpenFile: an Id check, the optional write prompt with
            // the offer warning text, then a tab titled by short name, project and plan.
            if (serviceContract.Id <= 0L)
            {
                return ProjectProvider.DocumentOpeningResult.Failed;
            }

            if (_serviceContractOpener != null)
            {
                if (ProjectProvider.ProjectManager.PermissionProvider.IsContentManagmenEnabled)
                {
                    if (serviceContract.WritePermission == WritePermission.Denied || serviceContract.WritePermission == default(WritePermission))
                    {
                        if (DialogResult.No == MessageBox.Show(
                                Resources.Properties.Resources.OFFER_NO_WRITE_ACCESS_PROCEED_ANYWAY,
                                Resources.Properties.Resources.GENERIC_WARNING,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            return ProjectProvider.DocumentOpeningResult.OK;
                        }
                    }
                }

                FormManager.OpenChildFormInTab(string.Format(
                    TorvaTor.Elvero.Resources.Properties.Resources.SERVICECONTRACT_TAB_CAPTION,
                    serviceContract.ShortName, serviceContract.ProjectCode, serviceContract.PlanCode), (out MscSubform F) =>
                    {
                        F = _serviceContractOpener(serviceContract);
                    });
                return ProjectProvider.DocumentOpeningResult.OK;
            }

            try
            {
                throw new InvalidOperationException("You don't have the license to open this kind of file!");
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message);
                Logger.Warning(ex.Message, "ServiceContractOpenFile, DocumentOpener");
            }

            return ProjectProvider.DocumentOpeningResult.Failed;
        }

        /// <summary>
        /// A mission critical feature - open the order form
        /// </summary>
        public ProjectProvider.DocumentOpeningResult OrderOpenFile(DocumentInfo order)
        {
            // Mirrors ServiceContractOpenFile with the order factory and caption; in the license
            // branch the message is shown but not logged.
            if (order.Id <= 0L)
            {
                return ProjectProvider.DocumentOpeningResult.Failed;
            }

            if (_orderOpener != null)
            {
                if (ProjectProvider.ProjectManager.PermissionProvider.IsContentManagmenEnabled)
                {
                    if (order.WritePermission == WritePermission.Denied || order.WritePermission == default(WritePermission))
                    {
                        if (DialogResult.No == MessageBox.Show(
                                TorvaTor.Elvero.Resources.Properties.Resources
                                    .OFFER_NO_WRITE_ACCESS_PROCEED_ANYWAY,
                                TorvaTor.Elvero.Resources.Properties.Resources.GENERIC_WARNING,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            return ProjectProvider.DocumentOpeningResult.OK;
                        }
                    }
                }

                FormManager.OpenChildFormInTab(string.Format(
                    TorvaTor.Elvero.Resources.Properties.Resources.ORDER_TAB_CAPTION,
                    order.ShortName, order.ProjectCode, order.PlanCode), (out MscSubform F) =>
                    {
                        F = _orderOpener(order);
                    });
                return ProjectProvider.DocumentOpeningResult.OK;
            }

            try
            {
                throw new InvalidOperationException("You don't have the license to open this kind of file!");
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message);
            }

            return ProjectProvider.DocumentOpeningResult.Failed;
        }

        /// <summary>
        /// Opens the image with its associated program. Arguments is empty, so only the file itself
        /// is handed over.
        /// </summary>
        public virtual ProjectProvider.DocumentOpeningResult ImageOpenFile(string filePath)
        {
            try
            {
                ProcInstance = new Process();
                ProcInfo = new ProcessStartInfo {FileName = filePath, Arguments = String.Empty};
                // ProcInfo is the same object StartInfo now holds, so setting UseShellExecute on
                // it below still applies to this launch.
                ProcInstance.StartInfo = ProcInfo;
                // Shell execution opens the file with its associated program. A Win32Exception
                // from Start is logged and reported as Failed.
                ProcInfo.UseShellExecute = true;
                ProcInstance.Start();

                Logger.Info("Opening file: " + filePath, "DocumentOpener, ImageOpenFile");

                return ProjectProvider.DocumentOpeningResult.OK;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Logger.Error(ex, "DocumentOpener, ImageOpenFile");
                return ProjectProvider.DocumentOpeningResult.Failed;
            }
            catch (InvalidOperationException ex)
            {
                Logger.Error(ex, "DocumentOpener, ImageOpenFile");
                return ProjectProvider.DocumentOpeningResult.Failed;
            }
        }

        /// <summary>
        /// Takes the same steps as ImageOpenFile and differs only in the log source; the PDF opens
        /// in whatever program is associated with it.
        /// </summary>
        public virtual ProjectProvider.DocumentOpeningResult PdfOpenFile(string filePath)
        {
            try
            {
                ProcInstance = new Process();
                ProcInfo = new ProcessStartInfo {FileName = filePath, Arguments = String.Empty};
                ProcInstance.StartInfo = ProcInfo;
                ProcInfo.UseShellExecute = true;
                ProcInstance.Start();

                Logger.Info("Opening file: " + filePath, "DocumentOpener, PdfOpenFile");

                return ProjectProvider.DocumentOpeningResult.OK;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Logger.Error(ex, "DocumentOpener, PdfOpenFile");
                return ProjectProvider.DocumentOpeningResult.Failed;
            }
            catch (InvalidOperationException ex)
            {
                Logger.Error(ex, "DocumentOpener, PdfOpenFile");
                return ProjectProvider.DocumentOpeningResult.Failed;
            }
        }
    }
}
