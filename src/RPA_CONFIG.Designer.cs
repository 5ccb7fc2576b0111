namespace VelleMex
{
    partial class RPA_CONFIG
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
            this.labelOib = new System.Windows.Forms.Label();
            this.textOib = new System.Windows.Forms.TextBox();
            this.labelMsg = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.textPeriod = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonVerify = new System.Windows.Forms.Button();
            this.labelLicence = new System.Windows.Forms.Label();
            this.buttonVerification = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelOib
            // 
            this.labelOib.Location = new System.Drawing.Point(12, 15);
            this.labelOib.Name = "labelOib";
            this.labelOib.Size = new System.Drawing.Size(110, 20);
            this.labelOib.Text = "OIB";
            // 
            // textOib
            // 
            this.textOib.Location = new System.Drawing.Point(128, 12);
            this.textOib.MaxLength = 11;
            this.textOib.Name = "textOib";
            this.textOib.Size = new System.Drawing.Size(120, 20);
            this.textOib.TabIndex = 1;
            this.textOib.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textOib_KeyPress);
            // 
            // labelMsg
            // 
            this.labelMsg.Location = new System.Drawing.Point(254, 15);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(200, 20);
            // 
            // labelFrom
            // 
            this.labelFrom.Location = new System.Drawing.Point(12, 45);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(110, 20);
            this.labelFrom.Text = "Time from";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "HH:mm:ss";
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(128, 42);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.ShowUpDown = true;
            this.dateTimePickerFrom.Size = new System.Drawing.Size(120, 20);
            this.dateTimePickerFrom.TabIndex = 2;
            // 
            // labelTo
            // 
            this.labelTo.Location = new System.Drawing.Point(12, 75);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(110, 20);
            this.labelTo.Text = "Time to";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.CustomFormat = "HH:mm:ss";
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new System.Drawing.Point(128, 72);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.ShowUpDown = true;
            this.dateTimePickerTo.Size = new System.Drawing.Size(120, 20);
            this.dateTimePickerTo.TabIndex = 3;
            // 
            // labelPeriod
            // 
            this.labelPeriod.Location = new System.Drawing.Point(12, 105);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(110, 20);
            this.labelPeriod.Text = "Period (minutes)";
            // 
            // textPeriod
            // 
            this.textPeriod.Location = new System.Drawing.Point(128, 102);
            this.textPeriod.MaxLength = 4;
            this.textPeriod.Name = "textPeriod";
            this.textPeriod.Size = new System.Drawing.Size(120, 20);
            this.textPeriod.TabIndex = 4;
            this.textPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textPeriod_KeyPress);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(12, 135);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(110, 25);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonVerify
            // 
            this.buttonVerify.Location = new System.Drawing.Point(128, 135);
            this.buttonVerify.Name = "buttonVerify";
            this.buttonVerify.Size = new System.Drawing.Size(120, 25);
            this.buttonVerify.TabIndex = 6;
            this.buttonVerify.Text = "Verify";
            this.buttonVerify.UseVisualStyleBackColor = true;
            this.buttonVerify.Click += new System.EventHandler(this.buttonVerify_Click);
            // 
            // buttonVerification
            // 
            this.buttonVerification.Location = new System.Drawing.Point(254, 135);
            this.buttonVerification.Name = "buttonVerification";
            this.buttonVerification.Size = new System.Drawing.Size(120, 25);
            this.buttonVerification.TabIndex = 7;
            this.buttonVerification.Text = "Verification";
            this.buttonVerification.UseVisualStyleBackColor = true;
            this.buttonVerification.Click += new System.EventHandler(this.buttonVerification_Click);
            // 
            // labelLicence
            // 
            this.labelLicence.Location = new System.Drawing.Point(12, 170);
            this.labelLicence.Name = "labelLicence";
            this.labelLicence.Size = new System.Drawing.Size(442, 40);
            // 
            // RPA_CONFIG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(466, 220);
            this.Controls.Add(this.labelOib);
            this.Controls.Add(this.textOib);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.labelPeriod);
            this.Controls.Add(this.textPeriod);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonVerify);
            this.Controls.Add(this.buttonVerification);
            this.Controls.Add(this.labelLicence);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPA_CONFIG";
            this.Text = "Konfiguracije";
            this.Load += new System.EventHandler(this.RPA_CONFIG_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelOib;
        private System.Windows.Forms.TextBox textOib;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label labelPeriod;
        private System.Windows.Forms.TextBox textPeriod;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonVerify;
        private System.Windows.Forms.Label labelLicence;
        private System.Windows.Forms.Button buttonVerification;
    }
}
