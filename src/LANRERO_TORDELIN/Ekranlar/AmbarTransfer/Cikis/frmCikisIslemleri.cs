/*
 * Builds an outgoing warehouse-to-warehouse transfer on a handheld barcode terminal. A lot barcode
 * arrives from the scanner event or the text box and is looked up. If the user confirms it in a
 * detail dialog, it goes into an in-memory list and into a per-company log table keyed by
 * IslemGUI. Opening the form with IslemGUI already set therefore reloads an unfinished list.
 * Deleting a row removes it from both the list and the log. Sending posts the list as a transfer
 * slip and, on success, deletes that GUID's log rows. The scanner is unhooked while a lookup runs
 * and when the form closes.
 */
using LANRERO_TORDELIN.OrtakClasslar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Intermec.DataCollection;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis.Model;

namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis
{
    /// <summary>
    /// Sized for a 240x268 client area with no control box, so the menu's GÖNDER and KAPAT items
    /// are the ways out.
    /// </summary>
    public class frmCikisIslemleri : Form
    {
        #region COMPONENTS
        private MainMenu mainMenu1;
        private IContainer components = null;

        private MenuItem mnKaydet;
        private MenuItem mnKapat;
        private Panel panel1;
        private ComboBox cmbAmbar;
        private Button btnAra;
        private TextBox txtLotNo;
        private LinkLabel lblSatirSil;
        private Panel panel2;
        private DataGrid dataGrid1;
        private Label lblBilgi;
        private Label label2;
        private Label label1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private Label lblPaletAdedi;
        private Label label3;

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only mnKaydet and mnKapat are added to mainMenu1, and panel2 stacks the grid above the
        /// pallet-count labels.
        /// </summary>
        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            mnKaydet = new MenuItem();
            mnKapat = new MenuItem();
            panel1 = new Panel();
            cmbAmbar = new ComboBox();
            btnAra = new Button();
            txtLotNo = new TextBox();
            lblSatirSil = new LinkLabel();
            panel2 = new Panel();
            dataGrid1 = new DataGrid();
            lblBilgi = new Label();
            label2 = new Label();
            label1 = new Label();
            menuItem1 = new MenuItem();
            menuItem2 = new MenuItem();
            label3 = new Label();
            lblPaletAdedi = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // mainMenu1
            // 
            mainMenu1.MenuItems.Add(mnKaydet);
            mainMenu1.MenuItems.Add(mnKapat);
            // 
            // mnKaydet
            // 
            mnKaydet.Text = "GÖNDER";
            mnKaydet.Click += mnKaydet_Click;
            // 
            // mnKapat
            // 
            mnKapat.Text = "KAPAT";
            mnKapat.Click += mnKapat_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(cmbAmbar);
            panel1.Controls.Add(btnAra);
            panel1.Controls.Add(txtLotNo);
            panel1.Controls.Add(lblSatirSil);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(lblBilgi);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(240, 268);
            // 
            // cmbAmbar
            // 
            cmbAmbar.Location = new Point(72, 3);
            cmbAmbar.Name = "cmbAmbar";
            cmbAmbar.Size = new Size(165, 22);
            cmbAmbar.TabIndex = 32;
            // 
            // btnAra
            // 
            btnAra.Location = new Point(165, 233);
            btnAra.Name = "btnAra";
            btnAra.Size = new Size(72, 21);
            btnAra.TabIndex = 28;
            btnAra.Text = "ARA";
            btnAra.Click += btnAra_Click;
            // 
            // txtLotNo
            // 
            txtLotNo.Location = new Point(4, 233);
            txtLotNo.Name = "txtLotNo";
            txtLotNo.Size = new Size(194, 21);
            txtLotNo.TabIndex = 1;
            // 
            // lblSatirSil
            // 
            lblSatirSil.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblSatirSil.Location = new Point(114, 28);
            lblSatirSil.Name = "lblSatirSil";
            lblSatirSil.Size = new Size(123, 14);
            lblSatirSil.TabIndex = 24;
            lblSatirSil.Text = "SEÇİLEN SATIRI SİL";
            lblSatirSil.Click += lblSatirSil_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(dataGrid1);
            panel2.Controls.Add(lblPaletAdedi);
            panel2.Controls.Add(label3);
            panel2.Location = new Point(3, 45);
            panel2.Name = "panel2";
            panel2.Size = new Size(234, 182);
            // 
            // dataGrid1
            // 
            dataGrid1.BackgroundColor = Color.FromArgb(128, 128, 128);
            dataGrid1.Location = new Point(0, 0);
            dataGrid1.Name = "dataGrid1";
            dataGrid1.Size = new Size(234, 165);
            dataGrid1.TabIndex = 0;
            // 
            // lblBilgi
            // 
            lblBilgi.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            lblBilgi.ForeColor = Color.Red;
            lblBilgi.Location = new Point(3, 254);
            lblBilgi.Name = "lblBilgi";
            lblBilgi.Size = new Size(234, 14);
            lblBilgi.Text = "LOT BARKODUNU OKUTUNUZ";
            lblBilgi.TextAlign = ContentAlignment.TopCenter;
            // 
            // label2
            // 
            label2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label2.Location = new Point(3, 6);
            label2.Name = "label2";
            label2.Size = new Size(131, 14);
            label2.Text = "SEVK DEPO";
            // 
            // label1
            // 
            label1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label1.Location = new Point(6, 28);
            label1.Name = "label1";
            label1.Size = new Size(90, 14);
            label1.Text = "ÇIKIŞ LİSTESİ";
            // 
            // menuItem1
            // 
            menuItem1.Text = "KAPAT";
            // 
            // menuItem2
            // 
            menuItem2.Text = "KAYDET";
            // 
            // label3
            // 
            label3.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label3.Location = new Point(3, 168);
            label3.Name = "label3";
            label3.Size = new Size(162, 14);
            label3.Text = "GÖNDERİLEN PALET ADEDİ: ";
            // 
            // lblPaletAdedi
            // 
            lblPaletAdedi.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            lblPaletAdedi.Location = new Point(171, 168);
            lblPaletAdedi.Name = "lblPaletAdedi";
            lblPaletAdedi.Size = new Size(60, 14);
            lblPaletAdedi.Text = "0";
            // 
            // frmCikisIslemleri
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(240, 268);
            ControlBox = false;
            Controls.Add(panel1);
            Menu = mainMenu1;
            Name = "frmCikisIslemleri";
            Text = "DEPO ÇIKIŞ";
            Load += frmCikisIslemleri_Load;
            Closing += frmCikisIslemleri_Closing;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        #region DEGISKENLER
        /// <summary>
        /// Stays null when clsTools.TestCihazi is true, which is why BarkodReferanslari and
        /// BarkodKapatici both return early in that case.
        /// </summary>
        private BarcodeReader bcr;
        /// <summary>
        /// Holds the lines of the current transfer; each add or remove here is matched by an insert
        /// or delete in the log table, so the two stay in step.
        /// </summary>
        private List<clsSevkiyatLotlari> _sevkiyatListesi;

        /// <summary>
        /// Identifies this transfer's rows in the log table: Load creates a new GUID when it is
        /// empty, otherwise it reloads the saved rows for it.
        /// </summary>
        private string _islemGUI;

        public string IslemGUI
        {
            get { return _islemGUI; }
            set { _islemGUI = value; }
        }

        /// <summary>
        /// Target warehouse ID that Load selects in cmbAmbar before reloading a saved transfer.
        /// </summary>
        private int _alici;

        public int Alici
        {
            get { return _alici; }
            set { _alici = value; }
        }

        #endregion

        #region BARKOD PROCESSES
        /// <summary>
        /// The scanner is hooked here, before Load runs, rather than in Load.
        /// </summary>
        public frmCikisIslemleri()
        {
            InitializeComponent();
            BarkodReferanslari();
        }           

        private void BarkodReferanslari()
        {
            if (clsTools.TestCihazi) return;
            clsIntermec.Instance.barkodAyarlayici(out bcr);
            bcr.BarcodeRead += new BarcodeReadEventHandler(bcr_BarcodeRead);
        }

        /// <summary>
        /// Carriage returns become spaces and are then trimmed, so "L123\r" yields "L123".
        /// </summary>
        private void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            string okunanBarkod = bre.strDataBuffer.Replace('\r', ' ').Trim();
            UrunGetir(okunanBarkod);
        }

        private void BarkodKapatici()
        {
            if (clsTools.TestCihazi) return;
            // Unsubscribing with a new delegate to the same instance method removes the handler
            // that BarkodReferanslari added.
            bcr.BarcodeRead -= new BarcodeReadEventHandler(bcr_BarcodeRead);
            clsIntermec.Instance.barkodKapatici(bcr);
        }
        #endregion

        #region SUBMIT
        private void frmCikisIslemleri_Load(object sender, EventArgs e)
        {
            // Lists the user's company warehouses except the user's own depot, showing each as
            // "[LOGO_KODU] ACIKLAMASI".
            DataTable dt = MyConnect.Instance.ExecuteReader(clsTools.YouConnect, "SELECT ID, LOGO_KODU, '[' + LOGO_KODU + '] ' + ACIKLAMASI DUZGUN FROM LANRERO_AMBARLAR WHERE FIRMA_ID = @FIRMA_ID AND ID <> @DEPO_ID",
                CommandType.Text, new KomutArgumanlari_ { Parametre = clsTools.User.firmaBilgileri.FirmaID, ParametreAdi = "@FIRMA_ID" },
                new KomutArgumanlari_ { Parametre = clsTools.User.ambarBilgileri.DEPO_ID, ParametreAdi = "@DEPO_ID" });
            // The placeholder row has ID 0, and UrunGetir refuses any scan while the selected
            // value is 0.
            DataRow dr = dt.NewRow(); dr[0] = 0; dr[1] = ""; dr[2] = "SEÇİNİZ";
            dt.Rows.InsertAt(dr, 0);
            cmbAmbar.DataSource = dt;
            cmbAmbar.DisplayMember = "DUZGUN";
            cmbAmbar.ValueMember = "ID";
            cmbAmbar.SelectedIndex = 0;
            // The list is created before the branch, so _hafizadanGetir appends to an empty list.
            _sevkiyatListesi = new List<clsSevkiyatLotlari>();
            if (clsExtension._ToString(IslemGUI) == string.Empty)
                IslemGUI = System.Guid.NewGuid().ToString();
            else
            {
                // The target warehouse is restored before the rows are reloaded, so later log
                // inserts reuse it as ALICI.
                cmbAmbar.SelectedValue = Alici;
                _hafizadanGetir();
            }
            SevkedilecekSatirlariGoster();
        }        

        private void SevkedilecekSatirlariGoster()
        {
            // The grid is rebuilt from the whole list on every change, and the pallet label shows
            // the list count.
            DataTable dt = clsTools.ToDataTable(_sevkiyatListesi);            
            lblPaletAdedi.Text = _sevkiyatListesi.Count.ToString();
            dataGrid1.DataSource = dt;

            // Clearing first stops a new table style from being added on each rebuild.
            dataGrid1.TableStyles.Clear();
            DataGridTableStyle ds = new DataGridTableStyle();
            ds.MappingName = dt.TableName;

            // Columns are styled by position in the table built from clsSevkiyatLotlari, so
            // positions 2 to 8 get headers and every other column gets width -1. lblSatirSil reads
            // position 9 as the row GUID, so this order must not change.
            int _sayi = 0;
            foreach (DataColumn column in dt.Columns)
            {
                DataGridTextBoxColumn col = new DataGridTextBoxColumn();
                #region AYARLAR
                if (_sayi == 2) { col.Width = 60; col.HeaderText = "KODU"; }
                else if (_sayi == 3) { col.Width = 120; col.HeaderText = "AÇIKLAMASI"; }
                else if (_sayi == 4) { col.Width = 100; col.HeaderText = "LOT NO"; }
                else if (_sayi == 5) { col.Width = 60; col.HeaderText = "MİKTAR"; }
                else if (_sayi == 6) { col.Width = 60; col.HeaderText = "BİRİM"; }
                else if (_sayi == 7) { col.Width = 100; col.HeaderText = "MÜŞTERİ SİP NO"; }
                else if (_sayi == 8) { col.Width = 100; col.HeaderText = "MÜŞTERİ KALEM"; }
                else col.Width = -1;
                #endregion
                col.MappingName = column.ColumnName;
                ds.GridColumnStyles.Add(col);
                _sayi++;
            }
            dataGrid1.TableStyles.Add(ds);
        }

        private void UrunGetir(string barkod)
        {
            // This check returns before the scanner is unhooked, so scanning stays live while the
            // user picks a warehouse.
            if (clsExtension._ToIntegerR(cmbAmbar.SelectedValue) == 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Ambar Seçimi Yapmadınız").ShowDialog();
                return;
            }

            // The scanner is released during the lookup and dialogs, and it is hooked again once
            // the lookup and any dialogs return normally.
            BarkodKapatici();
            clsSevkiyatLotlari kayit = clsAmbarTransferCikis.Instance.LotBilgisiGetir(barkod);
            // A null result or a UrunID of 0 counts as an unknown lot.
            if (kayit != null && kayit.UrunID > 0)
            {
                if (kayit.Miktar == 0)
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, string.Format("Okutulan lot ({0}) stokta bulunmamaktadır.", barkod)).ShowDialog();
                else
                {
                    // Lots are unique by LotNo within a transfer; rescanning one only shows a
                    // warning.
                    if (_sevkiyatListesi.Count(x => x.LotNo == kayit.LotNo) > 0)
                        new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, string.Format("Okutulan lot ({0}) sevkiyat listesinde bulunmaktadır.", barkod)).ShowDialog();
                    else
                    {
                        // The dialog receives the looked-up lot, and whatever lot it holds
                        // afterwards is what gets added, only when _islemYapildi is set.
                        frmOkutulanLotBilgisi frm = new frmOkutulanLotBilgisi();
                        frm._sevkiyatLotu = kayit;
                        frm.ShowDialog();
                        if (frm._islemYapildi)
                        {
                            _sevkiyatListesi.Add(frm._sevkiyatLotu);
                            // Logging right after adding means a later reload from the log
                            // reproduces this list.
                            _hafizayaAl(frm._sevkiyatLotu);
                            SevkedilecekSatirlariGoster();
                        }
                    }
                }
            }
            else
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, string.Format("Okutulan lot ({0}) sistemde bulunmamaktadır.", barkod)).ShowDialog();
            BarkodReferanslari();
        }

        private void _hafizayaAl(clsSevkiyatLotlari lot)
        {
            // ZAMAN is the server's current date without time, and ALICI is whatever cmbAmbar
            // holds at the moment of the insert.
            MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_DD_TRANSFER_LOG (GONDEREN, ALICI, GUI, ZAMAN, UrunID, AnaBirimID, LotNo, Miktar, DocumentNo, RowID, SatirGui) VALUES (@GONDEREN, @ALICI, @GUI, CONVERT(DATE, GETDATE()), @UrunID, @AnaBirimID, @LotNo, @Miktar, @DocumentNo, @RowID, @SatirGui)", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, new KomutArgumanlari_ { Parametre = clsTools.User.ambarBilgileri.DEPO_ID, ParametreAdi = "@GONDEREN" },
                new KomutArgumanlari_ { Parametre = clsExtension._ToIntegerR(cmbAmbar.SelectedValue), ParametreAdi = "@ALICI" },
                new KomutArgumanlari_{ Parametre = IslemGUI, ParametreAdi="@GUI" },
                new KomutArgumanlari_{ Parametre = lot.UrunID, ParametreAdi="@UrunID" },
                new KomutArgumanlari_{ Parametre = lot.AnaBirimID, ParametreAdi="@AnaBirimID" },
                new KomutArgumanlari_{ Parametre = lot.LotNo, ParametreAdi="@LotNo" },
                new KomutArgumanlari_{ Parametre = lot.Miktar, ParametreAdi="@Miktar" },
                new KomutArgumanlari_{ Parametre = lot.DocumentNo, ParametreAdi="@DocumentNo" },
                new KomutArgumanlari_{ Parametre = lot.RowID, ParametreAdi="@RowID" },
                new KomutArgumanlari_{ Parametre = lot.Gui, ParametreAdi="@SatirGui" });
        }

        /// <summary>
        /// Deletes the single log row whose transfer GUID and row GUID both match.
        /// </summary>
        private void _hafizadanSil(string satirGui)
        {
            MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_DD_TRANSFER_LOG WHERE GUI = @GUI AND SatirGui = @SatirGui", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, new KomutArgumanlari_ { Parametre = IslemGUI, ParametreAdi = "@GUI" },
                new KomutArgumanlari_ { Parametre = satirGui, ParametreAdi="@SatirGui" });
        }

        /// <summary>
        /// Removes every log row of this transfer; mnKaydet calls it only after the slip is
        /// created.
        /// </summary>
        private void _hafizadanKaldir()
        {
            MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_DD_TRANSFER_LOG WHERE GUI = @GUI", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, new KomutArgumanlari_ { Parametre = IslemGUI, ParametreAdi = "@GUI" });
        }

        /// <summary>
        /// Rebuilds lines from the log, joining product code, description and unit code. Carpan1
        /// and Carpan2 are not stored in the log, so each is set to 1.
        /// </summary>
        private void _hafizadanGetir()
        {
            DataTable dt = MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT UrunID, AnaBirimID, MZ.KODU, MZ.ACIKLAMASI, LotNo, Miktar, DocumentNo, RowID, SatirGui, MB.KODU FROM LANRERO_{0}_DD_TRANSFER_LOG AS TL WITH(NOLOCK) LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON TL.UrunID = MZ.ID LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB WITH(NOLOCK) ON MB.ID = TL.AnaBirimID WHERE GUI = @GUI", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, new KomutArgumanlari_ { Parametre = IslemGUI, ParametreAdi = "@GUI" });
            foreach (DataRow dr in dt.Rows)
                _sevkiyatListesi.Add(new clsSevkiyatLotlari
                {
                    UrunID = clsExtension._ToIntegerR(dr[0]), AnaBirimID = clsExtension._ToIntegerR(dr[1]), Kodu = clsExtension._ToString(dr[2]), Aciklamasi = clsExtension._ToString(dr[3]),
                    LotNo = clsExtension._ToString(dr[4]), Miktar= clsExtension._ToDecimalR(dr[5]), DocumentNo = clsExtension._ToString(dr[6]), RowID = clsExtension._ToIntegerR(dr[7]), Gui = clsExtension._ToString(dr[8]),
                    AnaBirim = clsExtension._ToString(dr[9]), Carpan1 = 1, Carpan2 = 1
                });
        }

        private void lblSatirSil_Click(object sender, EventArgs e)
        {
            // Reads the row GUID from column 9 of the selected grid row; an empty result means
            // nothing is removed.
            string satirGui = clsTools.Veri_Getir_String(dataGrid1, 9);
            if (satirGui != string.Empty)
            {
                // First assumes the GUID is in the list, which holds while the grid is built only
                // from _sevkiyatListesi.
                _sevkiyatListesi.Remove(_sevkiyatListesi.First(x => x.Gui == satirGui));
                _hafizadanSil(satirGui);
                SevkedilecekSatirlariGoster();
            }
        }

        /// <summary>
        /// Manual entry takes the same path as a scan, and the box is cleared whatever the outcome.
        /// </summary>
        private void btnAra_Click(object sender, EventArgs e)
        {
            UrunGetir(txtLotNo.Text);
            txtLotNo.Text = string.Empty;
        }

        private void mnKaydet_Click(object sender, EventArgs e)
        {
            // A slip must be all one kind, so a mix of lines with and without a DocumentNo blocks
            // sending. An empty list passes this check.
            int DocumentliOlan = _sevkiyatListesi.Count(x => x.DocumentNo != string.Empty),
                DocumentlessOlan = _sevkiyatListesi.Count(x => x.DocumentNo == string.Empty);
            if (DocumentliOlan > 0 && DocumentlessOlan > 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Sevkiyat fişi içerisinde göndereceğiniz lotların ya hepsinin müşteri sipariş numarası olmalı yada hiç birinin.\nİşleme devam edemezsiniz.").ShowDialog();
                return;
            }
            // The confirmation names the warehouse by the combo's display text, for example "[D02]
            // Ana Depo".
            if (new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, string.Format("Sevkiyat fişi kaydedilen miktarlarca {0} deposuna sevk edilecektir.\nOnaylıyor musunuz?", cmbAmbar.Text)).ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                int _fisID;
                // Success is judged only by _fisID being above 0, and the returned text is shown
                // either way.
                string kontrol = clsAmbarTransferCikis.Instance.AmbarTransferFisEkle(_sevkiyatListesi, clsExtension._ToIntegerR(cmbAmbar.SelectedValue), out _fisID);
                if (_fisID > 0)
                {
                    // The log is cleared only on success, so a failed send leaves the rows
                    // resumable under the same IslemGUI.
                    _hafizadanKaldir();
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Bilgilendirme, kontrol).ShowDialog();
                    Close();
                }
                else
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, kontrol).ShowDialog();
            }

        }

        private void mnKapat_Click(object sender, EventArgs e)
        {
            // Closing here does not touch the log table, so the saved rows for IslemGUI remain.
            if (new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, "Yaptığınız işlemler iptal edilecektir.").ShowDialog() == DialogResult.Yes)
                Close();
        }
        #endregion

        /// <summary>
        /// Runs on every close path, including after a successful send, to release the scanner.
        /// </summary>
        private void frmCikisIslemleri_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BarkodKapatici();
        }
    }
}
