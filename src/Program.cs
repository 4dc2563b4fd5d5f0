using System;
using System.Windows.Forms;

namespace DALNEVO
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();

            // 1. Önce Giriş Ekranını Aç
            Form_Login loginForm = new Form_Login();
            // Run blocks until the login form closes. The main form opens only if GirisBasarili is
            // set, and it receives KayitliLisans.
            Application.Run(loginForm);

            // Kullanıcı doğru giriş yaparsa devam et
            if (loginForm.GirisBasarili)
            {
                // 2. Giriş Başarılıysa Ana Ekranı Aç
                Application.Run(new Form_Main(loginForm.KayitliLisans));
            }
            else
            {
                // Çarpıya basıp çıkarsa uygulamayı kapat
                Application.Exit();
            }
        }
    }
}
