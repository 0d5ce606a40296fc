/*
 * A fixed-size dialog with a single message label and a Close button. The button is also the
 * AcceptButton, so pressing Enter closes the dialog the same way a click does.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StreamGuard1.forms
{
    /// <summary>
    /// Shown instead of the summary window when no valid license was found.
    /// </summary>
    public class FormNoLicense : Form
    {
        private Label labelMessage;
        private Button btnClose;

        public FormNoLicense()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing only ends this dialog; it sets no result and changes nothing else.
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 15);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(360, 40);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "No valid license was found. Place a valid license.dat beside the program and start it again.";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(297, 65);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormNoLicense
            // 
            this.AcceptButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(384, 100);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormNoLicense";
            this.Text = "License";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
