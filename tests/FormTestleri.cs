/*
 * Drives the login and main forms in-process. Each test shows a form, sets control values, clicks
 * buttons and pumps the message loop until the asynchronous work appears. The login tests use a
 * rejecting or unreachable server, and the main-screen tests check the school, class and lesson
 * binding. The closing test reads the server's request log to confirm the usage decrease.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DALNEVO.Tests
{
    // Formlar Xvfb altında, yerel lisans sunucusu (stubs/lisans_server.py) açıkken denenir
    public class FormTestleri
    {
        public FormTestleri()
        {
            // xUnit builds a new instance for each test, so each test gets a WindowsForms context.
            // Awaits in the form handlers post their continuations to it, and Bekle runs them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        // Koşul sağlanana kadar mesaj döngüsünü çalıştırır
        static void Bekle(Func<bool> kosul)
        {
            var son = DateTime.Now.AddSeconds(30);
            // DoEvents runs posted messages and continuations. After 30 seconds the loop stops and
            // the assertion fails the test.
            while (!kosul() && DateTime.Now < son) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(kosul());
        }

        static Form_Login Giris(string anahtar)
        {
            var form = new Form_Login();
            form.Show();
            form.txtLisans.Text = anahtar;
            form.btnGiris.PerformClick();
            // Only the failure branch sets lblMesaj, so this helper fits rejected or failed
            // logins.
            Bekle(() => form.lblMesaj.Text != "");
            return form;
        }

        [Fact]
        public void Giris_SunucuReddederse_MesajGosterilirVeGirisYapilmaz()
        {
            var form = Giris("DENEME-1");
            Assert.Equal("Lisans reddedildi (yerel yedek sunucu).", form.lblMesaj.Text);
            Assert.False(form.GirisBasarili);
            Assert.False(form.IsDisposed);
        }

        [Fact]
        public void Giris_SunucuyaUlasilamazsa_BaglantiMesajiGosterilir()
        {
            var eski = Environment.GetEnvironmentVariable("http_proxy");
            // Sending requests through a proxy on local port 9 makes the connection fail. The
            // variable applies to the whole process, so finally restores it.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
            try
            {
                Assert.StartsWith("Bağlantı kurulamadı", Giris("DENEME-2").lblMesaj.Text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("http_proxy", eski);
            }
        }

        static Form_Main AnaEkran(string okul)
        {
            var form = new Form_Main("ANAHTAR");
            form.Show();
            // FindStringExact matches the displayed Ad, and changing SelectedIndex refills
            // cmbSinif.
            form.cmbOkul.SelectedIndex = form.cmbOkul.FindStringExact(okul);
            return form;
        }

        static string[] Siniflar(Form_Main form) => form.cmbSinif.Items.Cast<Sinif>().Select(s => s.Ad).ToArray();

        [Fact]
        public void AnaEkran_SiniflarSecilenOkulaGoreListelenir()
        {
            var form = AnaEkran("Ortaokul");
            Assert.Equal(new[] { "5. Sınıf", "6. Sınıf", "7. Sınıf", "8. Sınıf" }, Siniflar(form));
            form.cmbOkul.SelectedIndex = form.cmbOkul.FindStringExact("Anadolu Lisesi");
            Assert.Equal(new[] { "9. Sınıf", "10. Sınıf", "11. Sınıf", "12. Sınıf" }, Siniflar(form));
        }

        [Fact]
        public void AnaEkran_EklenenDerslerSiniflariylaListelenir()
        {
            var form = AnaEkran("İlkokul");
            // Index 2 is the third İlkokul class, 3. Sınıf in the expected rows.
            form.cmbSinif.SelectedIndex = 2;
            foreach (var ad in new[] { "Matematik", "Türkçe" })
            {
                form.txtDers.Text = ad;
                form.btnEkle.PerformClick();
            }
            var satirlar = form.dgvDersler.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "/" + r.Cells[1].Value);
            Assert.Equal(new[] { "Matematik/3. Sınıf", "Türkçe/3. Sınıf" }, satirlar);
        }

        [Fact]
        public void AnaEkran_KapanincaLisansKullanimiGeriVerilir()
        {
            var form = new Form_Main("KAPANIS-7");
            form.Show();
            form.Close();
            // The form is disposed only after the second Close, which runs after DecreaseUsage
            // completes.
            Bekle(() => form.IsDisposed);
            var kayit = File.ReadAllText(Environment.GetEnvironmentVariable("LISANS_LOG"));
            Assert.Contains("/api/lisans/decrease {\"license_key\":\"KAPANIS-7\"", kayit);
        }
    }
}
