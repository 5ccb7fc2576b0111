namespace VelleMex
{
    partial class RPA_LOG_FILES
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
            this.listFiles = new System.Windows.Forms.ListBox();
            this.textLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // listFiles
            // 
            this.listFiles.Location = new System.Drawing.Point(12, 12);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(180, 420);
            this.listFiles.TabIndex = 1;
            this.listFiles.SelectedIndexChanged += new System.EventHandler(this.listFiles_SelectedIndexChanged);
            // 
            // textLog
            // 
            this.textLog.Location = new System.Drawing.Point(200, 12);
            this.textLog.MaxLength = 25000000;
            this.textLog.Multiline = true;
            this.textLog.Name = "textLog";
            this.textLog.ReadOnly = true;
            this.textLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textLog.Size = new System.Drawing.Size(670, 420);
            this.textLog.TabIndex = 2;
            this.textLog.WordWrap = false;
            // 
            // RPA_LOG_FILES
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 444);
            this.Controls.Add(this.listFiles);
            this.Controls.Add(this.textLog);
            this.Name = "RPA_LOG_FILES";
            this.Text = "Log files";
            this.Load += new System.EventHandler(this.RPA_LOG_FILES_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RPA_LOG_FILES_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listFiles;
        private System.Windows.Forms.TextBox textLog;
    }
}
