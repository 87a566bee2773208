namespace WebInstaller
{
    partial class StepIIS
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
            this.lblWebSite = new System.Windows.Forms.Label();
            this.cmbSites = new System.Windows.Forms.ComboBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chckRoot = new System.Windows.Forms.CheckBox();
            this.lblAppPool = new System.Windows.Forms.Label();
            this.radClassic = new System.Windows.Forms.RadioButton();
            this.radIntegrated = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(550, 30);
            this.lblInfo.TabIndex = 0;
            // 
            // lblWebSite
            // 
            this.lblWebSite.AutoSize = true;
            this.lblWebSite.Location = new System.Drawing.Point(20, 60);
            this.lblWebSite.Name = "lblWebSite";
            this.lblWebSite.TabIndex = 1;
            // 
            // cmbSites
            // 
            this.cmbSites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSites.Location = new System.Drawing.Point(130, 57);
            this.cmbSites.Name = "cmbSites";
            this.cmbSites.Size = new System.Drawing.Size(340, 21);
            this.cmbSites.TabIndex = 2;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(20, 95);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.TabIndex = 3;
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(130, 92);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(340, 20);
            this.txtFolder.TabIndex = 4;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(480, 90);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(95, 23);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chckRoot
            // 
            this.chckRoot.AutoSize = true;
            this.chckRoot.Location = new System.Drawing.Point(130, 125);
            this.chckRoot.Name = "chckRoot";
            this.chckRoot.TabIndex = 6;
            this.chckRoot.UseVisualStyleBackColor = true;
            // 
            // lblAppPool
            // 
            this.lblAppPool.AutoSize = true;
            this.lblAppPool.Location = new System.Drawing.Point(20, 160);
            this.lblAppPool.Name = "lblAppPool";
            this.lblAppPool.TabIndex = 7;
            // 
            // radClassic
            // 
            this.radClassic.AutoSize = true;
            this.radClassic.Checked = true;
            this.radClassic.Location = new System.Drawing.Point(180, 158);
            this.radClassic.Name = "radClassic";
            this.radClassic.TabIndex = 8;
            this.radClassic.UseVisualStyleBackColor = true;
            // 
            // radIntegrated
            // 
            this.radIntegrated.AutoSize = true;
            this.radIntegrated.Location = new System.Drawing.Point(290, 158);
            this.radIntegrated.Name = "radIntegrated";
            this.radIntegrated.TabIndex = 9;
            this.radIntegrated.UseVisualStyleBackColor = true;
            // 
            // StepIIS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblWebSite);
            this.Controls.Add(this.cmbSites);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.chckRoot);
            this.Controls.Add(this.lblAppPool);
            this.Controls.Add(this.radClassic);
            this.Controls.Add(this.radIntegrated);
            this.Name = "StepIIS";
            this.Size = new System.Drawing.Size(596, 359);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblWebSite;
        private System.Windows.Forms.ComboBox cmbSites;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox chckRoot;
        private System.Windows.Forms.Label lblAppPool;
        private System.Windows.Forms.RadioButton radClassic;
        private System.Windows.Forms.RadioButton radIntegrated;
    }
}
