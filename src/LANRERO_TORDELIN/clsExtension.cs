using System;

namespace LANRERO_TORDELIN
{
    /// <summary>
    /// Conversions of values read from the database or a grid. A value that cannot be converted
    /// gives the type's empty value: "", 0, false or DateTime.MinValue.
    /// </summary>
    public static class clsExtension
    {
        static T Cevir<T>(object deger, Func<object, T> cevirici, T bos)
        {
            try { return cevirici(deger); }
            catch { return bos; }
        }

        public static string _ToString(this object deger)
        {
            return deger == null || deger == DBNull.Value ? string.Empty : deger.ToString();
        }
        public static int _ToIntegerR(this object deger) { return Cevir(deger, Convert.ToInt32, 0); }
        public static double _ToDoubleR(this object deger) { return Cevir(deger, Convert.ToDouble, 0); }
        public static decimal _ToDecimalR(this object deger) { return Cevir(deger, Convert.ToDecimal, 0); }
        public static DateTime _ToDateTimeR(this object deger) { return Cevir(deger, Convert.ToDateTime, DateTime.MinValue); }
        public static bool _ToBooleanR(this object deger) { return Cevir(deger, Convert.ToBoolean, false); }
        public static DateTime _ToDateTimeOnly(this object deger) { return deger._ToDateTimeR().Date; }
    }
}
