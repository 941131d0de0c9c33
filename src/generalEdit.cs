/*
 * Builds a composite control from a text box and a side button placed in a table layout. Clicks on
 * the button and on the text box, and changes to the text, are raised again as ButtonClick,
 * EditClick and EditTextChanged, with this control as sender. Subclasses and forms can therefore
 * subscribe here instead of to the inner controls. Text, btnImage and btnText pass straight
 * through to the inner controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galmezo.controls.Properties;

namespace galmezo.controls
{
    public partial class generalEdit : UserControl
    {
        /// <summary>
        /// When false, keystrokes in the text box are swallowed, while Text can still be set from
        /// code. Unlike ReadOnly, it leaves the text box's own read-only state unchanged.
        /// </summary>
        private bool _enableEditBox = true;
        public generalEdit()
        {
            InitializeComponent();
            edt.TextChanged += new EventHandler(edt_EditTextChanged);
            btn.Click += new EventHandler(OnClick);
            edt.Click += new EventHandler(edt_Click);
        }

        public bool ReadOnly
        {
            get { return edt.ReadOnly; }
            set { edt.ReadOnly = value; }
        }

        private void edt_EditTextChanged(object sender, EventArgs e)
        {
            if (_EditTextChanged != null)
                _EditTextChanged(this, e);
        }
        private void edt_Click(object sender, EventArgs e)
        {
            if (_EditClick != null)
                _EditClick(this, e);
        }
        /// <summary>
        /// Public, so code can raise ButtonClick as if the button were pressed. The sender passed
        /// on is always this control, not the sender argument received.
        /// </summary>
        public void OnClick(object sender, EventArgs e)
        {
            if (_ButtonClick != null)
            {
                _ButtonClick(this, e);
            }
        }
        private event EventHandler _ButtonClick;
        public event EventHandler ButtonClick
        {
            add { _ButtonClick += value; }
            remove { _ButtonClick -= value; }
        }
        private event EventHandler _EditTextChanged;
        public event EventHandler EditTextChanged
        {
            add { _EditTextChanged += value; }
            remove { _EditTextChanged -= value; }
        }
        private event EventHandler _EditClick;
        public event EventHandler EditClick
        {
            add { _EditClick += value; }
            remove { _EditClick -= value; }
        }

        public Button Button
        {
            get { return this.btn; }
        }

        /// <summary>
        /// Setting Text writes to the inner text box and therefore raises EditTextChanged.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.edt.Text;
            }
            set
            {
                this.edt.Text = value;
            }
        }
        public Image btnImage
        {
            get
            {
                return this.btn.Image;
            }
            set
            {
                this.btn.Image = value;
            }
        }
        public string btnText
        {
            get
            {
                return this.btn.Text;
            }
            set
            {
                this.btn.Text = value;
            }
        }

        public bool EnableEditBox
        {
            get
            {
                return _enableEditBox;
            }
            set
            {
                _enableEditBox = value;
            }
        }

        /// <summary>
        /// KeyPress covers typed characters, and KeyDown below is also marked handled while the
        /// flag is false.
        /// </summary>
        private void edt_KeyPress(object sender, KeyPressEventArgs e)
        {
 
            if (!this._enableEditBox)
                e.Handled = true;
        }

        private void edt_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this._enableEditBox)
                e.Handled = true;
        }

    }
}
