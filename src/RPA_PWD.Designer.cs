namespace VelleMex
{
    partial class RPA_PWD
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPA_PWD));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonPwd = new System.Windows.Forms.Button();
            this.textPwd = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VelleMex.Properties.Resources.PasswordKeyImage;
            this.pictureBox1.Location = new System.Drawing.Point(-7, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // buttonPwd
            // 
            this.buttonPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonPwd.Location = new System.Drawing.Point(248, 21);
            this.buttonPwd.Name = "buttonPwd";
            this.buttonPwd.Size = new System.Drawing.Size(75, 23);
            this.buttonPwd.TabIndex = 2;
            this.buttonPwd.Text = "Acept";
            this.buttonPwd.UseVisualStyleBackColor = true;
            this.buttonPwd.Click += new System.EventHandler(this.buttonPwd_Click);
            // 
            // textPwd
            // 
            this.textPwd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textPwd.Location = new System.Drawing.Point(95, 19);
            this.textPwd.MaxLength = 32;
            this.textPwd.Name = "textPwd";
            this.textPwd.PasswordChar = '*';
            this.textPwd.Size = new System.Drawing.Size(147, 26);
            this.textPwd.TabIndex = 1;
            this.textPwd.Text = "demo-pwd";
            this.textPwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textPwd_KeyPress);
            // 
            // RPA_PWD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(337, 63);
            this.Controls.Add(this.textPwd);
            this.Controls.Add(this.buttonPwd);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPA_PWD";
            this.Text = "Password";
            this.Load += new System.EventHandler(this.RPA_PWD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonPwd;
        private System.Windows.Forms.TextBox textPwd;
    }
}
