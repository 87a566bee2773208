namespace SQLImport
{
	partial class step6aNodeName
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
			this.lblNodeName = new System.Windows.Forms.Label();
			this.drpNodeName = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblNodeName
			// 
			this.lblNodeName.AutoSize = true;
			this.lblNodeName.Location = new System.Drawing.Point(20, 20);
			this.lblNodeName.Name = "lblNodeName";
			this.lblNodeName.Size = new System.Drawing.Size(136, 13);
			this.lblNodeName.TabIndex = 0;
			this.lblNodeName.Text = "Please select node name.";
			// 
			// drpNodeName
			// 
			this.drpNodeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpNodeName.FormattingEnabled = true;
			this.drpNodeName.Location = new System.Drawing.Point(162, 17);
			this.drpNodeName.MaxDropDownItems = 12;
			this.drpNodeName.Name = "drpNodeName";
			this.drpNodeName.Size = new System.Drawing.Size(234, 21);
			this.drpNodeName.TabIndex = 1;
			// 
			// step6aNodeName
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.drpNodeName);
			this.Controls.Add(this.lblNodeName);
			this.Name = "step6aNodeName";
			this.Size = new System.Drawing.Size(579, 290);
			this.Load += new System.EventHandler(this.step6aNodeName_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblNodeName;
		private System.Windows.Forms.ComboBox drpNodeName;
	}
}
