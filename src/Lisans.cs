/*
 * Checks a license key against a remote HTTP service and reports usage for that key, tying each
 * request to an identifier built from this machine's hardware. The constructor builds that
 * identifier once through WMI queries and keeps it, so both requests send the same value for the
 * life of the object. ValidateLicenseOnline posts to the check endpoint and turns the JSON reply
 * into a tuple of validity, used count, limit and message. DecreaseUsage posts to the decrease
 * endpoint and returns only the server's success flag. Neither method lets an exception escape:
 * network, HTTP and parsing failures all become a false result.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Management; // ID almak için
using Newtonsoft.Json; // Json desteği için

namespace DALNEVO
{
    public class Lisans
    {
        private const string ApiUrl = "http://license-server.example/api/lisans";
        /// <summary>
        /// Set only in the constructor and sent as machine_id in every request body.
        /// </summary>
        private string machineId;

        public Lisans()
        {
            machineId = GetMachineIdInternal();
        }

        public async Task<(bool isValid, int used, int limit, string message)> ValidateLicenseOnline(string licenseKey)
        {
            try
            {
                // Timeout süresini 10 saniye olarak ayarladık (Hızlı cevap için)
                using (HttpClient client = new HttpClient())
                {
                    // A request that takes longer than 10 seconds is cancelled, and the exception
                    // falls into the catch below, which returns the connection-failure tuple.
                    client.Timeout = TimeSpan.FromSeconds(10);

                    // Serialized with these exact property names, e.g.
                    // {"action":"check","license_key":"...","machine_id":"..."}.
                    var data = new { action = "check", license_key = licenseKey, machine_id = machineId };
                    string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(data);
                    var content = new StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");

                    var response = await client.PostAsync(ApiUrl + "/check", content);

                    if (response.IsSuccessStatusCode)
                    {
                        string responseString = await response.Content.ReadAsStringAsync();
                        dynamic result = Newtonsoft.Json.JsonConvert.DeserializeObject(responseString);

                        // The reply must carry a boolean success field; if it is missing or not a
                        // boolean, the cast throws and the catch returns the connection-failure
                        // message.
                        if ((bool)result.success)
                        {
                            // used and limit are read only on success, e.g. a reply {success:true,
                            // used:3, limit:10} yields (true, 3, 10, "Lisans Aktif").
                            int used = (int)result.used;
                            int limit = (int)result.limit;
                            return (true, used, limit, "Lisans Aktif");
                        }
                        else
                        {
                            bool isValid = false;
                            int used = 0;
                            int limit = 0;
                            // On rejection, the server's own message is passed through and both
                            // counts are reported as zero.
                            string message = (string)result.message;
                            return (isValid, used, limit, message);
                        }
                    }
                    else
                    {
                        // A non-2xx status skips body parsing and reports the status name, e.g.
                        // InternalServerError.
                        return (false, 0, 0, "Sunucu hatası: " + response.StatusCode.ToString());
                    }
                }
            }
            catch (Exception)
            {
                // İnternet yoksa bu mesajı döndürür
                return (false, 0, 0, "Bağlantı kurulamadı (İnternet yok veya site kapalı).");
            }
        }

        /// <summary>
        /// Posts the key and machine ID, with no action field, to the decrease endpoint. Returns
        /// true only when the status is 2xx and the reply's success flag is true, and false on any
        /// exception.
        /// </summary>
        public async Task<bool> DecreaseUsage(string licenseKey)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var data = new { license_key = licenseKey, machine_id = machineId };
                    string jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(data);
                    var content = new StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");

                    var response = await client.PostAsync(ApiUrl + "/decrease", content);

                    if (response.IsSuccessStatusCode)
                    {
                        string responseString = await response.Content.ReadAsStringAsync();
                        dynamic result = Newtonsoft.Json.JsonConvert.DeserializeObject(responseString);
                        return (bool)result.success;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        // İç kullanım için ID alma fonksiyonu
        private string GetMachineIdInternal()
        {
            string cpuInfo = "UNKNOWN";
            string motherBoardId = "UNKNOWN";

            try
            {
                // Takes the first baseboard serial number WMI returns and stops there; if the
                // query yields no objects, UNKNOWN stays.
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard"))
                {
                    foreach (ManagementBaseObject mo in mos.Get())
                    {
                        motherBoardId = mo["SerialNumber"]?.ToString();
                        break;
                    }
                }
                // Same pattern for the first processor's ProcessorId.
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("Select ProcessorId From Win32_processor"))
                {
                    foreach (ManagementBaseObject mo in mos.Get())
                    {
                        cpuInfo = mo["ProcessorId"]?.ToString();
                        break;
                    }
                }
            }
            catch { }
            // WMI failures are swallowed, so the result may be UNKNOWN-UNKNOWN, or may keep the
            // board part read before a failure; the CPU part always comes first.
            return cpuInfo + "-" + motherBoardId;
        }
    }
}
