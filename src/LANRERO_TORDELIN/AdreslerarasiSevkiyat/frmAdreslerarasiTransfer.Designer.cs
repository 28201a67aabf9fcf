using System.Windows.Forms;
using System.Drawing;
using System;
namespace LANRERO_TORDELIN.AdreslerarasiSevkiyat
{
    partial class frmAdreslerarasiTransfer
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.txtGirisAdres = new System.Windows.Forms.TextBox();
            this.txtLotBarkod = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCikilanAdres = new System.Windows.Forms.Label();
            this.lblGirisAdres = new System.Windows.Forms.Label();
            this.lblBilgi = new System.Windows.Forms.Label();
            this.btnLotAra = new System.Windows.Forms.Button();
            this.btnAdresBarkoduAra = new System.Windows.Forms.Button();
            this.lblMiktar = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "KAYDET";
            this.menuItem1.Click += new System.EventHandler(this.BtnDbKaydet_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "KAPAT";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(7, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 12);
            this.label4.Text = "LOT BARKODU";
            // 
            // txtGirisAdres
            // 
            this.txtGirisAdres.Location = new System.Drawing.Point(3, 160);
            this.txtGirisAdres.Name = "txtGirisAdres";
            this.txtGirisAdres.Size = new System.Drawing.Size(202, 21);
            this.txtGirisAdres.TabIndex = 17;
            this.txtGirisAdres.Tag = "LOT BARKODU";
            // 
            // txtLotBarkod
            // 
            this.txtLotBarkod.Location = new System.Drawing.Point(7, 29);
            this.txtLotBarkod.Name = "txtLotBarkod";
            this.txtLotBarkod.Size = new System.Drawing.Size(202, 21);
            this.txtLotBarkod.TabIndex = 16;
            this.txtLotBarkod.Tag = "LOT BARKODU";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(3, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(162, 12);
            this.label6.Text = "GİRİŞ ADRES BARKODU";
            // 
            // lblCikilanAdres
            // 
            this.lblCikilanAdres.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold);
            this.lblCikilanAdres.Location = new System.Drawing.Point(7, 53);
            this.lblCikilanAdres.Name = "lblCikilanAdres";
            this.lblCikilanAdres.Size = new System.Drawing.Size(228, 24);
            this.lblCikilanAdres.Text = "////////////////////////////////////////////////////";
            this.lblCikilanAdres.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGirisAdres
            // 
            this.lblGirisAdres.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold);
            this.lblGirisAdres.Location = new System.Drawing.Point(3, 184);
            this.lblGirisAdres.Name = "lblGirisAdres";
            this.lblGirisAdres.Size = new System.Drawing.Size(228, 23);
            this.lblGirisAdres.Text = "////////////////////////////////////////////////////";
            this.lblGirisAdres.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBilgi
            // 
            this.lblBilgi.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblBilgi.ForeColor = System.Drawing.Color.Red;
            this.lblBilgi.Location = new System.Drawing.Point(7, 229);
            this.lblBilgi.Name = "lblBilgi";
            this.lblBilgi.Size = new System.Drawing.Size(226, 39);
            this.lblBilgi.Tag = "0";
            this.lblBilgi.Text = "LOT BARKODUNU\r\nOKUTUNUZ";
            this.lblBilgi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLotAra
            // 
            this.btnLotAra.Location = new System.Drawing.Point(188, 29);
            this.btnLotAra.Name = "btnLotAra";
            this.btnLotAra.Size = new System.Drawing.Size(45, 21);
            this.btnLotAra.TabIndex = 21;
            this.btnLotAra.Text = "ARA";
            this.btnLotAra.Click += new System.EventHandler(this.btnLotAra_Click);
            // 
            // btnAdresBarkoduAra
            // 
            this.btnAdresBarkoduAra.Location = new System.Drawing.Point(184, 160);
            this.btnAdresBarkoduAra.Name = "btnAdresBarkoduAra";
            this.btnAdresBarkoduAra.Size = new System.Drawing.Size(45, 21);
            this.btnAdresBarkoduAra.TabIndex = 21;
            this.btnAdresBarkoduAra.Text = "ARA";
            this.btnAdresBarkoduAra.Click += new System.EventHandler(this.btnAdresBarkoduAra_Click);
            // 
            // lblMiktar
            // 
            this.lblMiktar.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblMiktar.Location = new System.Drawing.Point(7, 77);
            this.lblMiktar.Name = "lblMiktar";
            this.lblMiktar.Size = new System.Drawing.Size(228, 68);
            this.lblMiktar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmAdreslerarasiTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnAdresBarkoduAra);
            this.Controls.Add(this.btnLotAra);
            this.Controls.Add(this.lblBilgi);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtGirisAdres);
            this.Controls.Add(this.txtLotBarkod);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblMiktar);
            this.Controls.Add(this.lblCikilanAdres);
            this.Controls.Add(this.lblGirisAdres);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "frmAdreslerarasiTransfer";
            this.Text = "Adreslerarasi Transfer";
            this.Load += new System.EventHandler(this.frmAdreslerarasiTransfer_Load);
            this.Closed += new System.EventHandler(this.frmAdreslerarasiTransfer_Closed);
            this.ResumeLayout(false);

        }

        #endregion

        private Intermec.DataCollection.BarcodeReader bcr;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private Label label4;
        private TextBox txtGirisAdres;
        private TextBox txtLotBarkod;
        private Label label6;
        private Label lblCikilanAdres;
        private Label lblGirisAdres;
        private Label lblBilgi;
        private Button btnLotAra;
        private Button btnAdresBarkoduAra;
        private Label lblMiktar;
        clsAdreslerArasi cls = new clsAdreslerArasi();
    }
}
