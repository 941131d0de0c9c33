namespace galmezo.controls
{
    partial class generalEdit
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btn = new System.Windows.Forms.Button();
            this.edt = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btn, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.edt, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(252, 20);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // btn
            // 
            this.btn.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btn.Location = new System.Drawing.Point(218, 0);
            this.btn.Margin = new System.Windows.Forms.Padding(0);
            this.btn.Name = "btn";
            this.tableLayoutPanel1.SetRowSpan(this.btn, 3);
            this.btn.Size = new System.Drawing.Size(34, 20);
            this.btn.TabIndex = 6;
            this.btn.TabStop = false;
            this.btn.Text = "...";
            this.btn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // edt
            // 
            this.edt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edt.Location = new System.Drawing.Point(0, 0);
            this.edt.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.edt.Name = "edt";
            this.edt.Size = new System.Drawing.Size(215, 20);
            this.edt.TabIndex = 5;
            this.edt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edt_KeyPress);
            this.edt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edt_KeyDown);
            // 
            // generalEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "generalEdit";
            this.Size = new System.Drawing.Size(252, 20);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btn;
        public System.Windows.Forms.TextBox edt;
    }
}
