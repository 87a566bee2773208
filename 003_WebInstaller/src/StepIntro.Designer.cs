namespace WebInstaller
{
    partial class StepIntro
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
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pnlStep = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblSubHeader = new System.Windows.Forms.Label();
            this.lblMainHeader = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pnlStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.MidnightBlue;
            this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(160, 359);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.White;
            this.pnlStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep.Controls.Add(this.lblVersion);
            this.pnlStep.Controls.Add(this.lblSubHeader);
            this.pnlStep.Controls.Add(this.lblMainHeader);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep.Location = new System.Drawing.Point(160, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Padding = new System.Windows.Forms.Padding(10, 15, 10, 10);
            this.pnlStep.Size = new System.Drawing.Size(436, 359);
            this.pnlStep.TabIndex = 1;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(14, 120);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(353, 19);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Application version: 2.0";
            // 
            // lblSubHeader
            // 
            this.lblSubHeader.Location = new System.Drawing.Point(14, 65);
            this.lblSubHeader.Name = "lblSubHeader";
            this.lblSubHeader.Size = new System.Drawing.Size(353, 32);
            this.lblSubHeader.TabIndex = 1;
            this.lblSubHeader.Text = "This wizard will guide you through the process of installing Kentico CMS user int" +
    "erface and database.";
            // 
            // lblMainHeader
            // 
            this.lblMainHeader.AutoSize = true;
            this.lblMainHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.lblMainHeader.Location = new System.Drawing.Point(13, 15);
            this.lblMainHeader.Name = "lblMainHeader";
            this.lblMainHeader.Size = new System.Drawing.Size(393, 25);
            this.lblMainHeader.TabIndex = 0;
            this.lblMainHeader.Text = "Welcome to Kentico CMS Web Installer";
            // 
            // StepIntro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Controls.Add(this.picLogo);
            this.Name = "StepIntro";
            this.Size = new System.Drawing.Size(596, 359);
            this.Load += new System.EventHandler(this.StepIntro_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.pnlStep.ResumeLayout(false);
            this.pnlStep.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.Label lblMainHeader;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblSubHeader;
    }
}
