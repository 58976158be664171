namespace HelpConfigurationUtility
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.availableLocalesInstallLabel = new System.Windows.Forms.Label();
            this.launchHelpLibManagerButton = new System.Windows.Forms.Button();
            this.msdnLocalesInstallComboBox = new System.Windows.Forms.ComboBox();
            this.installButton = new System.Windows.Forms.Button();
            this.installGroupBox = new System.Windows.Forms.GroupBox();
            this.availableMStudioHelpListBox = new System.Windows.Forms.CheckedListBox();
            this.availableMStudioHelpLabel = new System.Windows.Forms.Label();
            this.uninstallGroupBox = new System.Windows.Forms.GroupBox();
            this.availableLocalesUninstallLabel = new System.Windows.Forms.Label();
            this.msdnLocalesUninstallComboBox = new System.Windows.Forms.ComboBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.installGroupBox.SuspendLayout();
            this.uninstallGroupBox.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // availableLocalesInstallLabel
            // 
            this.availableLocalesInstallLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.availableLocalesInstallLabel.AutoSize = true;
            this.availableLocalesInstallLabel.Location = new System.Drawing.Point(3, 221);
            this.availableLocalesInstallLabel.Name = "availableLocalesInstallLabel";
            this.availableLocalesInstallLabel.Size = new System.Drawing.Size(198, 13);
            this.availableLocalesInstallLabel.TabIndex = 3;
            this.availableLocalesInstallLabel.Text = "Available Microsoft Help Library Locales:";
            // 
            // launchHelpLibManagerButton
            // 
            this.launchHelpLibManagerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.launchHelpLibManagerButton.Enabled = false;
            this.launchHelpLibManagerButton.Location = new System.Drawing.Point(202, 37);
            this.launchHelpLibManagerButton.Name = "launchHelpLibManagerButton";
            this.launchHelpLibManagerButton.Size = new System.Drawing.Size(162, 23);
            this.launchHelpLibManagerButton.TabIndex = 9;
            this.launchHelpLibManagerButton.Text = "&Launch Help Library Manager";
            this.launchHelpLibManagerButton.UseVisualStyleBackColor = true;
            this.launchHelpLibManagerButton.Click += new System.EventHandler(this.launchHelpLibManagerButton_Click);
            // 
            // msdnLocalesInstallComboBox
            // 
            this.msdnLocalesInstallComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.msdnLocalesInstallComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.msdnLocalesInstallComboBox.FormattingEnabled = true;
            this.msdnLocalesInstallComboBox.Location = new System.Drawing.Point(6, 237);
            this.msdnLocalesInstallComboBox.Name = "msdnLocalesInstallComboBox";
            this.msdnLocalesInstallComboBox.Size = new System.Drawing.Size(190, 21);
            this.msdnLocalesInstallComboBox.TabIndex = 4;
            // 
            // installButton
            // 
            this.installButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.installButton.Enabled = false;
            this.installButton.Location = new System.Drawing.Point(202, 235);
            this.installButton.Name = "installButton";
            this.installButton.Size = new System.Drawing.Size(162, 23);
            this.installButton.TabIndex = 5;
            this.installButton.Text = "&Install";
            this.installButton.UseVisualStyleBackColor = true;
            this.installButton.Click += new System.EventHandler(this.installButton_Click);
            // 
            // installGroupBox
            // 
            this.installGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.installGroupBox.Controls.Add(this.availableMStudioHelpListBox);
            this.installGroupBox.Controls.Add(this.availableLocalesInstallLabel);
            this.installGroupBox.Controls.Add(this.msdnLocalesInstallComboBox);
            this.installGroupBox.Controls.Add(this.availableMStudioHelpLabel);
            this.installGroupBox.Controls.Add(this.installButton);
            this.installGroupBox.Location = new System.Drawing.Point(12, 12);
            this.installGroupBox.Name = "installGroupBox";
            this.installGroupBox.Size = new System.Drawing.Size(370, 272);
            this.installGroupBox.TabIndex = 0;
            this.installGroupBox.TabStop = false;
            this.installGroupBox.Text = "Install Measurement Studio Help";
            // 
            // availableMStudioHelpListBox
            // 
            this.availableMStudioHelpListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.availableMStudioHelpListBox.CheckOnClick = true;
            this.availableMStudioHelpListBox.FormattingEnabled = true;
            this.availableMStudioHelpListBox.Location = new System.Drawing.Point(6, 45);
            this.availableMStudioHelpListBox.Name = "availableMStudioHelpListBox";
            this.availableMStudioHelpListBox.Size = new System.Drawing.Size(358, 154);
            this.availableMStudioHelpListBox.TabIndex = 2;
            // 
            // availableMStudioHelpLabel
            // 
            this.availableMStudioHelpLabel.AutoSize = true;
            this.availableMStudioHelpLabel.Location = new System.Drawing.Point(3, 29);
            this.availableMStudioHelpLabel.Name = "availableMStudioHelpLabel";
            this.availableMStudioHelpLabel.Size = new System.Drawing.Size(240, 13);
            this.availableMStudioHelpLabel.TabIndex = 1;
            this.availableMStudioHelpLabel.Text = "Available Measurement Studio Help Components:";
            // 
            // uninstallGroupBox
            // 
            this.uninstallGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uninstallGroupBox.Controls.Add(this.availableLocalesUninstallLabel);
            this.uninstallGroupBox.Controls.Add(this.msdnLocalesUninstallComboBox);
            this.uninstallGroupBox.Controls.Add(this.launchHelpLibManagerButton);
            this.uninstallGroupBox.Location = new System.Drawing.Point(12, 300);
            this.uninstallGroupBox.Name = "uninstallGroupBox";
            this.uninstallGroupBox.Size = new System.Drawing.Size(370, 77);
            this.uninstallGroupBox.TabIndex = 6;
            this.uninstallGroupBox.TabStop = false;
            this.uninstallGroupBox.Text = "Uninstall Measurement Studio Help";
            // 
            // availableLocalesUninstallLabel
            // 
            this.availableLocalesUninstallLabel.AutoSize = true;
            this.availableLocalesUninstallLabel.Location = new System.Drawing.Point(3, 23);
            this.availableLocalesUninstallLabel.Name = "availableLocalesUninstallLabel";
            this.availableLocalesUninstallLabel.Size = new System.Drawing.Size(198, 13);
            this.availableLocalesUninstallLabel.TabIndex = 7;
            this.availableLocalesUninstallLabel.Text = "Available Microsoft Help Library Locales:";
            // 
            // msdnLocalesUninstallComboBox
            // 
            this.msdnLocalesUninstallComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.msdnLocalesUninstallComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.msdnLocalesUninstallComboBox.FormattingEnabled = true;
            this.msdnLocalesUninstallComboBox.Location = new System.Drawing.Point(6, 39);
            this.msdnLocalesUninstallComboBox.Name = "msdnLocalesUninstallComboBox";
            this.msdnLocalesUninstallComboBox.Size = new System.Drawing.Size(190, 21);
            this.msdnLocalesUninstallComboBox.TabIndex = 8;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(283, 393);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(99, 23);
            this.closeButton.TabIndex = 11;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.Location = new System.Drawing.Point(179, 393);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(98, 23);
            this.helpButton.TabIndex = 10;
            this.helpButton.Text = "&Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 430);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(394, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip";
            // 
            // Form1
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(394, 452);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.uninstallGroupBox);
            this.Controls.Add(this.installGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(410, 490);
            this.Name = "Form1";
            this.Text = "Help Configuration Utility";
            this.installGroupBox.ResumeLayout(false);
            this.installGroupBox.PerformLayout();
            this.uninstallGroupBox.ResumeLayout(false);
            this.uninstallGroupBox.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label availableLocalesInstallLabel;
        private System.Windows.Forms.Button launchHelpLibManagerButton;
        private System.Windows.Forms.ComboBox msdnLocalesInstallComboBox;
        private System.Windows.Forms.Button installButton;
        private System.Windows.Forms.GroupBox installGroupBox;
        private System.Windows.Forms.GroupBox uninstallGroupBox;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Label availableMStudioHelpLabel;
        private System.Windows.Forms.Label availableLocalesUninstallLabel;
        private System.Windows.Forms.ComboBox msdnLocalesUninstallComboBox;
        private System.Windows.Forms.CheckedListBox availableMStudioHelpListBox;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.StatusStrip statusStrip1;
    }
}
