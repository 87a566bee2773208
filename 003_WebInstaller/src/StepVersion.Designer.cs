namespace WebInstaller
{
    partial class StepVersion
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.rad2005 = new System.Windows.Forms.RadioButton();
            this.rad2008 = new System.Windows.Forms.RadioButton();
            this.rad2010 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(550, 30);
            this.lblInfo.TabIndex = 0;
            // 
            // rad2005
            // 
            this.rad2005.AutoSize = true;
            this.rad2005.Location = new System.Drawing.Point(30, 55);
            this.rad2005.Name = "rad2005";
            this.rad2005.TabIndex = 1;
            this.rad2005.UseVisualStyleBackColor = true;
            // 
            // rad2008
            // 
            this.rad2008.AutoSize = true;
            this.rad2008.Checked = true;
            this.rad2008.Location = new System.Drawing.Point(30, 85);
            this.rad2008.Name = "rad2008";
            this.rad2008.TabIndex = 2;
            this.rad2008.UseVisualStyleBackColor = true;
            // 
            // rad2010
            // 
            this.rad2010.AutoSize = true;
            this.rad2010.Location = new System.Drawing.Point(30, 115);
            this.rad2010.Name = "rad2010";
            this.rad2010.TabIndex = 3;
            this.rad2010.UseVisualStyleBackColor = true;
            // 
            // StepVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.rad2005);
            this.Controls.Add(this.rad2008);
            this.Controls.Add(this.rad2010);
            this.Name = "StepVersion";
            this.Size = new System.Drawing.Size(596, 359);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.RadioButton rad2005;
        private System.Windows.Forms.RadioButton rad2008;
        private System.Windows.Forms.RadioButton rad2010;
    }
}
