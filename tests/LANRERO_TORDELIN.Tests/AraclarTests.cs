/*
 * Tests helper methods of clsTools and conversion extensions. Times and dates are packed into
 * integers, the current week is bounded, lists become DataTables and the selected grid row is
 * read. Conversions that fail give empty defaults instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    public class AraclarTests
    {
        /// <summary>
        /// The nullable Miktar and the string Ad let the tests show how null values come out.
        /// </summary>
        class Satir
        {
            public int ID { get; set; }
            public decimal? Miktar { get; set; }
            public string Ad { get; set; }
            public DateTime Tarih { get; set; }
        }

        [Fact]
        public void SaatSayiyaVeGeriCevrilir()
        {
            // The packing puts hours, minutes and seconds in separate bytes. 10·16777216 +
            // 30·65536 + 15·256 = 167772160 + 1966080 + 3840 = 169742080.
            Assert.Equal(169742080, clsTools.SaatiSayiya(10, 30, 15));
            Assert.Equal("10:30:15", clsTools.SayiyiSaate(169742080));
            Assert.Equal("00:00:00", clsTools.SayiyiSaate(0));
            Assert.Equal("23:59:59", clsTools.SayiyiSaate(clsTools.SaatiSayiya(23, 59, 59)));
        }

        [Fact]
        public void TarihSayisiSiralamayiKorur()
        {
            // The year is multiplied by 65536 and the month by 256 before the day is added: 773 =
            // 3·256 + 5. Because the year has the highest weight, a later date always gives a
            // larger number.
            Assert.Equal(2024 * 65536 + 773, clsTools.TarihiSayiya(new DateTime(2024, 3, 5)));
            Assert.True(clsTools.TarihiSayiya(new DateTime(2024, 1, 1)) > clsTools.TarihiSayiya(new DateTime(2023, 12, 31)));
        }

        [Fact]
        public void HaftaPazartesidenPazaraKadardir()
        {
            // Depends on today's date. The week starts Monday at midnight, and LastWeekDay is
            // exactly six days later, also at midnight.
            DateTime ilk = clsTools.FirstWeekDay, son = clsTools.LastWeekDay;
            Assert.Equal(DayOfWeek.Monday, ilk.DayOfWeek);
            Assert.Equal(TimeSpan.Zero, ilk.TimeOfDay);
            Assert.Equal(ilk.AddDays(6), son);
            Assert.InRange(DateTime.Today, ilk, son);
        }

        [Fact]
        public void ListeTabloyaCevrilir()
        {
            // Columns follow property declaration order. Decimal? becomes a decimal column and
            // nulls become DBNull, while an empty list gives a table with no rows.
            DataTable dt = new List<Satir> { new Satir { ID = 1, Miktar = 2.5m, Ad = "A" }, new Satir { ID = 2 } }.ToDataTable();
            Assert.Equal(new[] { "ID", "Miktar", "Ad", "Tarih" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName, dt.Columns[2].ColumnName, dt.Columns[3].ColumnName });
            Assert.Equal(typeof(decimal), dt.Columns["Miktar"].DataType);
            Assert.Equal(2.5m, dt.Rows[0]["Miktar"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["Miktar"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["Ad"]);
            Assert.Equal(0, new List<Satir>().ToDataTable().Rows.Count);
        }

        [Fact]
        public void IzgaradanSeciliSatirOkunur()
        {
            using (Form form = new Form())
            {
                DataGrid grid = new DataGrid();
                form.Controls.Add(grid);
                // With no data source, every read gives its empty default and GridKontrol is
                // false.
                Assert.Equal(0, grid.Veri_Getir_Int(0));
                Assert.Equal(string.Empty, grid.Veri_Getir_String(0));
                Assert.Equal(DateTime.MinValue, clsTools.Veri_Getir_DateTime(grid, 0));
                Assert.False(clsTools.GridKontrol(grid));

                grid.DataSource = new List<Satir>
                {
                    new Satir { ID = 7, Miktar = 1.5m, Ad = "BİR", Tarih = new DateTime(2024, 3, 5) },
                    new Satir { ID = 8, Ad = "İKİ" }
                }.ToDataTable();
                form.Show();
                Assert.True(clsTools.GridKontrol(grid));
                Assert.Equal(7, grid.Veri_Getir_Int(0));
                grid.CurrentCell = new DataGridCell(1, 0);
                Assert.Equal(8, grid.Veri_Getir_Int(0));
                Assert.Equal("İKİ", grid.Veri_Getir_String(2));
                // Row 1 has a null Miktar, which reads as 0. The three-argument Veri_Getir_Int
                // still gives 7, the first row's ID, while row 1 is current.
                Assert.Equal(0, clsTools.Veri_Getir_Double(grid, 1));
                Assert.Equal(7, clsTools.Veri_Getir_Int(grid, 0, 0));
                grid.CurrentCell = new DataGridCell(0, 0);
                Assert.Equal(1.5, clsTools.Veri_Getir_Double(grid, 1));
                Assert.Equal(new DateTime(2024, 3, 5), clsTools.Veri_Getir_DateTime(grid, 3));
            }
        }

        [Fact]
        public void CevrilemeyenDegerBosDegerVerir()
        {
            // Null and DBNull give the same defaults. Unparseable text also falls back, 5.0000m
            // converts to 5 and _ToDateTimeOnly drops the time of day.
            foreach (object bos in new object[] { null, DBNull.Value })
            {
                Assert.Equal(string.Empty, bos._ToString());
                Assert.Equal(0, bos._ToIntegerR());
                Assert.Equal(0d, bos._ToDoubleR());
                Assert.Equal(0m, bos._ToDecimalR());
                Assert.Equal(DateTime.MinValue, bos._ToDateTimeR());
                Assert.False(bos._ToBooleanR());
            }
            Assert.Equal(0, "abc"._ToIntegerR());
            Assert.Equal(0m, "abc"._ToDecimalR());
            Assert.Equal(DateTime.MinValue, "abc"._ToDateTimeR());
            Assert.False("abc"._ToBooleanR());
            Assert.Equal(42, "42"._ToIntegerR());
            Assert.Equal(5, 5.0000m._ToIntegerR());
            Assert.Equal(12.5m, 12.5._ToDecimalR());
            Assert.True(true._ToBooleanR());
            Assert.Equal(new DateTime(2024, 3, 5), new DateTime(2024, 3, 5, 17, 45, 0)._ToDateTimeOnly());
        }
    }
}
