/*
 * Extends the text-and-button edit so that its button opens and closes a drop-down panel, shown in
 * a borderless form owned by the containing form, either below or above the button. The panel is
 * any UserControl that implements IRollDownControl. It can be assigned up front, or lazily by a
 * FirstClick handler, which runs when a show is attempted and no panel is set yet. Text flows both
 * ways: the edit text is handed to the panel when it opens and read back when it closes, and the
 * panel's TextChanged also writes straight into the edit box. A static list of live instances lets
 * HideAll and HideAllOthers close popups across controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using galmezo.controls.Properties;


namespace galmezo.controls
{
    [DefaultEvent("FirstClick")]
    public partial class GeneralEditWithRollDownControl : generalEdit
    {
        /// <summary>
        /// This list is shared by every instance. The constructor adds each control, and Dispose or
        /// the finalizer removes it. HideAll casts its items, which holds because only this
        /// constructor adds to it.
        /// </summary>
        private static List<UserControl> rollDownControls = new List<UserControl>();
        /// <summary>
        /// Panel shown in the popup; it stays null until assigned directly or by a FirstClick
        /// handler.
        /// </summary>
        UserControl _RollDownToShow;
        /// <summary>
        /// True between ShowPopup and HideRollDown. It drives the toggle in ShowRollDown and makes
        /// repeated HideRollDown calls do nothing.
        /// </summary>
        bool isRolledDown = false;
        /// <summary>
        /// Created on the first show and reused afterwards, because HideRollDown only hides it;
        /// Dispose or the finalizer closes it.
        /// </summary>
        Form popupForm = null;

        [Browsable(false)]
        public UserControl RollDownToShow
        {
            get
            {
                return _RollDownToShow;
            }
            // A null value is ignored and keeps the current panel, while a non-IRollDownControl
            // throws before anything changes. Handlers are added on every accepted assignment, and
            // this setter removes none.
            set
            {
                if (value == null) return;
                if (!(value is IRollDownControl))
                    throw new Exception("UserControl does not implement IRollDownControl");
                _RollDownToShow = value;
                (_RollDownToShow as IRollDownControl).CloseRollDown += new EventHandler(GeneralEditWithRollDownControl_CloseRollDown);
                (_RollDownToShow as IRollDownControl).TextChanged += new EventHandler(GeneralEditWithRollDownControl_Changed);
                (_RollDownToShow as IRollDownControl).ShowPopUp += new EventHandler(GeneralEditWithRollDownControl_ShowPopUp);
                _RollDownToShow.VisibleChanged += new EventHandler(_RollDownToShow_VisibleChanged);
                // The parent form's Deactivate and Move are hooked only if the control already
                // sits on a form when the panel is assigned. Otherwise the popup neither closes
                // when the form deactivates nor follows the form when it moves.
                Form parentForm = FindForm();
                if (parentForm != null)
                {
                    parentForm.Deactivate += new EventHandler(ParentForm_Deactivate);
                    parentForm.Move += new EventHandler(parentForm_Move);
                }
            }
        }

        void GeneralEditWithRollDownControl_ShowPopUp(object sender, EventArgs e)
        {
            ShowRollDown();
        }

        /// <summary>
        /// Every panel text change is written straight into the inner text box, which also raises
        /// EditTextChanged.
        /// </summary>
        void GeneralEditWithRollDownControl_Changed(object sender, EventArgs e)
        {
            edt.Text = (_RollDownToShow as IRollDownControl).Text;
        }
        void parentForm_Move(object sender, EventArgs e)
        {
            if (popupForm != null)
                SetPopupPosition();
        }
        /// <summary>
        /// Any change in the panel's visibility closes the popup; HideRollDown ignores the call
        /// when nothing is shown.
        /// </summary>
        void _RollDownToShow_VisibleChanged(object sender, EventArgs e)
        {
            HideRollDown();
        }

        public GeneralEditWithRollDownControl()
        {
            InitializeComponent();
            // Registering here is what lets HideAll and HideAllOthers reach this instance.
            rollDownControls.Add(this);
            ButtonClick += new EventHandler(GeneralEditRollDown_ButtonClick);
            // Clicking into the text box closes an open popup, while the button toggles it.
            EditClick += new EventHandler(GeneralEditWithRollDownControl_CloseRollDown);
        }

        void GeneralEditWithRollDownControl_CloseRollDown(object sender, EventArgs e)
        {
            HideRollDown();
        }

        ~GeneralEditWithRollDownControl()
        {
            if (popupForm != null)
                popupForm.Close();
            rollDownControls.Remove(this);
        }

        /// <summary>
        /// Toggles the popup, and is also reached from the button and from the panel's ShowPopUp
        /// event. With no panel set, FirstClick handlers get a chance to assign RollDownToShow; if
        /// none does, the call does nothing.
        /// </summary>
        public void ShowRollDown()
        {
            if (_RollDownToShow == null)
                OnFirstClick();
            if (_RollDownToShow != null)
            {

                if (isRolledDown)
                {
                    HideRollDown();
                }
                else
                    ShowPopup();
            }

        }

        void GeneralEditRollDown_ButtonClick(object sender, EventArgs e)
        {
            ShowRollDown();
        }

        void ParentForm_Deactivate(object sender, EventArgs e)
        {
            HideRollDown();

        }
        /// <summary>
        /// Needs a parent control, since the parent's layout is suspended and resumed around the
        /// changes.
        /// </summary>
        private void ShowPopup()
        {
            if (_RollDownToShow == null) return;
            //disable any repainting until we set contents in popup
            this.Parent.SuspendLayout();
            if (popupForm == null)
            {
                popupForm = new Form();
                popupForm.FormBorderStyle = FormBorderStyle.None;
                popupForm.ShowInTaskbar = false;
                // Subscribed only once, together with the popup's creation, so that hiding this
                // control also closes the popup.
                VisibleChanged += new EventHandler(GeneralEditWithRollDownControl_VisibleChanged);
            }
            btnImage = Resources.arrow_up_16;
            // Reparenting moves the panel into the popup, and the popup then takes on the panel's
            // size.
            _RollDownToShow.Parent = popupForm;
            _RollDownToShow.BorderStyle = BorderStyle.FixedSingle;
            popupForm.Size = _RollDownToShow.Size;
            // The popup is shown as owned by the containing form and positioned after that, using
            // its size and the button's screen rectangle. The current edit text is then handed to
            // the panel, so the panel opens on the same value.
            popupForm.Show(ParentForm);
            SetPopupPosition();
            isRolledDown = true;
            (_RollDownToShow as IRollDownControl).Text = Text;
            this.Parent.ResumeLayout();
        }

        void GeneralEditWithRollDownControl_VisibleChanged(object sender, EventArgs e)
        {
            HideRollDown();
        }

        /// <summary>
        /// Runs on every show and on each move of the parent form.
        /// </summary>
        private void SetPopupPosition()
        {
            Rectangle ctrlRect = Button.RectangleToScreen(Button.ClientRectangle);
            Screen popupScreen = Screen.FromControl(this);
            // The popup opens below the button only if it fits strictly above the working-area
            // bottom. Example: bottom 1040, button bottom 900, height 200 gives 1100, so it opens
            // above at button top minus 200, clamped at the working area's top.
            if (popupScreen.WorkingArea.Bottom > ctrlRect.Bottom + popupForm.Height)
                popupForm.Top = ctrlRect.Bottom;
            else
                popupForm.Top = Math.Max(popupScreen.WorkingArea.Top, ctrlRect.Top - popupForm.Height);
            // The popup's right edge lines up with the button's right edge, clamped at the working
            // area's left.
            popupForm.Left = Math.Max(popupScreen.WorkingArea.Left,ctrlRect.Right - popupForm.Width);
        }


        public static void HideAll()
        {
            foreach (GeneralEditWithRollDownControl ctrl in rollDownControls)
                ctrl.HideRollDown();
        }
        /// <summary>
        /// Uses reference comparison: each registered control other than rdControl closes its
        /// popup.
        /// </summary>
        public static void HideAllOthers(GeneralEditWithRollDownControl rdControl)
        {
            foreach (GeneralEditWithRollDownControl ctrl in rollDownControls)
                if (ctrl != rdControl)
                    ctrl.HideRollDown();
        }

        /// <summary>
        /// The popup is hidden rather than closed, so the next ShowPopup reuses it. The panel's
        /// text is copied back into Text, which sets the inner text box and raises EditTextChanged.
        /// </summary>
        public void HideRollDown()
        {
            if (isRolledDown)
            {
                //disable repainting
                this.Parent.SuspendLayout();

                btnImage = Resources.arrow_down_16;
                popupForm.Hide();
                Text = (_RollDownToShow as IRollDownControl).Text;
                isRolledDown = false;
                this.Parent.ResumeLayout();
            }

        }


        private event EventHandler _FirstClick;

        public event EventHandler FirstClick
        {
            add { _FirstClick += value; }
            remove { _FirstClick -= value; }
        }
        /// <summary>
        /// Runs the handlers synchronously under a wait cursor, so a handler can build and assign
        /// RollDownToShow before ShowRollDown checks it again.
        /// </summary>
        private void OnFirstClick()
        {
            if (_FirstClick != null)
            {
                Cursor = Cursors.WaitCursor;
                _FirstClick(this,new EventArgs());
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Keeps the inner text box's background in step with the control's own background.
        /// </summary>
        private void GeneralEditWithRollDownControl_BackColorChanged(object sender, EventArgs e)
        {
            edt.BackColor = this.BackColor;
        }



    }
}
