using System.Windows.Forms;
using System.Drawing;
using System;
namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Giris
{
    partial class frmGelenTransferler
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
            this.btnYenile = new System.Windows.Forms.Button();
            this.mnKapat = new System.Windows.Forms.MenuItem();
            this.mnTransferKabuleBasla = new System.Windows.Forms.MenuItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.btnAra = new System.Windows.Forms.Button();
            this.txtLotNo = new System.Windows.Forms.TextBox();
            this.lblBilgi = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnYenile
            // 
            this.btnYenile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnYenile.Location = new System.Drawing.Point(0, 241);
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Size = new System.Drawing.Size(240, 27);
            this.btnYenile.TabIndex = 7;
            this.btnYenile.Text = "EKRANI YENİLE";
            this.btnYenile.Click += new System.EventHandler(this.btnYenile_Click);
            // 
            // mnKapat
            // 
            this.mnKapat.Text = "KAPAT";
            this.mnKapat.Click += new System.EventHandler(this.mnKapat_Click);
            // 
            // mnTransferKabuleBasla
            // 
            this.mnTransferKabuleBasla.Text = "BAŞLA";
            this.mnTransferKabuleBasla.Click += new System.EventHandler(this.mnTransferKabuleBasla_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnTransferKabuleBasla);
            this.mainMenu1.MenuItems.Add(this.mnKapat);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(240, 197);
            this.dataGrid1.TabIndex = 6;
            // 
            // btnAra
            // 
            this.btnAra.Location = new System.Drawing.Point(164, 203);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new System.Drawing.Size(72, 21);
            this.btnAra.TabIndex = 31;
            this.btnAra.Text = "ARA";
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            // 
            // txtLotNo
            // 
            this.txtLotNo.Location = new System.Drawing.Point(3, 203);
            this.txtLotNo.Name = "txtLotNo";
            this.txtLotNo.Size = new System.Drawing.Size(194, 21);
            this.txtLotNo.TabIndex = 30;
            // 
            // lblBilgi
            // 
            this.lblBilgi.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBilgi.ForeColor = System.Drawing.Color.Red;
            this.lblBilgi.Location = new System.Drawing.Point(2, 224);
            this.lblBilgi.Name = "lblBilgi";
            this.lblBilgi.Size = new System.Drawing.Size(234, 14);
            this.lblBilgi.Text = "LOT BARKODUNU OKUTUNUZ";
            this.lblBilgi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmGelenTransferler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnAra);
            this.Controls.Add(this.txtLotNo);
            this.Controls.Add(this.lblBilgi);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.btnYenile);
            this.Menu = this.mainMenu1;
            this.Name = "frmGelenTransferler";
            this.Text = "GELEN TRANSFERLER";
            this.Load += new System.EventHandler(this.frmGelenTransferler_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmGelenTransferler_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private Intermec.DataCollection.BarcodeReader bcr;
        private Button btnYenile;
        private MenuItem mnKapat;
        private MenuItem mnTransferKabuleBasla;
        private MainMenu mainMenu1;
        private DataGrid dataGrid1;
        private Button btnAra;
        private TextBox txtLotNo;
        private Label lblBilgi;
    }
}
