namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi
{
    partial class frmTeslimatListesi
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mnKapat = new System.Windows.Forms.MenuItem();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.mnTeslimataBasla = new System.Windows.Forms.MenuItem();
            this.btnYenile = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // mnKapat
            // 
            this.mnKapat.Text = "KAPAT";
            this.mnKapat.Click += new System.EventHandler(this.mnKapat_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(240, 241);
            this.dataGrid1.TabIndex = 4;
            // 
            // mnTeslimataBasla
            // 
            this.mnTeslimataBasla.Text = "BAŞLA";
            this.mnTeslimataBasla.Click += new System.EventHandler(this.mnTeslimataBasla_Click);
            // 
            // btnYenile
            // 
            this.btnYenile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnYenile.Location = new System.Drawing.Point(0, 241);
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Size = new System.Drawing.Size(240, 27);
            this.btnYenile.TabIndex = 5;
            this.btnYenile.Text = "EKRANI YENİLE";
            this.btnYenile.Click += new System.EventHandler(this.btnYenile_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnTeslimataBasla);
            this.mainMenu1.MenuItems.Add(this.mnKapat);
            // 
            // frmTeslimatListesi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.btnYenile);
            this.Menu = this.mainMenu1;
            this.Name = "frmTeslimatListesi";
            this.Text = "TESLİMAT LİSTESİ";
            this.Load += new System.EventHandler(this.frmTeslimatListesi_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MenuItem mnKapat;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.MenuItem mnTeslimataBasla;
        private System.Windows.Forms.Button btnYenile;
        private System.Windows.Forms.MainMenu mainMenu1;
    }
}
