namespace VelleMex
{
    partial class RPA_UPDATE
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
            this.buttonStart = new System.Windows.Forms.Button();
            this.textInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(12, 12);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(150, 25);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Start update";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // textInfo
            // 
            this.textInfo.Location = new System.Drawing.Point(12, 45);
            this.textInfo.Multiline = true;
            this.textInfo.Name = "textInfo";
            this.textInfo.ReadOnly = true;
            this.textInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textInfo.Size = new System.Drawing.Size(560, 250);
            this.textInfo.TabIndex = 2;
            this.textInfo.WordWrap = false;
            // 
            // RPA_UPDATE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 307);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.textInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPA_UPDATE";
            this.Text = "Update manually";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.TextBox textInfo;
    }
}
