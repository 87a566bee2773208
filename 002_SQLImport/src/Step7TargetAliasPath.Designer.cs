namespace SQLImport
{
	partial class Step7TargetAliasPath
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
			this.lblPath = new System.Windows.Forms.Label();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblPath
			// 
			this.lblPath.AutoSize = true;
			this.lblPath.Location = new System.Drawing.Point(20, 20);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(136, 13);
			this.lblPath.TabIndex = 0;
			this.lblPath.Text = "Select node to import";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(162, 17);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(234, 20);
			this.txtPath.TabIndex = 1;
			// 
			// Step7TargetAliasPath
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.lblPath);
			this.Name = "Step7TargetAliasPath";
			this.Size = new System.Drawing.Size(579, 290);
			this.Load += new System.EventHandler(this.Step7TargetAliasPath_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.TextBox txtPath;
	}
}
