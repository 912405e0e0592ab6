using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iTextSharp;
using Microsoft.Office.Interop;


namespace pdf_to_excel
{
    partial class Extraction_UI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Extraction_UI));
            this.ExtractionButton = new System.Windows.Forms.Button();
            this.DragAndDropPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.LogoImage = new System.Windows.Forms.PictureBox();
            this.TermsLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CSVButton = new System.Windows.Forms.RadioButton();
            this.ExcelButton = new System.Windows.Forms.RadioButton();
            this.ExtractionList = new System.Windows.Forms.TextBox();
            this.ClearButton = new System.Windows.Forms.Button();
            this.MessageLogo = new System.Windows.Forms.PictureBox();
            this.FormularioLink = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.DragAndDropPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoImage)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessageLogo)).BeginInit();
            this.SuspendLayout();
            this.ExtractionButton.Location = new System.Drawing.Point(389, 163);
            this.ExtractionButton.Name = "ExtractionButton";
            this.ExtractionButton.Size = new System.Drawing.Size(82, 22);
            this.ExtractionButton.TabIndex = 2;
            this.ExtractionButton.Text = "Extract";
            this.ExtractionButton.UseVisualStyleBackColor = true;
            this.ExtractionButton.Click += new System.EventHandler(this.ExtractionButton_Click);
            this.DragAndDropPanel.AllowDrop = true;
            this.DragAndDropPanel.Controls.Add(this.label1);
            this.DragAndDropPanel.Controls.Add(this.LogoImage);
            this.DragAndDropPanel.Location = new System.Drawing.Point(12, 190);
            this.DragAndDropPanel.Name = "DragAndDropPanel";
            this.DragAndDropPanel.Size = new System.Drawing.Size(459, 83);
            this.DragAndDropPanel.TabIndex = 7;
            this.DragAndDropPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragAndDropPanel_DragDrop);
            this.DragAndDropPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragAndDropPanel_DragEnter);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(177, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Drag and Drop to Add";
            this.LogoImage.Image = ((System.Drawing.Image)(resources.GetObject("LogoImage.Image")));
            this.LogoImage.InitialImage = ((System.Drawing.Image)(resources.GetObject("LogoImage.InitialImage")));
            this.LogoImage.Location = new System.Drawing.Point(211, 8);
            this.LogoImage.Name = "LogoImage";
            this.LogoImage.Size = new System.Drawing.Size(48, 48);
            this.LogoImage.TabIndex = 0;
            this.LogoImage.TabStop = false;
            this.TermsLabel.AutoSize = true;
            this.TermsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TermsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.TermsLabel.Location = new System.Drawing.Point(401, 491);
            this.TermsLabel.Name = "TermsLabel";
            this.TermsLabel.Size = new System.Drawing.Size(70, 13);
            this.TermsLabel.TabIndex = 9;
            this.TermsLabel.Text = "Terms of Use";
            this.TermsLabel.Click += new System.EventHandler(this.TermsLabel_Click);
            this.panel1.Controls.Add(this.CSVButton);
            this.panel1.Controls.Add(this.ExcelButton);
            this.panel1.Location = new System.Drawing.Point(12, 163);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(333, 22);
            this.panel1.TabIndex = 10;
            this.CSVButton.AutoSize = true;
            this.CSVButton.Checked = true;
            this.CSVButton.Location = new System.Drawing.Point(154, 3);
            this.CSVButton.Name = "CSVButton";
            this.CSVButton.Size = new System.Drawing.Size(176, 17);
            this.CSVButton.TabIndex = 12;
            this.CSVButton.TabStop = true;
            this.CSVButton.Text = "Comma Separated Values (.csv)";
            this.CSVButton.UseVisualStyleBackColor = true;
            this.CSVButton.CheckedChanged += new System.EventHandler(this.CSVButton_CheckedChanged);
            this.ExcelButton.AutoSize = true;
            this.ExcelButton.Location = new System.Drawing.Point(3, 3);
            this.ExcelButton.Name = "ExcelButton";
            this.ExcelButton.Size = new System.Drawing.Size(143, 17);
            this.ExcelButton.TabIndex = 11;
            this.ExcelButton.Text = "Excel Spreadsheet (.xlsx)";
            this.ExcelButton.UseVisualStyleBackColor = true;
            this.ExcelButton.CheckedChanged += new System.EventHandler(this.ExcelButton_CheckedChanged);
            this.ExtractionList.Location = new System.Drawing.Point(12, 279);
            this.ExtractionList.Multiline = true;
            this.ExtractionList.Name = "ExtractionList";
            this.ExtractionList.ReadOnly = true;
            this.ExtractionList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ExtractionList.Size = new System.Drawing.Size(459, 201);
            this.ExtractionList.TabIndex = 11;
            this.ClearButton.Location = new System.Drawing.Point(12, 486);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(75, 23);
            this.ClearButton.TabIndex = 12;
            this.ClearButton.Text = "Clear List";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            this.MessageLogo.Image = pdf_to_excel.Properties.Resources.OpenLogo;
            this.MessageLogo.InitialImage = ((System.Drawing.Image)(resources.GetObject("MessageLogo.InitialImage")));
            this.MessageLogo.Location = new System.Drawing.Point(12, 5);
            this.MessageLogo.Name = "MessageLogo";
            this.MessageLogo.Size = new System.Drawing.Size(459, 156);
            this.MessageLogo.TabIndex = 13;
            this.MessageLogo.TabStop = false;
            this.FormularioLink.AutoSize = true;
            this.FormularioLink.Location = new System.Drawing.Point(202, 499);
            this.FormularioLink.Name = "FormularioLink";
            this.FormularioLink.Size = new System.Drawing.Size(120, 13);
            this.FormularioLink.TabIndex = 15;
            this.FormularioLink.TabStop = true;
            this.FormularioLink.Text = "www.vendorsite.example";
            this.FormularioLink.Click += new System.EventHandler(this.FormularioLink_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(115, 486);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(265, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "To ensure full compatibility and quality pdf forms please";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(115, 499);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "visit our website:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(483, 518);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.FormularioLink);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.MessageLogo);
            base.Controls.Add(this.ClearButton);
            base.Controls.Add(this.ExtractionList);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.TermsLabel);
            base.Controls.Add(this.DragAndDropPanel);
            base.Controls.Add(this.ExtractionButton);
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.Name = "Extraction_UI";
            this.Text = "PDF Collector";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Extraction_UI_FormClosing);
            base.Load += new System.EventHandler(this.Extraction_UI_Load);
            this.DragAndDropPanel.ResumeLayout(false);
            this.DragAndDropPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoImage)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessageLogo)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion

        private Button ExtractionButton;
        private Panel DragAndDropPanel;
        private PictureBox LogoImage;
        private Label TermsLabel;
        private Panel panel1;
        private RadioButton CSVButton;
        private RadioButton ExcelButton;
        private TextBox ExtractionList;
        private Button ClearButton;
        private PictureBox MessageLogo;
        private LinkLabel FormularioLink;
        private Label label2;
        private Label label3;
        private Label label1;
    }
}
