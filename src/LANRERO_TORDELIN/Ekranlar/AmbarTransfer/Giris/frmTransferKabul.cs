/*
 * Runs a handheld-scanner screen for accepting an incoming warehouse transfer. The caller sets the
 * header row through _kayitBaslik. Load then reads that transfer's lines into liste. Each scanned
 * or typed lot goes through Onayla. A lot already in the list is marked confirmed. An unknown lot
 * can, after a prompt, be written to the database as a new line with its lot record and address
 * rows, then added to the list as confirmed. VeriGetir redraws the grid from unconfirmed lines
 * and, once none remain, calls mnKaydet_Click so the user can approve the whole transfer. The link
 * label drops a not-received line from the list and deletes its records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Intermec.DataCollection;
using LANRERO_TORDELIN.OrtakClasslar;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis.Model;

namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Giris {
	public class frmTransferKabul : Form {
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnKaydet;
		private System.Windows.Forms.MenuItem mnKapat;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblBilgi;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnAra;
		private System.Windows.Forms.TextBox txtLotNo;
		private System.Windows.Forms.LinkLabel lblSecilenSatirGelmemistir;
		private System.Windows.Forms.Label lblAdetKontrol;
		private BarcodeReader bcr;
		/// <summary>
		/// Holds every line of the transfer; Onay marks a line as scanned, and the grid, the
		/// counter and both approval checks all read it.
		/// </summary>
		private List<clsGirisModal> liste;
		/// <summary>
		/// The header row read by index: 0 is passed as the header ID, 4 as a date, 6 as the
		/// warehouse ID, and 2 and 3 are only shown on screen.
		/// </summary>
		private DataRow kayitBaslik;
		/// <summary>
		/// Rebuilt by VeriGetir on every refresh from the unconfirmed lines, so it never holds
		/// confirmed ones.
		/// </summary>
		private DataTable kayitSatirlar;
		private IContainer components = null;

		public frmTransferKabul() {
			InitializeComponent();
			BarkodReferanslari();
		}

		/// <summary>
		/// On a test device the scanner is never opened and bcr stays null; BarkodKapatici makes
		/// the same check, so closing does not touch the null reader.
		/// </summary>
		private void BarkodReferanslari() {
			if (clsTools.TestCihazi)
				return; // TestCihazi kontrolü
			clsIntermec.Instance.barkodAyarlayici(out bcr);
			bcr.BarcodeRead += bcr_BarcodeRead;
		}
		/// <summary>
		/// Scanner data can end in a carriage return, so "LOT123\r" becomes "LOT123" before it is
		/// matched against LOTNO.
		/// </summary>
		private void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre) {
			string barkod = bre.strDataBuffer.Replace('\r', ' ').Trim();
			Onayla(barkod);
		}
		private void BarkodKapatici() {
			if (clsTools.TestCihazi)
				return; // TestCihazi kontrolü
			bcr.BarcodeRead -= bcr_BarcodeRead;
			clsIntermec.Instance.barkodKapatici(bcr);
		}
		/// <summary>
		/// Shows the total line count and then the remaining count, so 10 lines with 7 scanned
		/// display "10 / 3".
		/// </summary>
		private void AdetKontrol() {
			lblAdetKontrol.Text = string.Format("{0} / {1}", liste.Count, liste.Count(x => x.Onay == false));
		}
		/// <summary>
		/// A known lot only sets Onay on the first line with that LOTNO, then refreshes. An unknown
		/// lot needs a Yes answer. It is then looked up in the header's warehouse, and the code
		/// inserts the line, its lot record and, where the warehouse tracks addresses, outgoing
		/// address rows before adding the line to liste.
		/// </summary>
		private void Onayla(string barkod) {
			if (liste.Count(x => x.LOTNO == barkod) == 0) {
				if (new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari_YES_NO, "Okutulan lot sevkiyatta bulunmamaktadır.\nSevkiyat listesine eklemek ister misiniz?").ShowDialog() != DialogResult.Yes)
					return;

				// veri ekleme yapılacak
				var baslikID = _kayitBaslik[0]._ToIntegerR();
				// The header date is used both as the delivery date and as the reservation date of
				// the new line, each trimmed to the date only.
				var teslimTarihi = _kayitBaslik[4]._ToDateTimeR();
				var anaAmbarID = _kayitBaslik[6]._ToIntegerR();
				// A UrunID of 0 is how the lookup reports that the lot was not found in the
				// sending warehouse, and nothing is written in that case.
				var sevkiyatLoti = clsAmbarTransferCikis.Instance.LotBilgisiGetir(barkod, anaAmbarID);
				if (sevkiyatLoti.UrunID == 0) {
					new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, string.Format("Okutulan lot ({0}) çıkış deposu sisteminde bulunmamaktadır.", barkod)).ShowDialog();
					return;
				}

				// SATIR_NO and the lot record's ACIKLAMA both use liste.Count + 1, so a transfer
				// with 4 lines gets a new line numbered 5; TURU is fixed to 51 in the SQL.
				List<KomutArgumanlari_> arguman = new List<KomutArgumanlari_>();
				arguman.Add(new KomutArgumanlari_() { Parametre = baslikID, ParametreAdi = "@BASLIK_ID" });
				arguman.Add(new KomutArgumanlari_() { Parametre = sevkiyatLoti.UrunID, ParametreAdi = "@ITEM_ID" });
				arguman.Add(new KomutArgumanlari_() { Parametre = sevkiyatLoti.AnaBirimID, ParametreAdi = "@BIRIM_ID" });
				arguman.Add(new KomutArgumanlari_() { Parametre = sevkiyatLoti.Miktar, ParametreAdi = "@MIKTAR" });
				arguman.Add(new KomutArgumanlari_() { Parametre = teslimTarihi._ToDateTimeOnly(), ParametreAdi = "@TESLIM_TARIHI" });
				arguman.Add(new KomutArgumanlari_() { Parametre = anaAmbarID, ParametreAdi = "@AMBAR_ID" });
				arguman.Add(new KomutArgumanlari_() { Parametre = true, ParametreAdi = "@SERI_LOT" });
				arguman.Add(new KomutArgumanlari_() { Parametre = (liste.Count + 1), ParametreAdi = "@SATIR_NO" });
				arguman.Add(new KomutArgumanlari_() { Parametre = teslimTarihi._ToDateTimeOnly(), ParametreAdi = "@REZERV_TARIHI" });
				arguman.Add(new KomutArgumanlari_() { Parametre = 1, ParametreAdi = "@CARPAN1" });
				arguman.Add(new KomutArgumanlari_() { Parametre = 1, ParametreAdi = "@CARPAN2" });
				arguman.Add(new KomutArgumanlari_() { Parametre = sevkiyatLoti.RowID, ParametreAdi = "@SAP_RowID" });
				arguman.Add(new KomutArgumanlari_() { Parametre = sevkiyatLoti.DocumentNo, ParametreAdi = "@SAP_DocumentNo" });
				arguman.Add(new KomutArgumanlari_() { Parametre = sevkiyatLoti.RowID, ParametreAdi = "@SAP_FicheNoItem" });
				arguman.Add(new KomutArgumanlari_() { Parametre = Guid.NewGuid().ToString(), ParametreAdi = "@GUI_ID" });
				// The insert ends with SELECT SCOPE_IDENTITY(), so the returned value is the new
				// line's ID; a value of 0 or less is treated as failure and the message comes from
				// MyConnect's _hata.
				int eklenenSatir = MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_FSATIR " +
					"(BASLIK_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, REZERV_TARIHI, CARPAN1, CARPAN2, GUI_ID, SATIR_TIP, SAP_RowID, SAP_DocumentNo, SAP_FicheNoItem) " +
					"VALUES (@BASLIK_ID, 51, @ITEM_ID, @BIRIM_ID, @MIKTAR, 0, 0, 0, 0, 0, 0, 0, '', @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @REZERV_TARIHI, @CARPAN1, @CARPAN2, @GUI_ID, 0, @SAP_RowID, @SAP_DocumentNo, @SAP_FicheNoItem); " +
					"SELECT SCOPE_IDENTITY()", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text, 60, arguman.ToArray());

				// The new line ID is the key for the lot record (SATIR_ID) and for the address
				// rows (FSATIR_ID), so those inserts only run after it exists.
				if (eklenenSatir > 0) {
					// lot bilgisi kaydı yaptık
					int sonuc = MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_SERILOT " +
					"(TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA,  AMBAR_ID, FIS_KILIT, G_C) " +
					"VALUES (51, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, @AMBAR_ID, 0, 1); SELECT SCOPE_IDENTITY()", clsTools.User.firmaBilgileri.FirmaKodu),
					System.Data.CommandType.Text, 60,
					new KomutArgumanlari_() { Parametre = eklenenSatir, ParametreAdi = "@SATIR_ID" },
					new KomutArgumanlari_() { Parametre = liste.Count + 1, ParametreAdi = "@ACIKLAMA" },
					new KomutArgumanlari_() { Parametre = sevkiyatLoti.UrunID, ParametreAdi = "@ITEM_ID" },
					new KomutArgumanlari_() { Parametre = sevkiyatLoti.AnaBirimID, ParametreAdi = "@BIRIM_ID" },
					new KomutArgumanlari_() { Parametre = sevkiyatLoti.Miktar, ParametreAdi = "@MIKTAR" },
					new KomutArgumanlari_() { Parametre = sevkiyatLoti.LotNo, ParametreAdi = "@LOT_NO" },
					new KomutArgumanlari_() { Parametre = anaAmbarID, ParametreAdi = "@AMBAR_ID" });

					// If the lot record was not created, the line inserted just before is deleted
					// by its ID. This keeps the transfer from holding a line without a lot.
					if (sonuc == 0) {
						var hata = MyConnect.Instance._hata;
						new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, string.Format("Lot kayıt hatası: " + hata.Message)).ShowDialog();
						// kayıt silindi
						MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_FSATIR WHERE ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, eklenenSatir));
						return;
					}

					// depoda adresleme var mı
					if (MyConnect.Instance.ExecuteScalar(clsTools.YouConnect, "SELECT ADRESLEMELI_TAKIP FROM LANRERO_AMBARLAR WHERE ID = " + anaAmbarID)._ToBooleanR()) {
						// adres kayıtları yapıldı
						foreach (DataRow dr in MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT ADRESID, AD.KODU, AD.AÇIKLAMASI, " +
							"SUM(CASE G_C WHEN 0 THEN FB.MIKTAR*(CARPAN_2/CARPAN_1) ELSE FB.MIKTAR*(CARPAN_2/CARPAN_1) * -1 END) FROM LANRERO_{0}_ADRES_SATIRLARI AS FB with(nolock)  " +
							"LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB with(nolock) ON FB.BIRIM_ID = MB.ID " +
							"LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FSS1 with(nolock) ON FB.FSATIR_ID=FSS1.ID " +
							"LEFT OUTER JOIN ADRESLER AS AD ON AD.BOLUM_ID = ADRESID " +
							"WHERE FB.AMBAR_ID = {1} AND FB.ITEM_ID = {2} AND FB.DURUM = 0 AND FB.LOT_NO = @LOT_NO " +
							"GROUP BY ADRESID, AD.KODU, AD.AÇIKLAMASI HAVING SUM(CASE G_C WHEN 0 THEN FB.MIKTAR*(CARPAN_2/CARPAN_1) ELSE FB.MIKTAR*(CARPAN_2/CARPAN_1) * -1 END)> 0",
							clsTools.User.firmaBilgileri.FirmaKodu, anaAmbarID, sevkiyatLoti.UrunID), System.Data.CommandType.Text,
							new KomutArgumanlari_() { Parametre = sevkiyatLoti.LotNo, ParametreAdi = "@LOT_NO" }).Rows) {

							// One outgoing address row (G_C = 1, TIP = 51) is written per address
							// whose signed balance for this lot is above zero, each for that
							// address's balance with multipliers 1 and 1.
							MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("insert into LANRERO_{0}_ADRES_SATIRLARI" +
							"(ADRESID, KISA_ACIKLAMA , UZUN_ACIKLAMA, MIKTAR, ITEM_ID, BIRIM_ID, AMBAR_ID, G_C, TIP, CARPAN_1, CARPAN_2, PERSONEL, TARIH, FSATIR_ID, SIPARIS_SID, LOT_ID, LOT_NO,TALEP_ID,SAYIM_ID) " +
							"VALUES (@ADRESID, @KISA_ACIKLAMA, @UZUN_ACIKLAMA, @MIKTAR, @ITEM_ID, @BIRIM_ID, @AMBAR_ID, 1, 51, @CARPAN_1, @CARPAN_2, NULL, GETDATE(), @FSATIR_ID, 0, @LOT_ID, @LOT_NO, 0, 0)", clsTools.User.firmaBilgileri.FirmaKodu),
							System.Data.CommandType.Text, 60,
							new KomutArgumanlari_() { Parametre = dr[0]._ToIntegerR(), ParametreAdi = "@ADRESID" },
							new KomutArgumanlari_() { Parametre = dr[1]._ToString(), ParametreAdi = "@KISA_ACIKLAMA" },
							new KomutArgumanlari_() { Parametre = dr[2]._ToString(), ParametreAdi = "@UZUN_ACIKLAMA" },
							new KomutArgumanlari_() { Parametre = dr[3]._ToDecimalR(), ParametreAdi = "@MIKTAR" },
							new KomutArgumanlari_() { Parametre = sevkiyatLoti.UrunID, ParametreAdi = "@ITEM_ID" },
							new KomutArgumanlari_() { Parametre = anaAmbarID, ParametreAdi = "@AMBAR_ID" },
							new KomutArgumanlari_() { Parametre = sevkiyatLoti.AnaBirimID, ParametreAdi = "@BIRIM_ID" },
							new KomutArgumanlari_() { Parametre = 1, ParametreAdi = "@CARPAN_1" },
							new KomutArgumanlari_() { Parametre = 1, ParametreAdi = "@CARPAN_2" },
							new KomutArgumanlari_() { Parametre = eklenenSatir, ParametreAdi = "@FSATIR_ID" },
							new KomutArgumanlari_() { Parametre = sonuc, ParametreAdi = "@LOT_ID" },
							new KomutArgumanlari_() { Parametre = sevkiyatLoti.LotNo, ParametreAdi = "@LOT_NO" });
						}
					}

					// sevkiyat listesine eklendi
					liste.Add(clsAmbarTransferGiris.Instance.GelenTransferSatiri(eklenenSatir));

					// ok attırıldı
					foreach (var item in liste.Where(x => x.SatirID == eklenenSatir).ToList())
						item.Onay = true;

					// bilgilendirme...
					new frmMessagaBox(frmMessagaBox.gelisTipi.Bilgilendirme, string.Format("Okutulan lot ({0}) çıkış deposu sisteminden çıkarılıp transfer kabulü onaylanmıştır.", barkod)).ShowDialog();

					// Refreshing here can trigger the final approval prompt when this added line
					// was the last unconfirmed one.
					VeriGetir();
				} else {
					// The line insert failed, so nothing else was written and the list is left
					// unchanged.
					var hata = MyConnect.Instance._hata;
					new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, string.Format("Satır kayıt hatası: " + hata.Message)).ShowDialog();
				}
			} else {
				// sevkiyat listesinde vardır
				liste.First(x => x.LOTNO == barkod).Onay = true;
				// okutuldu ibaresi yansıtıldı
				VeriGetir();
			}
		}

		/// <summary>
		/// Must be set before the form loads, because Load and Onayla index into this row without
		/// checking it.
		/// </summary>
		public DataRow _kayitBaslik {
			get { return this.kayitBaslik; }
			set { this.kayitBaslik = value; }
		}

		/// <summary>
		/// Written by VeriGetir and read back for the grid's table name; a caller's value is
		/// replaced on the first refresh.
		/// </summary>
		public DataTable _kayitSatirlar {
			get { return this.kayitSatirlar; }
			set { this.kayitSatirlar = value; }
		}

		private void frmTransferKabul_Load(object sender, EventArgs e) {
			// Fills the three {0}/{1}/{2} slots of lblBilgi in the order of label1's captions,
			// with the date formatted as dd/MM/yyyy; the format text is consumed, so this works
			// only once per form.
			lblBilgi.Text = string.Format(lblBilgi.Text, _kayitBaslik[2]._ToString(), _kayitBaslik[4]._ToDateTimeR().ToString("dd/MM/yyyy"), _kayitBaslik[3]._ToString());
			liste = clsAmbarTransferGiris.Instance.GelenTransferSatirlari(_kayitBaslik[0]._ToIntegerR());
			// veriler getirildi
			VeriGetir();
		}
		/// <summary>
		/// The DataSource is set and the old styles cleared before the completion check. If every
		/// line is confirmed the method returns early, and the grid is left without a table style.
		/// </summary>
		private void VeriGetir() {
			_kayitSatirlar = clsTools.ToDataTable(liste.Where(x => x.Onay == false).ToList());
			dataGrid1.DataSource = _kayitSatirlar;
			// ilk önce belirlenir style
			dataGrid1.TableStyles.Clear();
			AdetKontrol();
			// tüm liste okutuldu ise
			if (liste.Count(x => x.Onay == false) == 0) {
				// kaydet tuşuna basılarak onaylama ekranı çağrılıyorki
				// mesaj ve kaydettir bu işlem...
				mnKaydet_Click(null, null);
				// mnKaydet_Click is called with null arguments; if the user answers No, the form
				// stays open showing an empty grid.
				return;
			}
			// The DataGrid applies a style only when MappingName equals the bound table's name, so
			// it is taken from the freshly built table.
			DataGridTableStyle tabloStili = new DataGridTableStyle();
			tabloStili.MappingName = _kayitSatirlar.TableName;
			// Captions are assigned by column position, so the first seven columns of the
			// generated table must keep this order. Later columns, including the one read as the
			// row ID when deleting, get width -1.
			int sayac = 0;
			foreach (DataColumn item in _kayitSatirlar.Columns) {
				DataGridTextBoxColumn kolonStili = new DataGridTextBoxColumn();
				if (sayac == 0) {
					kolonStili.HeaderText = "KODU"; kolonStili.Width = 80;
				} else if (sayac == 1) {
					kolonStili.HeaderText = "AÇIKLAMASI"; kolonStili.Width = 100;
				} else if (sayac == 2) {
					kolonStili.HeaderText = "LOT NO"; kolonStili.Width = 100;
				} else if (sayac == 3) {
					kolonStili.HeaderText = "MİKTAR"; kolonStili.Width = 60;
				} else if (sayac == 4) {
					kolonStili.HeaderText = "BİRİM"; kolonStili.Width = 60;
				} else if (sayac == 5) {
					kolonStili.HeaderText = "SİPARİŞ NO"; kolonStili.Width = 100;
				} else if (sayac == 6) {
					kolonStili.HeaderText = "KALEM NO"; kolonStili.Width = 60;
				} else
					kolonStili.Width = -1;
				kolonStili.MappingName = item.ColumnName;

				tabloStili.GridColumnStyles.Add(kolonStili);
				sayac++;
			}
			dataGrid1.TableStyles.Add(tabloStili);
		}

		/// <summary>
		/// Also reached from VeriGetir once nothing is left to scan, so the unconfirmed check runs
		/// in both cases.
		/// </summary>
		private void mnKaydet_Click(object sender, EventArgs e) {
			// hepsinin okutulduğundan emin olmak lazım
			if (liste.Count(x => x.Onay == false) > 0) {
				new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Ekrandaki lotlar okutulmamıştır.\nKontrol ediniz.").ShowDialog();
				return;
			}
			if (new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, "Gelen transfer onaylanıp stoğa atılacaktır.\nOnaylıyor musunuz?").ShowDialog() == DialogResult.Yes) {
				// kayıt edildi
				clsAmbarTransferGiris.Instance.TransferOnay(_kayitBaslik[0]._ToIntegerR());
				new frmMessagaBox(frmMessagaBox.gelisTipi.Bilgilendirme, "TRANSFER KAYDINIZ SAĞLANMIŞTIR.").ShowDialog();
				Close();
			}
		}
		private void mnKapat_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Typed lot numbers go to Onayla as entered, without the carriage-return stripping and
		/// trimming applied to scanner input.
		/// </summary>
		private void btnAra_Click(object sender, EventArgs e) {
			Onayla(txtLotNo.Text);
			// tabi tüm istenen miktar kadar okutuldu ise VeriGetir'e gelip mesaj ver...

			txtLotNo.Text = string.Empty;
		}

		/// <summary>
		/// Does nothing once all lines are confirmed. Otherwise it asks twice, then takes the row
		/// ID from grid column 8 of the selected row and removes the matching line.
		/// </summary>
		private void lblSecilenSatirGelmemistir_Click(object sender, EventArgs e) {
			if (liste.Count(x => x.Onay == false) > 0) {
				if (new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari_YES_NO, "Seçilen satırdaki ürün gelmemiştir.\nOnaylıyor musunuz?").ShowDialog() == DialogResult.Yes) {
					// evet silsin
					if (new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari_YES_NO, "Seçilen satırdaki ürün geliş listesinden silinecektir.\nOnaylıyor musunuz?").ShowDialog() == DialogResult.Yes) {
						// silme işlemi yapılacak
						var satirID = clsTools.Veri_Getir_Int(dataGrid1, 8);
						// The loop breaks right after Remove, so the list enumerator never moves
						// on after the list has changed.
						foreach (var item in liste) {
							if (item.SatirID == satirID) {
								liste.Remove(item);
								// kayıt silme işlemi yapılacak...
								CikisKayitlariniSil(item);
								break;
							}
						}
						// veriler tekrar getiriliyor
						VeriGetir();
					}
				}
			}
		}

		/// <summary>
		/// Deletes the address rows and lot rows before the line they point to through FSATIR_ID
		/// and SATIR_ID, leaving no child rows behind.
		/// </summary>
		private void CikisKayitlariniSil(clsGirisModal item) {
			// adres satırlar silinir
			MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_ADRES_SATIRLARI WHERE FSATIR_ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, item.SatirID));
			// lot satırları silinir
			MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_SERILOT WHERE SATIR_ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, item.SatirID));
			// fsatır silinir
			MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_FSATIR WHERE ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, item.SatirID));
		}

		/// <summary>
		/// Releases the scanner handler and reader when the form closes, so a later screen can open
		/// the scanner again.
		/// </summary>
		private void frmTransferKabul_Closing(object sender, CancelEventArgs e) {
			BarkodKapatici();
		}

		#region Dispose Fonksiyonu

		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the base form release
		/// its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Forms Tasarımcısı tarafından oluşturulan kod

		/// <summary>
		/// Tasarımcı desteği için gerekli metot - bu metodun
		/// içeriğini kod düzenleyici ile değiştirmeyin.
		/// </summary>
		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnKaydet = new System.Windows.Forms.MenuItem();
			this.mnKapat = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblBilgi = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.label2 = new System.Windows.Forms.Label();
			this.btnAra = new System.Windows.Forms.Button();
			this.txtLotNo = new System.Windows.Forms.TextBox();
			this.lblSecilenSatirGelmemistir = new System.Windows.Forms.LinkLabel();
			this.lblAdetKontrol = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnKaydet);
			this.mainMenu1.MenuItems.Add(this.mnKapat);
			// 
			// mnKaydet
			// 
			this.mnKaydet.Text = "ONAYLA";
			this.mnKaydet.Click += new System.EventHandler(this.mnKaydet_Click);
			// 
			// mnKapat
			// 
			this.mnKapat.Text = "KAPAT";
			this.mnKapat.Click += new System.EventHandler(this.mnKapat_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblBilgi);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 52);
			// 
			// lblBilgi
			// 
			this.lblBilgi.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblBilgi.Location = new System.Drawing.Point(83, 3);
			this.lblBilgi.Name = "lblBilgi";
			this.lblBilgi.Size = new System.Drawing.Size(564, 46);
			this.lblBilgi.Text = ": {0}\r\n: {1}\r\n: {2}";
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 46);
			this.label1.Text = "Gönd. Depo\r\nGönd. Tarihi\r\nGönd. Per.";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
			this.dataGrid1.Location = new System.Drawing.Point(0, 75);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(240, 149);
			this.dataGrid1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(0, 254);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 14);
			this.label2.Text = "LOT BARKODUNU OKUTUNUZ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnAra
			// 
			this.btnAra.Location = new System.Drawing.Point(164, 230);
			this.btnAra.Name = "btnAra";
			this.btnAra.Size = new System.Drawing.Size(72, 21);
			this.btnAra.TabIndex = 30;
			this.btnAra.Text = "ARA";
			this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
			// 
			// txtLotNo
			// 
			this.txtLotNo.Location = new System.Drawing.Point(3, 230);
			this.txtLotNo.Name = "txtLotNo";
			this.txtLotNo.Size = new System.Drawing.Size(194, 21);
			this.txtLotNo.TabIndex = 29;
			// 
			// lblSecilenSatirGelmemistir
			// 
			this.lblSecilenSatirGelmemistir.Location = new System.Drawing.Point(3, 55);
			this.lblSecilenSatirGelmemistir.Name = "lblSecilenSatirGelmemistir";
			this.lblSecilenSatirGelmemistir.Size = new System.Drawing.Size(233, 17);
			this.lblSecilenSatirGelmemistir.TabIndex = 33;
			this.lblSecilenSatirGelmemistir.Text = "SEÇİLEN SATIR GELMEMİŞTİR";
			this.lblSecilenSatirGelmemistir.Click += new System.EventHandler(this.lblSecilenSatirGelmemistir_Click);
			// 
			// lblAdetKontrol
			// 
			this.lblAdetKontrol.Location = new System.Drawing.Point(174, 55);
			this.lblAdetKontrol.Name = "lblAdetKontrol";
			this.lblAdetKontrol.Size = new System.Drawing.Size(62, 17);
			this.lblAdetKontrol.Text = "100 / 100";
			this.lblAdetKontrol.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// frmTransferKabul
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.lblAdetKontrol);
			this.Controls.Add(this.lblSecilenSatirGelmemistir);
			this.Controls.Add(this.btnAra);
			this.Controls.Add(this.txtLotNo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "frmTransferKabul";
			this.Text = "TRANSFER KABUL";
			this.Load += new System.EventHandler(this.frmTransferKabul_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmTransferKabul_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
