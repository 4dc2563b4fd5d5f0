/*
 * Supplies the fixed school types, building new objects on each call; their Ad values are the
 * strings the grade list uses in its Okul field.
 */
using System.Collections.Generic;

namespace DALNEVO
{
    // İlkokul, Ortaokul, Anadolu vb. seçimi için
    public class Okul
    {
        public string Ad { get; set; }

        public static List<Okul> GetOkullar()
        {
            return new List<Okul>()
            {
                new Okul { Ad = "İlkokul" },
                new Okul { Ad = "Ortaokul" },
                new Okul { Ad = "Anadolu Lisesi" }
            };
        }
    }
}
