namespace SQLImport
{
	partial class Step3SelectCulture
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
			this.lblCulture = new System.Windows.Forms.Label();
			this.drpCulture = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblCulture
			// 
			this.lblCulture.AutoSize = true;
			this.lblCulture.Location = new System.Drawing.Point(20, 20);
			this.lblCulture.Name = "lblCulture";
			this.lblCulture.Size = new System.Drawing.Size(136, 13);
			this.lblCulture.TabIndex = 0;
			this.lblCulture.Text = "Please select culture";
			// 
			// drpCulture
			// 
			this.drpCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpCulture.FormattingEnabled = true;
			this.drpCulture.Location = new System.Drawing.Point(162, 17);
			this.drpCulture.MaxDropDownItems = 12;
			this.drpCulture.Name = "drpCulture";
			this.drpCulture.Size = new System.Drawing.Size(234, 21);
			this.drpCulture.TabIndex = 1;
			// 
			// Step3SelectCulture
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.drpCulture);
			this.Controls.Add(this.lblCulture);
			this.Name = "Step3SelectCulture";
			this.Size = new System.Drawing.Size(579, 290);
			this.Load += new System.EventHandler(this.Step3SelectCulture_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblCulture;
		private System.Windows.Forms.ComboBox drpCulture;
	}
}
