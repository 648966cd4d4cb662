using System.ComponentModel;
using System.Windows.Forms;


namespace TorvaTor.Gui.Controls
{
    public class CheckedListBoxAdvanced : CheckedListBox
    {
        /// <summary>
        /// Checkboxes that can be modified for groups
        /// </summary>
        private CheckBox[] checkBoxes;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public CheckedListBoxAdvanced()
        {
            InitializeComponent();
        }

        public CheckedListBoxAdvanced(System.ComponentModel.IContainer container)
        {
            // Registering with the container lets it dispose this control along with its other
            // components. A null container throws here.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Gets the checkboxes
        /// </summary>
        public CheckBox[] GetCheckBoxes
        {
            get
            {
                // Returns the same array that was passed to AddCheckBoxes, not a copy. It is null
                // until AddCheckBoxes is first called.
                return checkBoxes;
            }
        }

        /// <summary>
        /// Restructures the checked list box to have checkboxes
        /// </summary>
        /// <param name="boxes">New checkboxes</param>
        public void AddCheckBoxes(CheckBox[] boxes)
        {
            // Clear everything
            Controls.Clear();
            // Items are rebuilt from the boxes, so index i in Items lines up with checkBoxes[i].
            Items.Clear();

            // Set information
            checkBoxes = boxes;

            // Set up each one
            for (int i = 0; i < boxes.Length; i++)
            {
                // Setup generic properties
                boxes[i].Height = ItemHeight + 5;
                // The width is fixed, so text wider than 300 pixels is cut off.
                boxes[i].Width = 300;
                // Each box sits one row below the previous one. With ItemHeight 13, box 2 is
                // placed at y = 36.
                boxes[i].Location = new System.Drawing.Point(0, (ItemHeight + 5) * i);
                Controls.Add(boxes[i]);

                // Check status
                bool status = false;
                // An indeterminate box is added as unchecked.
                if (boxes[i].CheckState == CheckState.Checked)
                    status = true;
                else
                    status = false;

                // Add to checkbox
                Items.Add(boxes[i].Text, status);

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
