namespace SQLImport
{
	partial class Step8Summary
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
			this.txtSummary = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtSummary
			// 
			this.txtSummary.Location = new System.Drawing.Point(23, 20);
			this.txtSummary.Multiline = true;
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.ReadOnly = true;
			this.txtSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSummary.Size = new System.Drawing.Size(529, 249);
			this.txtSummary.TabIndex = 0;
			this.txtSummary.WordWrap = false;
			// 
			// Step8Summary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtSummary);
			this.Name = "Step8Summary";
			this.Size = new System.Drawing.Size(579, 290);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox txtSummary;
	}
}
