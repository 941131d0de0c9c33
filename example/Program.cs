/*
 * Builds a demo window with the two library controls. Clicking the generalEdit's button copies its
 * text into a label. The GeneralEditWithRollDownControl gets a fruit list as its roll-down when
 * its FirstClick event fires. ListRollDown meets IRollDownControl by copying the list's selected
 * item into its own Text and raising CloseRollDown on a double-click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using galmezo.controls;

namespace example
{
    /// <summary>
    /// The caller's part of a roll-down: a list whose chosen item is this control's Text.
    /// </summary>
    class ListRollDown : UserControl, IRollDownControl
    {
        public event EventHandler CloseRollDown;
        // The list never asks to be opened by itself.
        public event EventHandler ShowPopUp { add { } remove { } }

        public ListRollDown()
        {
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            list.Items.AddRange(new object[] { "Apple", "Banana", "Cherry", "Plum" });
            // Setting Text raises this control's TextChanged, which is the IRollDownControl event
            // that carries each new selection out.
            list.SelectedIndexChanged += (s, e) => Text = list.Text;
            // The null-conditional call means a double-click does nothing while no handler is
            // attached.
            list.DoubleClick += (s, e) => CloseRollDown?.Invoke(this, EventArgs.Empty);
            Controls.Add(list);
            Size = new Size(150, 100);
        }
    }

    class MainForm : Form
    {
        public MainForm()
        {
            Text = "galmezo.controls example";
            ClientSize = new Size(320, 110);
            generalEdit edit = new generalEdit();
            edit.Location = new Point(10, 10);
            Label shown = new Label();
            shown.Location = new Point(10, 40);
            shown.AutoSize = true;
            edit.ButtonClick += (s, e) => shown.Text = "You typed: " + edit.Text;
            GeneralEditWithRollDownControl rollDown = new GeneralEditWithRollDownControl();
            rollDown.Location = new Point(10, 70);
            // The roll-down is built when FirstClick is raised, not in this constructor, so no
            // list exists before the user first clicks.
            rollDown.FirstClick += (s, e) => rollDown.RollDownToShow = new ListRollDown();
            Controls.AddRange(new Control[] { edit, shown, rollDown });
        }

        /// <summary>
        /// Windows Forms needs the single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
