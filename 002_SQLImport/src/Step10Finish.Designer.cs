namespace SQLImport
{
	partial class Step10Finish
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
			this.lblFinish = new System.Windows.Forms.Label();
			this.btnFinish = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFinish
			// 
			this.lblFinish.AutoSize = true;
			this.lblFinish.Location = new System.Drawing.Point(20, 20);
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.Size = new System.Drawing.Size(446, 13);
			this.lblFinish.TabIndex = 0;
			this.lblFinish.Text = "The import has been finshed successfully. Click the  \"New import\" button to impor" +
				"t more data.";
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(42, 45);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(105, 23);
			this.btnFinish.TabIndex = 1;
			this.btnFinish.Text = "New import";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// Step10Finish
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.lblFinish);
			this.Name = "Step10Finish";
			this.Size = new System.Drawing.Size(579, 290);
			this.Load += new System.EventHandler(this.Step10Finish_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblFinish;
		private System.Windows.Forms.Button btnFinish;
	}
}
