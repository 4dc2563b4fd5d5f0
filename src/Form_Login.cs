/*
 * Asks for a license key and checks it online with Lisans.ValidateLicenseOnline. On acceptance it
 * stores the key in KayitliLisans, sets GirisBasarili and closes; otherwise it shows the returned
 * message and stays open for another try.
 */
using System;
using System.Windows.Forms;

namespace DALNEVO
{
    // Giriş ekranı: lisans anahtarı sunucuda doğrulanınca ana ekrana geçilir
    public class Form_Login : Form
    {
        public bool GirisBasarili { get; private set; }
        public string KayitliLisans { get; private set; }

        internal TextBox txtLisans = new TextBox { Left = 20, Top = 20, Width = 280 };
        internal Button btnGiris = new Button { Text = "Giriş", Left = 20, Top = 55, Width = 100 };
        internal Label lblMesaj = new Label { Left = 20, Top = 90, Width = 280, Height = 40 };

        public Form_Login()
        {
            Text = "DALNEVO - Giriş";
            ClientSize = new System.Drawing.Size(320, 140);
            Controls.AddRange(new Control[] { txtLisans, btnGiris, lblMesaj });
            // Pressing Enter in the key box runs the same click handler.
            AcceptButton = btnGiris;
            btnGiris.Click += btnGiris_Click;
        }

        private async void btnGiris_Click(object sender, EventArgs e)
        {
            string anahtar = txtLisans.Text;
            // The await resumes on the UI thread, so the properties and label below are updated
            // there.
            var sonuc = await new Lisans().ValidateLicenseOnline(anahtar);

            if (sonuc.isValid)
            {
                GirisBasarili = true;
                KayitliLisans = anahtar;
                Close();
            }
            else
            {
                // Sunucunun cevabını ekranda göster, yeni bir deneme yapılabilir
                lblMesaj.Text = sonuc.message;
            }
        }
    }
}
