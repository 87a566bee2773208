namespace WebInstaller
{
    partial class StepLocation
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
            this.radLocalIIS = new System.Windows.Forms.RadioButton();
            this.radVisualStudio = new System.Windows.Forms.RadioButton();
            this.radRemoteServer = new System.Windows.Forms.RadioButton();
            this.radFTP = new System.Windows.Forms.RadioButton();
            this.radModify = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(550, 30);
            this.lblInfo.TabIndex = 0;
            // 
            // radLocalIIS
            // 
            this.radLocalIIS.AutoSize = true;
            this.radLocalIIS.Checked = true;
            this.radLocalIIS.Location = new System.Drawing.Point(30, 55);
            this.radLocalIIS.Name = "radLocalIIS";
            this.radLocalIIS.TabIndex = 1;
            this.radLocalIIS.UseVisualStyleBackColor = true;
            // 
            // radVisualStudio
            // 
            this.radVisualStudio.AutoSize = true;
            this.radVisualStudio.Location = new System.Drawing.Point(30, 85);
            this.radVisualStudio.Name = "radVisualStudio";
            this.radVisualStudio.TabIndex = 2;
            this.radVisualStudio.UseVisualStyleBackColor = true;
            // 
            // radRemoteServer
            // 
            this.radRemoteServer.AutoSize = true;
            this.radRemoteServer.Location = new System.Drawing.Point(30, 115);
            this.radRemoteServer.Name = "radRemoteServer";
            this.radRemoteServer.TabIndex = 3;
            this.radRemoteServer.UseVisualStyleBackColor = true;
            // 
            // radFTP
            // 
            this.radFTP.AutoSize = true;
            this.radFTP.Location = new System.Drawing.Point(30, 145);
            this.radFTP.Name = "radFTP";
            this.radFTP.TabIndex = 4;
            this.radFTP.UseVisualStyleBackColor = true;
            // 
            // radModify
            // 
            this.radModify.AutoSize = true;
            this.radModify.Location = new System.Drawing.Point(30, 175);
            this.radModify.Name = "radModify";
            this.radModify.TabIndex = 5;
            this.radModify.UseVisualStyleBackColor = true;
            // 
            // StepLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.radLocalIIS);
            this.Controls.Add(this.radVisualStudio);
            this.Controls.Add(this.radRemoteServer);
            this.Controls.Add(this.radFTP);
            this.Controls.Add(this.radModify);
            this.Name = "StepLocation";
            this.Size = new System.Drawing.Size(596, 359);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.RadioButton radLocalIIS;
        private System.Windows.Forms.RadioButton radVisualStudio;
        private System.Windows.Forms.RadioButton radRemoteServer;
        private System.Windows.Forms.RadioButton radFTP;
        private System.Windows.Forms.RadioButton radModify;
    }
}
