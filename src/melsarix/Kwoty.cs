/*
 * Groups five decimal amounts into one value type; the constructor only copies each argument into
 * its field and checks nothing.
 */
namespace lanneNia.melsarix
{
    public struct Kwoty
    {
        public decimal Cena;
        public decimal Ilosc;
        public decimal Netto;
        public decimal Vat;
        public decimal Brutto;
        public Kwoty(decimal cena, decimal ilosc, decimal netto, decimal vat, decimal brutto)
        {
            Ilosc = ilosc;
            Cena = cena;
            Netto = netto;
            Vat = vat;
            Brutto = brutto;
        }
    }
}
