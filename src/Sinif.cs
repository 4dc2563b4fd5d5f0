/*
 * Each call builds a new list of twelve grades in order from 1 to 12, each tagged with its school
 * type as plain text rather than as a reference.
 */
using System.Collections.Generic;

namespace DALNEVO
{
    public class Sinif
    {
        public string Ad { get; set; } // Örn: 1. Sınıf
        /// <summary>
        /// Must equal an Okul.Ad value exactly, e.g. "Ortaokul" for grades 5 to 8; nothing enforces
        /// the link, so renaming a school in one list leaves its grades unmatched.
        /// </summary>
        public string Okul { get; set; } // Hangi okula bağlı

        public static List<Sinif> GetSiniflar()
        {
            return new List<Sinif>()
            {
                new Sinif { Ad = "1. Sınıf", Okul = "İlkokul" },
                new Sinif { Ad = "2. Sınıf", Okul = "İlkokul" },
                new Sinif { Ad = "3. Sınıf", Okul = "İlkokul" },
                new Sinif { Ad = "4. Sınıf", Okul = "İlkokul" },
                new Sinif { Ad = "5. Sınıf", Okul = "Ortaokul" },
                new Sinif { Ad = "6. Sınıf", Okul = "Ortaokul" },
                new Sinif { Ad = "7. Sınıf", Okul = "Ortaokul" },
                new Sinif { Ad = "8. Sınıf", Okul = "Ortaokul" },
                new Sinif { Ad = "9. Sınıf", Okul = "Anadolu Lisesi" },
                new Sinif { Ad = "10. Sınıf", Okul = "Anadolu Lisesi" },
                new Sinif { Ad = "11. Sınıf", Okul = "Anadolu Lisesi" },
                new Sinif { Ad = "12. Sınıf", Okul = "Anadolu Lisesi" }
            };
        }
    }
}
