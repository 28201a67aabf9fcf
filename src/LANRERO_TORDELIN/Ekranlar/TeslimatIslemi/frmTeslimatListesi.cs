/*
 * Shows the delivery records from clsTeslimatIslemleri.Instance.TeslimatBilgisi() in a grid and
 * lets the user open one for processing. Form load and the refresh button both go through
 * VeriGetir. VeriGetir converts the list to a DataTable and passes it to EkranTasarimi, which
 * binds and restyles the grid. The BAŞLA menu item reads values back from the grid by column
 * index, so those indexes must stay in step with the column order of that DataTable. The list is
 * reloaded after either outcome.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model;
using LANRERO_TORDELIN.OrtakClasslar;

namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi
{
    public partial class frmTeslimatListesi : Form
    {
        public frmTeslimatListesi()
        {
            InitializeComponent();
        }

        private void frmTeslimatListesi_Load(object sender, EventArgs e)
        {
            VeriGetir();
        }

        private void btnYenile_Click(object sender, EventArgs e)
        {
           VeriGetir();
        }
         
        private void VeriGetir()
        {
            EkranTasarimi(clsTools.ToDataTable(clsTeslimatIslemleri.Instance.TeslimatBilgisi()));
        }

        private void EkranTasarimi(DataTable _dt)
        {
            this.dataGrid1.DataSource = _dt;
            
            // Old styles are cleared before a fresh one is added, so each refresh leaves exactly
            // one style for the table.
            this.dataGrid1.TableStyles.Clear();
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // A DataGrid applies a table style only when its MappingName equals the name of the
            // bound table.
            tableStyle.MappingName = _dt.TableName;
            int i = 0;
            foreach (DataColumn column in _dt.Columns)
            {
                DataGridTextBoxColumn textColumn = new DataGridTextBoxColumn();
                // Columns are styled by position: index 2, 3 and 4 get a header and a fixed width,
                // and index 3 also gets a date format. Every other column gets width -1.
                if (i == 2) { textColumn.Width = 80; textColumn.HeaderText = "TESLİMAT NO"; }
                else if (i == 3) { textColumn.Width = 70; textColumn.HeaderText = "TARİH"; textColumn.Format = "dd/MM/yyy"; }
                else if (i == 4) { textColumn.HeaderText = "CARİ"; textColumn.Width = 140; }
                else textColumn.Width = -1;
                textColumn.MappingName = column.ColumnName;
                tableStyle.GridColumnStyles.Add(textColumn);
                i++;
            }
            this.dataGrid1.TableStyles.Add(tableStyle);

        }

        private void mnTeslimataBasla_Click(object sender, EventArgs e)
        {
            // A column-0 value of 0 or less does nothing: no check, no dialog and no reload.
            if (clsTools.Veri_Getir_Int(dataGrid1, 0) > 0)
            {
                    // The else below pairs with this inner if. When TeslimatKontrol returns false,
                    // a warning box is shown instead of the processing form.
                    if (clsTeslimatIslemleri.Instance.TeslimatKontrol(clsTools.Veri_Getir_Int(dataGrid1, 0)))
                        using (var frm = new frmTeslimatIslemleri(new clsTeslimatB()
                        {
                            ID = clsTools.Veri_Getir_Int(dataGrid1, 0),
                            CariID = clsTools.Veri_Getir_Int(dataGrid1, 1),
                            TeslimatNo = clsTools.Veri_Getir_String(dataGrid1, 2),
                            Tarih = clsTools.Veri_Getir_DateTime(dataGrid1, 3),
                            CariKodu = clsTools.Veri_Getir_String(dataGrid1, 4),
                            Cari = clsTools.Veri_Getir_String(dataGrid1, 5),
                            TekrarYukle = clsTools.Veri_Getir_Int(dataGrid1, 6)
                        })) frm.ShowDialog();
                  else
                        using (var frm = new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Bu teslimat yüklenmiştir.\nEkran yenileniyor.")) frm.ShowDialog();

                    // Runs after the modal form or the warning closes, so the list shows any
                    // change made meanwhile.
                    VeriGetir();

            }
        }

        private void mnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
