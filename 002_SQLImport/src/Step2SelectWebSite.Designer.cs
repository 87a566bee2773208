namespace SQLImport
{
	partial class Step2SelectWebSite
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
			this.lblSite = new System.Windows.Forms.Label();
			this.drpSite = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblSite
			// 
			this.lblSite.AutoSize = true;
			this.lblSite.Location = new System.Drawing.Point(20, 20);
			this.lblSite.Name = "lblSite";
			this.lblSite.Size = new System.Drawing.Size(136, 13);
			this.lblSite.TabIndex = 0;
			this.lblSite.Text = "Select web site";
			// 
			// drpSite
			// 
			this.drpSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpSite.FormattingEnabled = true;
			this.drpSite.Location = new System.Drawing.Point(162, 17);
			this.drpSite.MaxDropDownItems = 12;
			this.drpSite.Name = "drpSite";
			this.drpSite.Size = new System.Drawing.Size(234, 21);
			this.drpSite.TabIndex = 1;
			// 
			// Step2SelectWebSite
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.drpSite);
			this.Controls.Add(this.lblSite);
			this.Name = "Step2SelectWebSite";
			this.Size = new System.Drawing.Size(579, 290);
			this.Load += new System.EventHandler(this.Step2SelectWebSite_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblSite;
		private System.Windows.Forms.ComboBox drpSite;
	}
}
