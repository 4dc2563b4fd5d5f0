/*
 * Adds two settable string auto-properties to Ders; both start as null.
 */
namespace DALNEVO
{
    public partial class Ders
    {
        public string Ad { get; set; }
        public string Sinif { get; set; }
    }
}
