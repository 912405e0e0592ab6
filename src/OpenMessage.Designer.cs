namespace pdf_to_excel
{
    partial class OpenMessage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenMessage));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.FormularioLink = new System.Windows.Forms.LinkLabel();
            this.OKButton = new System.Windows.Forms.Button();
            this.MessageLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.MessageLogo)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(451, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "This software is offered  as freeware but may not be fully compatible with your ac" +
                "tual pdf forms.";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 190);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(349, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "To ensure full compatibility and quality pdf forms please visit our website: ";
            this.FormularioLink.AutoSize = true;
            this.FormularioLink.Location = new System.Drawing.Point(356, 190);
            this.FormularioLink.Name = "FormularioLink";
            this.FormularioLink.Size = new System.Drawing.Size(120, 13);
            this.FormularioLink.TabIndex = 2;
            this.FormularioLink.TabStop = true;
            this.FormularioLink.Text = "www.vendorsite.example";
            this.FormularioLink.Click += new System.EventHandler(this.FormularioLink_Click);
            this.OKButton.Location = new System.Drawing.Point(216, 211);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(52, 30);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            this.MessageLogo.Image = pdf_to_excel.Properties.Resources.OpenLogo;
            this.MessageLogo.InitialImage = ((System.Drawing.Image)(resources.GetObject("MessageLogo.InitialImage")));
            this.MessageLogo.Location = new System.Drawing.Point(15, 12);
            this.MessageLogo.Name = "MessageLogo";
            this.MessageLogo.Size = new System.Drawing.Size(468, 156);
            this.MessageLogo.TabIndex = 4;
            this.MessageLogo.TabStop = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(495, 246);
            base.Controls.Add(this.MessageLogo);
            base.Controls.Add(this.OKButton);
            base.Controls.Add(this.FormularioLink);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.Name = "OpenMessage";
            this.Text = "SelroVel";
            base.Load += new System.EventHandler(this.OpenMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MessageLogo)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel FormularioLink;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.PictureBox MessageLogo;
    }
}
