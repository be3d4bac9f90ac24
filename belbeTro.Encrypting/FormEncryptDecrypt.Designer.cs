namespace belbeTro.Encrypting
{
    partial class FormEncryptDecrypt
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
            this.labelActionDescription = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.labelChangeDestFile = new System.Windows.Forms.Label();
            this.textBoxDestination = new System.Windows.Forms.TextBox();
            this.buttonSelectDestination = new System.Windows.Forms.Button();
            this.buttonConfirmPasswordOK = new System.Windows.Forms.Button();
            this.labelPercentCompleted = new System.Windows.Forms.Label();
            this.labelTextToAdvertise = new belbeTro.RollingLabelText.Helper.belbeTroRollingLabelText();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // labelActionDescription
            // 
            this.labelActionDescription.Location = new System.Drawing.Point(12, 9);
            this.labelActionDescription.Name = "labelActionDescription";
            this.labelActionDescription.Size = new System.Drawing.Size(456, 45);
            this.labelActionDescription.TabIndex = 0;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 62);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.TabIndex = 1;
            this.labelPassword.Text = belbeTro_logIQKey.labelPassword;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(150, 59);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(318, 20);
            this.textBoxPassword.TabIndex = 2;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.AutoSize = true;
            this.labelConfirmPassword.Location = new System.Drawing.Point(12, 88);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.labelConfirmPassword.TabIndex = 3;
            this.labelConfirmPassword.Text = belbeTro_logIQKey.labelConfirmPassword;
            // 
            // textBoxConfirmPassword
            // 
            this.textBoxConfirmPassword.Location = new System.Drawing.Point(150, 85);
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.Size = new System.Drawing.Size(318, 20);
            this.textBoxConfirmPassword.TabIndex = 4;
            this.textBoxConfirmPassword.UseSystemPasswordChar = true;
            // 
            // labelChangeDestFile
            // 
            this.labelChangeDestFile.AutoSize = true;
            this.labelChangeDestFile.Location = new System.Drawing.Point(12, 114);
            this.labelChangeDestFile.Name = "labelChangeDestFile";
            this.labelChangeDestFile.TabIndex = 5;
            this.labelChangeDestFile.Text = belbeTro_logIQKey.labelChangeDestFile;
            // 
            // textBoxDestination
            // 
            this.textBoxDestination.Location = new System.Drawing.Point(150, 111);
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.Size = new System.Drawing.Size(237, 20);
            this.textBoxDestination.TabIndex = 6;
            // 
            // buttonSelectDestination
            // 
            this.buttonSelectDestination.Location = new System.Drawing.Point(393, 109);
            this.buttonSelectDestination.Name = "buttonSelectDestination";
            this.buttonSelectDestination.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectDestination.TabIndex = 7;
            this.buttonSelectDestination.Text = belbeTro_logIQKey.buttonSelectDestination;
            this.buttonSelectDestination.Click += new System.EventHandler(this.buttonSelectDestination_Click);
            // 
            // buttonConfirmPasswordOK
            // 
            this.buttonConfirmPasswordOK.Location = new System.Drawing.Point(393, 140);
            this.buttonConfirmPasswordOK.Name = "buttonConfirmPasswordOK";
            this.buttonConfirmPasswordOK.Size = new System.Drawing.Size(75, 23);
            this.buttonConfirmPasswordOK.TabIndex = 8;
            this.buttonConfirmPasswordOK.Text = belbeTro_logIQKey.buttonConfirmPasswordOK;
            this.buttonConfirmPasswordOK.Click += new System.EventHandler(this.buttonConfirmPasswordOK_Click);
            // 
            // labelPercentCompleted
            // 
            this.labelPercentCompleted.AutoSize = true;
            this.labelPercentCompleted.Location = new System.Drawing.Point(12, 145);
            this.labelPercentCompleted.Name = "labelPercentCompleted";
            this.labelPercentCompleted.TabIndex = 9;
            // 
            // labelTextToAdvertise
            // 
            this.labelTextToAdvertise.AutoSize = false;
            this.labelTextToAdvertise.Location = new System.Drawing.Point(12, 175);
            this.labelTextToAdvertise.Name = "labelTextToAdvertise";
            this.labelTextToAdvertise.Size = new System.Drawing.Size(456, 20);
            this.labelTextToAdvertise.TabIndex = 10;
            this.labelTextToAdvertise.TextToRoll = belbeTro_logIQKey.labelTextToAdvertise;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.OverwritePrompt = false;
            // 
            // FormEncryptDecrypt
            // 
            this.AcceptButton = this.buttonConfirmPasswordOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 204);
            this.Controls.Add(this.labelActionDescription);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelConfirmPassword);
            this.Controls.Add(this.textBoxConfirmPassword);
            this.Controls.Add(this.labelChangeDestFile);
            this.Controls.Add(this.textBoxDestination);
            this.Controls.Add(this.buttonSelectDestination);
            this.Controls.Add(this.buttonConfirmPasswordOK);
            this.Controls.Add(this.labelPercentCompleted);
            this.Controls.Add(this.labelTextToAdvertise);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormEncryptDecrypt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.FormEncryptDecrypt_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEncryptDecrypt_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelActionDescription;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.TextBox textBoxConfirmPassword;
        private System.Windows.Forms.Label labelChangeDestFile;
        private System.Windows.Forms.TextBox textBoxDestination;
        private System.Windows.Forms.Button buttonSelectDestination;
        private System.Windows.Forms.Button buttonConfirmPasswordOK;
        private System.Windows.Forms.Label labelPercentCompleted;
        private belbeTro.RollingLabelText.Helper.belbeTroRollingLabelText labelTextToAdvertise;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
