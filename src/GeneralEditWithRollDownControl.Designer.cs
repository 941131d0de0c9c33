namespace galmezo.controls
{
    partial class GeneralEditWithRollDownControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (popupForm != null)
                    popupForm.Close();
                rollDownControls.Remove(this);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GeneralEditWithRollDownControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.btnImage = global::galmezo.controls.Properties.Resources.arrow_down_16;
            this.btnText = "";
            this.Name = "GeneralEditWithRollDownControl";
            this.Size = new System.Drawing.Size(250, 24);
            this.BackColorChanged += new System.EventHandler(this.GeneralEditWithRollDownControl_BackColorChanged);
            this.ResumeLayout(false);
        }
    }
}
