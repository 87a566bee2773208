namespace SQLImport
{
	partial class Step4SqlQuery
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
			this.lblQuery = new System.Windows.Forms.Label();
			this.txtQuery = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblQuery
			// 
			this.lblQuery.AutoSize = true;
			this.lblQuery.Location = new System.Drawing.Point(20, 20);
			this.lblQuery.Name = "lblQuery";
			this.lblQuery.Size = new System.Drawing.Size(150, 13);
			this.lblQuery.TabIndex = 0;
			this.lblQuery.Text = "Please enter database query.";
			// 
			// txtQuery
			// 
			this.txtQuery.Location = new System.Drawing.Point(23, 39);
			this.txtQuery.Multiline = true;
			this.txtQuery.Name = "txtQuery";
			this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtQuery.Size = new System.Drawing.Size(529, 230);
			this.txtQuery.TabIndex = 1;
			// 
			// Step4SqlQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtQuery);
			this.Controls.Add(this.lblQuery);
			this.Name = "Step4SqlQuery";
			this.Size = new System.Drawing.Size(579, 290);
			this.Load += new System.EventHandler(this.Step4SqlQuery_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblQuery;
		private System.Windows.Forms.TextBox txtQuery;
	}
}
