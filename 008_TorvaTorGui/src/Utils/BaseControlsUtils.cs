using TorvaTor.Gui.Controls;
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TorvaTor.Gui.Utils
{
    /// <summary>
    /// Methods to be used for every Forms
    /// </summary>
    public static class BaseControlsUtils
    {
        private const int WM_SETREDRAW = 0x000B;

        
        [DllImport("user32.dll", EntryPoint = "SendMessageA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Hace que sean visibles los doble buffer
        /// </summary>
        /// <param name="obj">Control</param>
        /// <param name="isDoubleBuffered">If is double buffered or not</param>
        public static void DoubleBuffered(this Control obj, bool isDoubleBuffered)
        {
            // DoubleBuffered is a protected Control property, so it is reached by reflection on
            // the runtime type.
            obj.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty | BindingFlags.Public).SetValue(obj, isDoubleBuffered, null);
        }

        /// <summary>
        /// Detiene la representación visual del control en el formulario mientras se realizan acciones
        /// </summary>
        /// <param name="target">Control</param>
        public static void SuspendDrawing(this Control target)
        {
            // wParam 0 stops the window from repainting until ResumeDrawing sends wParam 1, so
            // every call needs a matching resume.
            SendMessage(target.Handle, WM_SETREDRAW, 0, 0);
        }

        /// <summary>
        /// Vuelve a representar el control en el formulario tras haber realizado una acción en el control pausado por SuspendDrawing
        /// </summary>
        /// <param name="target">Control</param>
        public static void ResumeDrawing(this Control target)
        {
            ResumeDrawing(target, true);
        }

        /// <summary>
        /// Vuelve a representar el control en el formulario tras haber realizado una acción en el control pausado por SuspendDrawing
        /// </summary>
        /// <param name="target">Control</param>
        /// <param name="redraw">Si se realiza o no un refresh</param>
        public static void ResumeDrawing(this Control target, bool redraw)
        {
            // Re-enabling redraw does not repaint the changes made while suspended, so Refresh is
            // done unless the caller opts out.
            SendMessage(target.Handle, WM_SETREDRAW, 1, 0);

            if (redraw)
            {
                target.Refresh();
            }
        }

        /// <summary>
        /// Ejecución del método por parte un Thread
        /// </summary>
        /// <typeparam name="T">Control estndar</typeparam>
        /// <param name="c">Control</param>
        /// <param name="action">Action a realizar</param>
        public static void InvokeIfRequired<T>(this T c, Action<T> action) where T : Control
        {
            // A null or disposed control is skipped silently.
            if (c == null || c.Disposing || c.IsDisposed)
            {
                return;
            }
            if (c.InvokeRequired)
            {
                try
                {
                    c.Invoke((Action)delegate
                    {
                        // Checked again inside the delegate because the control can be disposed
                        // before the marshalled call runs.
                        if (!c.Disposing && !c.IsDisposed)
                        {
                            action(c);
                        }
                    });
                }
                catch(Exception e)
                {
                    // Invoke blocks until the action finishes, so the action's exceptions surface
                    // here. They are logged and not rethrown, so the caller is never told.
                    TorvaTor.Tools.Logger.Error("INVOKE ACTION", e.Message);
                }
            }
            else
            {
                // On the UI thread the action runs directly, and its exceptions reach the caller.
                action(c);
            }
        }

        /// <summary>
        /// Ejecución del método por parte un Thread
        /// </summary>
        /// <param name="c">Control</param>
        /// <param name="action">Action a realizar</param>
        public static void InvokeIfRequired(this Control c, Action<Control> action)
        {
            c.InvokeIfRequired<Control>(action);
        }

        /// <summary>
        /// Selecciona un item en el ComboBox
        /// </summary>
        /// <param name="cbx">ComboBox</param>
        /// <param name="textToShow">Texto a buscar/asignar</param>
        /// <param name="insertIfNotFound">Inserta el textToShow si no se encuentra en el combobox</param>
        public static void SelectItemIntoComboBox(System.Windows.Forms.ComboBox cbx, string textToShow, bool insertIfNotFound)
        {
            if (cbx == null)
            { return; }

            //Buscamos el texto en los items
            foreach (var item in cbx.Items)
            {
                // Matches on displayed text, ignoring case. The first match wins.
                if (cbx.GetItemText(item).Equals(textToShow, StringComparison.OrdinalIgnoreCase))
                {
                    cbx.SelectedItem = item;
                    return;
                }
            }

            // Blank or whitespace text is never inserted. It falls back to the first item, or to
            // no change if the list is empty.
            if (insertIfNotFound && !string.IsNullOrWhiteSpace(textToShow))
            {
                int id = cbx.Items.Add(textToShow);
                // Uses the index returned by Add, which need not be the last position when the
                // list is sorted.
                cbx.SelectedIndex = id;
            }
            else if (cbx.Items.Count > 0)
            {
                cbx.SelectedItem = cbx.Items[0];
            }
        }

        /// <summary>
        /// Caja que contiene los objetos a establecer como solo lectura
        /// </summary>
        /// <param name="groupbox">GroupBox</param>
        /// <param name="readOnlyObj">Si está como solo lectura</param>
        public static void SetGroupboxAsReadOnly(Control groupbox, bool readOnlyObj)
        {
            //Controls
            foreach (Control item in groupbox.Controls)
            {
                // Exact type comparison, so subclasses are not affected. Only direct children are
                // visited, not nested containers.
                if (item.GetType() == typeof(TextBox))
                {
                    ((TextBox)item).ReadOnly = readOnlyObj;
                    // Set to white in both modes, so read-only boxes do not turn grey.
                    item.BackColor = System.Drawing.Color.White;
                }

                if (item.GetType() == typeof(System.Windows.Forms.ComboBox) || item.GetType() == typeof(System.Windows.Forms.Panel) || item.GetType() == typeof(PictureBoxMsc) || item.GetType() == typeof(CheckBox) || item.GetType() == typeof(ImageButton))
                {
                    // These types have no read-only mode, so they are disabled instead.
                    item.Enabled = !readOnlyObj;
                }


            }
        }

        /// <summary>
        /// Lo pone intermitente durante unos instántes
        /// </summary>
        /// <param name="tb">TextBox</param>
        /// <param name="color">Color a usar</param>
        public static void BlinkTextBox(TextBox tb, Color color)
        {
            Color tbBack = tb.BackColor;
            // Five cycles of 50 + 50 ms block the calling thread for about 500 ms. DoEvents lets
            // each colour change paint before the sleep.
            for (int i = 0; i < 5; i++)
            {
                tb.BackColor = color;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                tb.BackColor = tbBack;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Lo pone intermitente durante unos instántes
        /// </summary>
        /// <param name="cbx">ComboBox</param>
        /// <param name="color">Color a usar</param>
        public static void BlinkComboBox(System.Windows.Forms.ComboBox cbx, Color color)
        {
            Color tbBack = cbx.BackColor;
            for (int i = 0; i < 5; i++)
            {
                cbx.BackColor = color;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                cbx.BackColor = tbBack;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Lo pone intermitente durante unos instántes
        /// </summary>
        /// <param name="lstBox">ListBox</param>
        /// <param name="color">Color a usar</param>
        public static void BlinkListBox(ListBox lstBox, Color color)
        {
            Color tbBack = lstBox.BackColor;
            for (int i = 0; i < 5; i++)
            {
                lstBox.BackColor = color;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                lstBox.BackColor = tbBack;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Renderer de ToolStrip que no dibuja el borde
        /// </summary>
        public class ToolStripRendererNoBorder : ToolStripSystemRenderer
        {
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            }
        }

    }
}
