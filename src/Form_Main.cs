/*
 * Shows school types, fills the class list for the chosen school, and adds typed lesson names with
 * the selected class to a list bound to the grid. The first close is held back until
 * Lisans.DecreaseUsage finishes for the constructor's key, and then the form closes again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DALNEVO
{
    // Ana ekran: okul türü, o okulun sınıfları ve sınıfa eklenen dersler
    public class Form_Main : Form
    {
        private readonly string lisansAnahtari;
        private bool kullanimIadeEdildi;

        internal ComboBox cmbOkul = new ComboBox { Left = 20, Top = 20, Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
        internal ComboBox cmbSinif = new ComboBox { Left = 220, Top = 20, Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
        internal TextBox txtDers = new TextBox { Left = 20, Top = 60, Width = 280 };
        internal Button btnEkle = new Button { Text = "Ekle", Left = 320, Top = 58, Width = 80 };
        internal DataGridView dgvDersler = new DataGridView { Left = 20, Top = 100, Width = 380, Height = 240, AllowUserToAddRows = false, ReadOnly = true };
        internal BindingList<Ders> dersler = new BindingList<Ders>();

        public Form_Main(string lisans)
        {
            lisansAnahtari = lisans;
            Text = "DALNEVO";
            ClientSize = new System.Drawing.Size(420, 360);
            Controls.AddRange(new Control[] { cmbOkul, cmbSinif, txtDers, btnEkle, dgvDersler });

            cmbOkul.DisplayMember = "Ad";
            cmbSinif.DisplayMember = "Ad";
            // The handler is attached before DataSource is set, so the selection made during
            // binding fills cmbSinif for the first school straight away.
            cmbOkul.SelectedIndexChanged += cmbOkul_SelectedIndexChanged;
            cmbOkul.DataSource = Okul.GetOkullar();
            dgvDersler.DataSource = dersler;
            btnEkle.Click += btnEkle_Click;
        }

        // Seçilen okula bağlı sınıfları listele
        private void cmbOkul_SelectedIndexChanged(object sender, EventArgs e)
        {
            var okul = (Okul)cmbOkul.SelectedItem;
            // A class is kept when its Okul string equals the selected school's Ad. ToList gives
            // the combo box a list it can bind.
            cmbSinif.DataSource = Sinif.GetSiniflar().Where(s => s.Okul == okul.Ad).ToList();
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            // Only the class name is stored. A class must be selected, because a null SelectedItem
            // casts to null and reading Ad then throws.
            dersler.Add(new Ders { Ad = txtDers.Text, Sinif = ((Sinif)cmbSinif.SelectedItem).Ad });
        }

        // Kapanırken lisans kullanımını geri ver; istek bitene kadar pencere açık kalır
        protected override async void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (kullanimIadeEdildi) return;
            // The first close is cancelled. After the await the flag is set and Close re-enters
            // this method, which then returns without cancelling.
            e.Cancel = true;
            await new Lisans().DecreaseUsage(lisansAnahtari);
            kullanimIadeEdildi = true;
            Close();
        }
    }
}
