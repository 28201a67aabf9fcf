/*
 * Runs a handheld delivery screen. It loads the order lines of one delivery header, collects lots
 * to ship by barcode scan or typed lot number, and posts them. The lot list `_sevkiyatLotlari` is
 * seeded in Load, either from earlier saved shipment rows or from the in-progress store.
 * `UrunGetir` then adds to it and the delete link removes from it, and each add and delete is
 * mirrored with `ArayaKaydet` and `AradanSil`. The scanner is detached while a lot is processed,
 * reattached afterwards, and released on close. Saving runs `SevkiyatKontrol`, then
 * `SevkiyatiKaydetV2`, then marks the order header closed.
 */
using Intermec.DataCollection;
using LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model;
using LANRERO_TORDELIN.OrtakClasslar;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi
{
    /// <summary>
    /// The second tab's grid shows the order lines of the header passed to the constructor, and the
    /// third tab's grid shows the collected lots.
    /// </summary>
    public class frmTeslimatIslemleri : Form
    {
        /// <summary>
        /// Stores the header for Load to read and subscribes to scanner events.
        /// </summary>
        public frmTeslimatIslemleri(clsTeslimatB fisBaslik)
        {
            InitializeComponent();
            _fisBaslik = fisBaslik;
            BarkodReferanslari();
        }

        /// <summary>
        /// Stays null on a test device, because `BarkodReferanslari` returns early there, and
        /// `BarkodKapatici` skips it the same way.
        /// </summary>
        BarcodeReader bcr;
        clsTeslimatB _fisBaslik;
        /// <summary>
        /// Filled once in Load; the order lines a scanned lot must match by product, order number
        /// and order item.
        /// </summary>
        List<clsTeslimatS> _teslimatSatirlari;
        /// <summary>
        /// Each entry gets a fresh GUID in `Gui`, which is the key used to delete it from the list
        /// and from the in-progress store.
        /// </summary>
        List<clsSevkiyatLotu> _sevkiyatLotlari;

        #region Barkod Okuyucu
        /// <summary>
        /// Skipped on a test device, so typed entry through `txtLotNo` is the only input there.
        /// Called again on every exit path of `UrunGetir` to re-enable scanning.
        /// </summary>
        private void BarkodReferanslari()
        {
            if (clsTools.TestCihazi) return;
            clsIntermec.Instance.barkodAyarlayici(out bcr);
            bcr.BarcodeRead += bcr_BarcodeRead;
        }
        void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            // Carriage returns become spaces before trimming, so a buffer of "LOT123\r" becomes
            // "LOT123".
            string barkodData = bre.strDataBuffer.Replace('\r', ' ').Trim();
            UrunGetir(barkodData);
        }
        /// <summary>
        /// Unsubscribes, then hands the reader back through clsIntermec. It runs at the start of
        /// `UrunGetir`, so no second scan arrives while its dialogs are open, and again when the
        /// form closes.
        /// </summary>
        private void BarkodKapatici()
        {
            if (clsTools.TestCihazi) return;
            bcr.BarcodeRead -= bcr_BarcodeRead;
            clsIntermec.Instance.barkodKapatici(bcr);
        }
        #endregion

        private void frmTeslimatIslemleri_Load(object sender, EventArgs e)
        {
            // The designer text of `lblBilgiler` holds the {0}, {1} and {2} placeholders, filled
            // here with the delivery number, the dd/MM/yyyy date and the customer.
            lblBilgiler.Text = string.Format(lblBilgiler.Text, _fisBaslik.TeslimatNo, _fisBaslik.Tarih.ToString("dd/MM/yyyy"), _fisBaslik.Cari);
            // The lines must be loaded before the reload prompt, because the reload query reads
            // the order number and item of the first line.
            _teslimatSatirlari = clsTeslimatIslemleri.Instance.TeslimatSatirlari(_fisBaslik.ID);
            TeslimatSatirlariniGoster();

            _sevkiyatLotlari = new List<clsSevkiyatLotu>();

            // When the user accepts, this takes the highest `BASLIK_ID` of `TURU` 7 rows for the
            // first line's order number and item. The rows under that header are read with their
            // lot number, quantity and material code.
            if (_fisBaslik.TekrarYukle == 1)
            {
                if (new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, "Kayıtlı lot bilgileri bulunmaktadır.\nSevkiyat kayıtları getirilsin mi?").ShowDialog() == DialogResult.Yes)
                {
                    int basID = MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect,
                        String.Format(@"SELECT MAX(BASLIK_ID) FROM LANRERO_{0}_FSATIR WHERE SAP_DocumentNo = @SAP_DocumentNo AND SAP_FicheNoItem = @SAP_FicheNoItem AND TURU = 7", clsTools.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60,
                        new KomutArgumanlari_()
                        {
                            Parametre = _teslimatSatirlari[0].MusteriSipNo,
                            ParametreAdi = "@SAP_DocumentNo"
                        },
                        new KomutArgumanlari_()
                        {
                            Parametre = _teslimatSatirlari[0].MusteriSipKalemi,
                            ParametreAdi = "@SAP_FicheNoItem"
                        });
                    // Each row goes to the first order line with the same order number and item,
                    // and rows with no matching line are dropped. `SiparisSiraNo` is the list
                    // position plus one, so a match on the third line gets 3.
                    foreach (DataRow rw in MyConnect.Instance.ExecuteReader(clsTools.YouConnect, 
                        String.Format(@"SELECT FS.SAP_DocumentNo, SAP_FicheNoItem, ST.LOT_NO, ST.MIKTAR, MZ.KODU FROM LANRERO_{0}_FSATIR AS FS LEFT OUTER JOIN LANRERO_{0}_SERILOT AS ST ON FS.ID=ST.SATIR_ID LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID WHERE FS.BASLIK_ID = {1}",
                        clsTools.User.firmaBilgileri.FirmaKodu, basID), CommandType.Text, new KomutArgumanlari_[0]).Rows)
                    {
                        for (int i = 0; i < _teslimatSatirlari.Count; i++)
                        {
                            if (_teslimatSatirlari[i].MusteriSipNo == rw[0]._ToString() && _teslimatSatirlari[i].MusteriSipKalemi == rw[1]._ToIntegerR())
                            {
                                _sevkiyatLotlari.Add(new clsSevkiyatLotu()
                                {
                                    SiparisSatirID = _teslimatSatirlari[i].ID,
                                    SiparisSiraNo = i + 1,
                                    LotNo = rw[2]._ToString(),
                                    Miktar = rw[3]._ToDecimalR(),
                                    Kodu = rw[4]._ToString(),
                                    Gui = Guid.NewGuid().ToString()
                                });
                                break;
                            }
                        }
                    }
                }
            }

            // If the in-progress store holds rows for this header and the user accepts, they
            // replace the whole list, including any lots rebuilt just above.
            if(clsTeslimatIslemleri.Instance.HafizadaVarmi(_fisBaslik.ID))
                if (new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, "Sevkiyat Hafızasındaki Kayıtlar Getirilsin mi?").ShowDialog() == DialogResult.Yes)
                    _sevkiyatLotlari = clsTeslimatIslemleri.Instance.AradanGetir(_fisBaslik.ID);
            // The lot grid is built only after both sources have been offered, so it shows the
            // final seeded list.
            SevkSatirlariniGoster();
        }

        /// <summary>
        /// Columns are styled by position, not by name. Positions 6 to 14 get headers and widths,
        /// and every other column gets width -1. Which header lands on which field depends on the
        /// column order of the table that `ToDataTable` returns.
        /// </summary>
        private void TeslimatSatirlariniGoster()
        {
            DataTable dtSatırlar = _teslimatSatirlari.ToDataTable();
            dataGrid1.DataSource = dtSatırlar;
            dataGrid1.TableStyles.Clear();
            DataGridTableStyle styl = new DataGridTableStyle();
            styl.MappingName = dtSatırlar.TableName;
            int i = 0;
            foreach (DataColumn kolon in dtSatırlar.Columns)
            {
                DataGridTextBoxColumn col = new DataGridTextBoxColumn();
                if (i == 6)
                {
                    col.Width = 40;
                    col.HeaderText = "SIRA";
                }
                else if (i == 7)
                {
                    col.Width = 60;
                    col.HeaderText = "KODU";
                }
                else if (i == 8)
                {
                    col.Width = 120;
                    col.HeaderText = "AÇIKLAMASI";
                }
                else if (i == 9)
                {
                    col.Width = 100;
                    col.HeaderText = "MÜŞTERİ STOK KODU";
                }
                else if (i == 10)
                {
                    col.Width = 60;
                    col.HeaderText = "MİKTAR";
                }
                else if (i == 11)
                {
                    col.Width = 60;
                    col.HeaderText = "BİRİM";
                }
                else if (i == 12)
                {
                    // Position 12 is shown as a date in dd/MM/yyyy form.
                    col.Width = 60;
                    col.HeaderText = "HAZIR EDİM";
                    col.Format = "dd/MM/yyyy";
                }
                else if (i == 13)
                {
                    col.Width = 100;
                    col.HeaderText = "MÜŞTERİ SİP NO";
                }
                else if (i == 14)
                {
                    col.Width = 100;
                    col.HeaderText = "MÜŞTERİ KALEM";
                }
                else
                    col.Width = -1;
                col.MappingName = kolon.ColumnName;
                styl.GridColumnStyles.Add(col);
                i++;
            }
            dataGrid1.TableStyles.Add(styl);
        }

        /// <summary>
        /// `SiraNo` is renumbered 1..n in list order on every call, so the numbers close up after a
        /// delete: removing the second of three lots leaves 1 and 2. With the checkbox checked,
        /// only lots whose `SiparisSatirID` equals `dataGrid1.Veri_Getir_Int(0)` are shown.
        /// </summary>
        private void SevkSatirlariniGoster()
        {
            int paletSayisi = 1;
            _sevkiyatLotlari.ForEach(x => x.SiraNo = paletSayisi++);
            DataTable dtSevkSatirlar = chkSecilenSatirinSevkiyatlari.Checked ?
                _sevkiyatLotlari.Where(x => x.SiparisSatirID == dataGrid1.Veri_Getir_Int(0)).ToList().ToDataTable() : 
                _sevkiyatLotlari.ToDataTable();
            dataGrid2.DataSource = dtSevkSatirlar;
            dataGrid2.TableStyles.Clear();
            DataGridTableStyle styl = new DataGridTableStyle();
            styl.MappingName = dtSevkSatirlar.TableName;
            int i = 0;
            foreach (DataColumn kolon in dtSevkSatirlar.Columns)
            {
                DataGridTextBoxColumn col = new DataGridTextBoxColumn();
                // Same positional styling as the order grid: positions 3 to 6 are shown, and the
                // other columns get width -1.
                if (i == 3)
                {
                    col.Width = 40;
                    col.HeaderText = "SIRA";
                }
                else if (i == 4)
                {
                    col.Width = 70;
                    col.HeaderText = "KODU";
                }
                else if (i == 5)
                {
                    col.Width = 120;
                    col.HeaderText = "LOT NO";
                }
                else if (i == 6)
                {
                    col.Width = 60;
                    col.HeaderText = "MİKTAR";
                }
                else
                    col.Width = -1;
                col.MappingName = kolon.ColumnName;
                styl.GridColumnStyles.Add(col);
                i++;
            }
            dataGrid2.TableStyles.Add(styl);
        }
        
        /// <summary>
        /// Checks run in order: the lot must exist with document rows, have stock above zero, and
        /// be a product on the delivery. It must also map to a delivery line through its order
        /// number and item, and not already be in the list. Only then does `frmUrunBilgisi` ask for
        /// the quantity. Each failed check shows a warning.
        /// </summary>
        private void UrunGetir(string barkod)
        {
            // Detaching first means every early return must call `BarkodReferanslari` again, as
            // each branch here does.
            BarkodKapatici();
            clsLotBilgisi kayit = clsTeslimatIslemleri.Instance.LotBilgisiGetir2(barkod);
            if (kayit != null && kayit.documentVeRowId.Count > 0)
            {
                if (kayit.AnaMiktar <= 0)
                {
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Okutulan lot depoda bitmiştir.").ShowDialog();
                    BarkodReferanslari();
                    return;
                }
                if (_teslimatSatirlari.Where(x => x.UrunID == kayit.UrunID).Count() > 0)
                {
                    foreach (clsTeslimatS item in _teslimatSatirlari.Where(x => x.UrunID == kayit.UrunID).ToList())
                    {
                        // Takes the first line of this product whose order number and item appear
                        // among the lot's document rows. For example, with lines for A/10 and B/20
                        // and a lot listing B/20, the lot gets B/20. If nothing matches, the lot
                        // keeps the values `LotBilgisiGetir2` set, and the next check decides.
                        if (kayit.documentVeRowId.Where(x => x.SAP_DocumentNo == item.MusteriSipNo && x.SAP_RowID == item.MusteriSipKalemi).Count() > 0)
                        {
                            kayit.SAP_DocumentNo = item.MusteriSipNo;
                            kayit.SAP_RowID = item.MusteriSipKalemi;
                            break;
                        }
                    }

                    if (_teslimatSatirlari.Where(x => x.UrunID == kayit.UrunID && x.MusteriSipNo == kayit.SAP_DocumentNo && x.MusteriSipKalemi == kayit.SAP_RowID).Count() > 0)
                    {
                        // A lot number may be in the list only once, whichever order line it was
                        // added under.
                        if (_sevkiyatLotlari.Where(x => x.LotNo == kayit.LotNo).Count() > 0)
                        {
                            new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Okutulan lot sevkiyata eklenmiştir.").ShowDialog();
                            BarkodReferanslari();
                            return;
                        }

                        frmUrunBilgisi frm = new frmUrunBilgisi();
                        frm._lotBilgisi = kayit;
                        frm._teslimatSatirBilgisi = _teslimatSatirlari.Where(x => x.UrunID == kayit.UrunID && x.MusteriSipNo == kayit.SAP_DocumentNo && x.MusteriSipKalemi == kayit.SAP_RowID).First();
                        frm.ShowDialog();
                        // The lot is added only when the dialog sets `_islemYapildi`, using the
                        // quantity in `_sevkiyatMiktar`. The new entry is last in the list, which
                        // is why the store call uses Count - 1. `SiparisSiraNo` comes from the
                        // line's `SiraNo` here, unlike the reload path, which uses the list
                        // position.
                        if (frm._islemYapildi)
                        {
                            _sevkiyatLotlari.Add(new clsSevkiyatLotu()
                            {
                                SiparisSatirID = frm._teslimatSatirBilgisi.ID,
                                SiparisSiraNo = frm._teslimatSatirBilgisi.SiraNo,
                                LotNo = frm._lotBilgisi.LotNo,
                                Miktar = frm._sevkiyatMiktar,
                                Kodu = frm._teslimatSatirBilgisi.Kodu,
                                Gui = Guid.NewGuid().ToString()
                            });
                            clsTeslimatIslemleri.Instance.ArayaKaydet(_sevkiyatLotlari[_sevkiyatLotlari.Count - 1], _fisBaslik.ID);
                            SevkSatirlariniGoster();
                        }
                    }
                    else
                        new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, String.Format("Okutulan lot ({0}) teslimat için oluşturulan bir ürün değildir.", barkod)).ShowDialog();
                }
                else
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, String.Format("Okutulan lot ({0}) ürünü teslimat listesinde bulunmamaktadır.", barkod)).ShowDialog();
            }
            else
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, String.Format("Okutulan lot ({0}) sistemde bulunmamaktadır.", barkod)).ShowDialog();

            BarkodReferanslari();
        }

        /// <summary>
        /// Order of steps: confirmation, then `SevkiyatKontrol` by delivery number, whose
        /// `eksikler` text is shown as an error on failure. Next, `SevkiyatiKaydetV2` must return
        /// more than zero. Only then is the order header row marked manually closed with the user
        /// and current time, and the form closed. A non-positive result leaves the form open to
        /// save again.
        /// </summary>
        private void mnKaydet_Click(object sender, EventArgs e)
        {
            if (new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, "Teslimat fişi kaydedilen miktarlarca sevk edilecektir.\nOnaylıyor musunuz?").ShowDialog() == DialogResult.Yes)
            {
                string eksikler = string.Empty;
                if (clsTeslimatIslemleri.Instance.SevkiyatKontrol(_fisBaslik.TeslimatNo, out eksikler))
                {
                    if (clsTeslimatIslemleri.Instance.SevkiyatiKaydetV2(_fisBaslik, _teslimatSatirlari, _sevkiyatLotlari) > 0)
                    {
                        MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, String.Format("UPDATE LANRERO_{0}_SIPARIS_B SET MANUEL_KAPAT = 1, MANUEL_KAPATAN = {1}, MANUEL_KAPATMA = GETDATE() WHERE ID = {2}", clsTools.User.firmaBilgileri.FirmaKodu, clsTools.User.ID, _fisBaslik.ID), CommandType.Text);
                        new frmMessagaBox(frmMessagaBox.gelisTipi.Bilgilendirme, "Sevkiyatınız Tormevio'e gönderilmiştir.").ShowDialog();
                        Close();
                    }
                    else
                        new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Sevkiyatınızı tekrar kaydedin.").ShowDialog();
                }
                else
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, eksikler).ShowDialog();
            }
        }

        /// <summary>
        /// Closes after confirmation; this method does not clear the in-progress rows.
        /// </summary>
        private void mnKapat_Click(object sender, EventArgs e)
        {
            if (new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, "İşlemleriniz iptal edilecektir.\nOnaylıyor musunuz?").ShowDialog() == DialogResult.Yes)
            {
                Close();
            }
        }

        /// <summary>
        /// Releases the scanner on every way the form closes.
        /// </summary>
        private void frmTeslimatIslemleri_Closing(object sender, CancelEventArgs e)
        {
            BarkodKapatici();
        }

        /// <summary>
        /// A typed lot takes the same path as a scanned one, and the box is cleared afterwards.
        /// </summary>
        private void btnAra_Click(object sender, EventArgs e)
        {
            UrunGetir(txtLotNo.Text);
            txtLotNo.Text = string.Empty;
        }

        private void lnkSecileniSil_Click(object sender, EventArgs e)
        {
            // Reads column 0 of the selected lot row as its `Gui`. An empty value skips the
            // delete; otherwise the lot leaves the list and the in-progress store, and the grid is
            // rebuilt.
            string satirGui = dataGrid2.Veri_Getir_String(0);
            if (satirGui != string.Empty)
            {
                _sevkiyatLotlari.Remove(_sevkiyatLotlari.Where(x => x.Gui == satirGui).First());
                clsTeslimatIslemleri.Instance.AradanSil(satirGui);
                SevkSatirlariniGoster();
            }
        }

        private void chkSecilenSatirinSevkiyatlari_CheckStateChanged(object sender, EventArgs e)
        {
            SevkSatirlariniGoster();
        }

        /// <summary>
        /// Rebuilding on click makes the filtered lot grid follow the selected order line while the
        /// checkbox is checked.
        /// </summary>
        private void dataGrid1_Click(object sender, EventArgs e)
        {
            SevkSatirlariniGoster();
        }

        private void txtLotNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the lot box acts the same as the ARA button.
            if (e.KeyCode == Keys.Enter)
            {
                btnAra_Click(null, null);
            }
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tabs: header details, order lines with lot entry, and lots to ship with a
        /// delete link and a filter checkbox. KAYDET and KAPAT sit on the menu. `ControlBox` is
        /// false, so the menu is the way to close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.mnKaydet = new MenuItem();
            this.mnKapat = new MenuItem();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.lblBilgiler = new Label();
            this.tabPage2 = new TabPage();
            this.dataGrid1 = new DataGrid();
            this.panel1 = new Panel();
            this.btnAra = new Button();
            this.txtLotNo = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tabPage3 = new TabPage();
            this.dataGrid2 = new DataGrid();
            this.lnkSecileniSil = new LinkLabel();
            this.panel2 = new Panel();
            this.chkSecilenSatirinSevkiyatlari = new CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnKaydet);
            this.mainMenu1.MenuItems.Add(this.mnKapat);
            // 
            // mnKaydet
            // 
            this.mnKaydet.Text = "KAYDET";
            this.mnKaydet.Click += new EventHandler(this.mnKaydet_Click);
            // 
            // mnKapat
            // 
            this.mnKapat.Text = "KAPAT";
            this.mnKapat.Click += new EventHandler(this.mnKapat_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblBilgiler);
            this.tabPage1.Location = new Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(240, 245);
            this.tabPage1.Text = "TESLİMAT BİLGİLERİ";
            // 
            // lblBilgiler
            // 
            this.lblBilgiler.Location = new Point(7, 46);
            this.lblBilgiler.Name = "lblBilgiler";
            this.lblBilgiler.Size = new Size(226, 172);
            this.lblBilgiler.Text = "TESLİMAT NO\r\n{0}\r\n\r\nTARİH\r\n{1}\r\n\r\nMÜŞTERİ BİLGİSİ\r\n{2}";
            this.lblBilgiler.TextAlign = ContentAlignment.TopCenter;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGrid1);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Location = new Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(240, 245);
            this.tabPage2.Text = "SATIRLARI";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGrid1.Dock = DockStyle.Fill;
            this.dataGrid1.Location = new Point(0, 40);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new Size(240, 152);
            this.dataGrid1.TabIndex = 4;
            this.dataGrid1.Click += new EventHandler(this.dataGrid1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.GrayText;
            this.panel1.Controls.Add(this.btnAra);
            this.panel1.Controls.Add(this.txtLotNo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 192);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 53);
            // 
            // btnAra
            // 
            this.btnAra.Location = new Point(165, 24);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new Size(72, 20);
            this.btnAra.TabIndex = 4;
            this.btnAra.Text = "ARA";
            this.btnAra.Click += new EventHandler(this.btnAra_Click);
            // 
            // txtLotNo
            // 
            this.txtLotNo.Location = new Point(3, 23);
            this.txtLotNo.Name = "txtLotNo";
            this.txtLotNo.Size = new Size(156, 21);
            this.txtLotNo.TabIndex = 3;
            this.txtLotNo.KeyDown += new KeyEventHandler(this.txtLotNo_KeyDown);
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.label2.Location = new Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 12);
            this.label2.Text = "LOT BARKODU";
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Top;
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(240, 40);
            this.label1.Text = "LOT BARKODUNU\r\nOKUTUNUZ";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGrid2);
            this.tabPage3.Controls.Add(this.lnkSecileniSil);
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Location = new Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(232, 242);
            this.tabPage3.Text = "GÖNDERİLECEK LOTLAR";
            // 
            // dataGrid2
            // 
            this.dataGrid2.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGrid2.Dock = DockStyle.Fill;
            this.dataGrid2.Location = new Point(0, 20);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.Size = new Size(232, 191);
            this.dataGrid2.TabIndex = 7;
            // 
            // lnkSecileniSil
            // 
            this.lnkSecileniSil.Dock = DockStyle.Top;
            this.lnkSecileniSil.Location = new Point(0, 0);
            this.lnkSecileniSil.Name = "lnkSecileniSil";
            this.lnkSecileniSil.Size = new Size(232, 20);
            this.lnkSecileniSil.TabIndex = 9;
            this.lnkSecileniSil.Text = "SEÇİLEN LOTU SİL";
            this.lnkSecileniSil.Click += new EventHandler(this.lnkSecileniSil_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.GrayText;
            this.panel2.Controls.Add(this.chkSecilenSatirinSevkiyatlari);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 211);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(232, 31);
            // 
            // chkSecilenSatirinSevkiyatlari
            // 
            this.chkSecilenSatirinSevkiyatlari.Location = new Point(7, 6);
            this.chkSecilenSatirinSevkiyatlari.Name = "chkSecilenSatirinSevkiyatlari";
            this.chkSecilenSatirinSevkiyatlari.Size = new Size(226, 20);
            this.chkSecilenSatirinSevkiyatlari.TabIndex = 0;
            this.chkSecilenSatirinSevkiyatlari.Text = "Seçilen satırın sevkiyatlarını göster";
            this.chkSecilenSatirinSevkiyatlari.CheckStateChanged += new EventHandler(this.chkSecilenSatirinSevkiyatlari_CheckStateChanged);
            // 
            // frmTeslimatIslemleri
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.Name = "frmTeslimatIslemleri";
            this.Text = "TESLİMAT İŞLEMLERİ";
            this.Load += new EventHandler(this.frmTeslimatIslemleri_Load);
            this.Closing += new CancelEventHandler(this.frmTeslimatIslemleri_Closing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private MainMenu mainMenu1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label lblBilgiler;
        private MenuItem mnKaydet;
        private MenuItem mnKapat;
        private TabPage tabPage3;
        private Label label1;
        private Panel panel1;
        private Button btnAra;
        private TextBox txtLotNo;
        private Label label2;
        private DataGrid dataGrid1;
        private DataGrid dataGrid2;
        private LinkLabel lnkSecileniSil;
        private Panel panel2;
        private CheckBox chkSecilenSatirinSevkiyatlari;
    }
}
