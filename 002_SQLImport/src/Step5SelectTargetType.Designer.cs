namespace SQLImport
{
    partial class Step5SelectTargetType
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
            
            this.drpDocumentType = new System.Windows.Forms.ComboBox();
            this.lblDocumentType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // drpDocumentType
            // 
            this.drpDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpDocumentType.FormattingEnabled = true;
            this.drpDocumentType.Location = new System.Drawing.Point(162, 17);
            this.drpDocumentType.MaxDropDownItems = 12;
            this.drpDocumentType.Name = "drpDocumentType";
            this.drpDocumentType.Size = new System.Drawing.Size(234, 21);
            this.drpDocumentType.TabIndex = 3;
            // 
            // lblDocumentType
            // 
            this.lblDocumentType.AutoSize = true;
            this.lblDocumentType.Location = new System.Drawing.Point(20, 20);
            this.lblDocumentType.Name = "lblDocumentType";
            this.lblDocumentType.Size = new System.Drawing.Size(136, 13);
            this.lblDocumentType.TabIndex = 2;
            this.lblDocumentType.Text = "Select document template: ";
            // 
            // Step5SelectTargetType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drpDocumentType);
            this.Controls.Add(this.lblDocumentType);
            this.Name = "Step5SelectTargetType";
            this.Size = new System.Drawing.Size(579, 290);
            this.Load += new System.EventHandler(this.Step5SelectTargetType_Load);
       
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox drpDocumentType;
        private System.Windows.Forms.Label lblDocumentType;
    }
}
