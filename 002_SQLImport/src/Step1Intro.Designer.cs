namespace SQLImport
{
	partial class Step1Intro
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
			this.lblIntro = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblIntro
			// 
			this.lblIntro.Location = new System.Drawing.Point(20, 20);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(539, 250);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "Intro";
			// 
			// Step1Intro
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblIntro);
			this.Name = "Step1Intro";
			this.Size = new System.Drawing.Size(579, 290);
			this.Load += new System.EventHandler(this.Step1Intro_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblIntro;
	}
}
