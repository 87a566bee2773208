namespace WebInstaller
{
    partial class StepSelectComponents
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.treeComponents = new WebInstaller.ComponentsTree();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.radOverwrite = new System.Windows.Forms.RadioButton();
            this.radDoNotOverwrite = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(550, 20);
            this.lblInfo.TabIndex = 0;
            // 
            // treeComponents
            // 
            this.treeComponents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeComponents.Location = new System.Drawing.Point(20, 35);
            this.treeComponents.Name = "treeComponents";
            this.treeComponents.Size = new System.Drawing.Size(400, 255);
            this.treeComponents.TabIndex = 1;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(435, 35);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(140, 23);
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Location = new System.Drawing.Point(435, 65);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(140, 23);
            this.btnDeselectAll.TabIndex = 3;
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // radOverwrite
            // 
            this.radOverwrite.AutoSize = true;
            this.radOverwrite.Location = new System.Drawing.Point(20, 300);
            this.radOverwrite.Name = "radOverwrite";
            this.radOverwrite.TabIndex = 4;
            this.radOverwrite.UseVisualStyleBackColor = true;
            // 
            // radDoNotOverwrite
            // 
            this.radDoNotOverwrite.AutoSize = true;
            this.radDoNotOverwrite.Checked = true;
            this.radDoNotOverwrite.Location = new System.Drawing.Point(20, 325);
            this.radDoNotOverwrite.Name = "radDoNotOverwrite";
            this.radDoNotOverwrite.TabIndex = 5;
            this.radDoNotOverwrite.UseVisualStyleBackColor = true;
            // 
            // StepSelectComponents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.treeComponents);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnDeselectAll);
            this.Controls.Add(this.radOverwrite);
            this.Controls.Add(this.radDoNotOverwrite);
            this.Name = "StepSelectComponents";
            this.Size = new System.Drawing.Size(596, 359);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private WebInstaller.ComponentsTree treeComponents;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.RadioButton radOverwrite;
        private System.Windows.Forms.RadioButton radDoNotOverwrite;
    }
}
