/*
 * Shows the profiles from Defs.profile in a list and lets the user manage the selected one: log in
 * or out, extend access, open, inspect or close a sending session, send invoices and view history.
 * Choosing a row assigns the profil property, whose setter redraws the panel and starts or stops
 * the folder watcher. Each button hands the work to an async TProfil method and then calls Refill
 * to rebuild the list and panel. The form shares its tray icon through Const.trayIcon and records
 * its window handle in the registry while the handle exists.
 */
using KSeF.Client;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Permissions;
using KSeF.Client.Core.Models.Sessions;

namespace lanneNia.melsarix
{
	public partial class WybierzProfil: Form
	{
		/// <summary>
		/// Zmienne prywatne
		/// </summary>
		private TProfil _profil;

		/// <summary>
		/// Every assignment goes through this setter, so the panel and the watcher always follow
		/// the current selection, including null.
		/// </summary>
		private TProfil profil
		{
			get => _profil;
			set
			{
				_profil = value;
				UpdateUI();
				SprawdzStatusWatchera();
			}
		}

		/// <summary>
		/// Returns true only when the watcher was started. It runs on selection and again after
		/// login, logout and session changes, because those change whether access and a session
		/// exist.
		/// </summary>
		private bool SprawdzStatusWatchera()
		{
			// The watcher is stopped unless there is a profile with both active access and an open
			// session, and the outbox path is not empty.
			if ((_profil==null) || (!(_profil.JestDostep && _profil.JestSesja)) || (string.IsNullOrEmpty(_profil.Outbox)))
			{
				watcher.EnableRaisingEvents = false;

				return false; // nie szukamy faktur
			}
			// uruchamiamy szukanie faktur
			try
			{
				// Setting Path to a folder that does not exist throws, which lands in the catch
				// below and is reported through the tray instead of crashing.
				watcher.Path = _profil.Outbox;
				watcher.EnableRaisingEvents = true;
				Const.TrayInfo(["Monitoruję Twój folder OUTBOX.", "Jeśli pojawi się faktura do wysłania, będę mógł ją wysłać do KSEF.", lbIleFakturCzeka.Text]);

				return true;
			}
			catch (Exception e)
			{
				Const.TrayError(["Wystąpił problem z uruchomieniem monitoringu folderu. Nie będę mógł automatycznie wysyłać faktur.", e.Message]);
				return false;
			}
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public WybierzProfil()
		{
			InitializeComponent();
			HandleCreated += WybierzProfil_HandleCreated;
			// When the window handle goes away, the tray icon is hidden and the Handle value
			// written in WybierzProfil_HandleCreated is deleted, so the registry holds it only
			// while the window exists.
			HandleDestroyed += (_, _) =>
			{
				if (Const.trayIcon!=null) Const.trayIcon.Visible = false;
				using var melsarixREG = new lanneNia.Services.melsarixREG("Software\\MELSARIX\\lanneNia");
				melsarixREG.Delete("Handle");
			};
		}

		private void Refill()
		{
			lv.BeginUpdate();
			lv.Items.Clear();

			foreach (var p in Defs.profile)
			{
				var it = lv.Items.Add(p.NIP); it.Tag = p;

				it.SubItems.Add(p.Firma);
				it.SubItems.Add(p.IdSrodowiska);
				it.SubItems.Add(p.ZalogowanieDo());
				it.SubItems.Add(p.DostepDo());
				it.SubItems.Add(p.SesjaDo());
			}

			// UpdateUI follows EndUpdate so the panel matches whatever _profil now holds after the
			// rebuild.
			lv.EndUpdate(); UpdateUI();
		}

		private void UpdateUI()
		{
			bNowy.Visible = true;
			
			// zaktualizowanie statusu widocznych obszarów
			if (_profil == null)
			{
				gbProfil.Visible = false;
				bEdytuj.Visible = false;
				iDEMO.Visible = false; iPROD.Visible = false;
				lbIleFakturCzeka.Text = "";

				return;
			}
			eSesjaZalogowania.Text = (_profil.Zalogowany ? _profil.loginReference : "- niezalogowany");
			// For example, a profile with access but no session shows "- wysyłka wymaga otwarcia
			// sesji"; without access, the session is not checked at all.
			eSesjaWysylki.Text = (_profil.JestDostep ? (_profil.JestSesja ? _profil._sesja?.ReferenceNumber : "- wysyłka wymaga otwarcia sesji") : "- wysyłka wymaga aktywnego dostępu");
			iDEMO.Visible = (_profil.Srodowisko == SrodowiskoKSeF.Demo);
			iPROD.Visible = (_profil.Srodowisko == SrodowiskoKSeF.Prod);

			// Przyciski
			bEdytuj.Visible = true;
			bPrzedluzDostep.Visible = _profil.Zalogowany;
			bWyloguj.Visible = _profil.Zalogowany;
			bZaloguj.Visible = !_profil.Zalogowany;
			bWysylkaFaktur.Visible = _profil.Zalogowany;
			// With no session only "Otwórz sesję" shows; once a session exists it hides and "Pokaż
			// status" and "Zamknij" show instead.
			bOtworzSesje.Visible = _profil.Zalogowany && (_profil._sesja == null);
			bStatusSesji.Visible = _profil.Zalogowany && (_profil._sesja != null);
			bZamknijSesje.Visible = _profil.Zalogowany && (_profil._sesja != null);
			var i = _profil.ileFakturCzekaNaWysylke;
			// A count of 0 shows the "nie widzę" text; any other count is passed to Const.Odmiana
			// with the three Polish forms of "faktura".
			lbIleFakturCzeka.Text = i == 0 ? "- nie widzę faktur do wysłania" : "czeka " + Const.Odmiana(i, "faktura", "faktury", "faktur") + " do wysłania";

			gbProfil.Visible = true;
		}

		private void bNowy_Click(object sender, EventArgs e)
		{
			new NowyProfil().ShowDialog(); Refill();
		}

		private void bEdytuj_Click(object sender, EventArgs e)
		{
			if (profil == null) return;
			profil.Edytuj(); Refill();
		}

		private async void bWyloguj_Click(object sender, EventArgs e)
		{
			// The watcher is rechecked after logout because losing access must stop outbox
			// monitoring.
			if (profil == null) return; await profil.Wyloguj(); SprawdzStatusWatchera(); Refill();
		}

		private async void bZaloguj_Click(object sender, EventArgs e)
		{
			if (profil == null) return; await profil.Zaloguj(); Refill();
		}

		private void WybierzProfil_Load(object sender, EventArgs e)
		{
			Const.trayIcon = trayIcon;
			lbWersja.Text = Const.appNazwa;
			Defs.WczytajProfile(); Refill();
		}

		private void lv_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lv.SelectedIndices.Count == 0) profil = null;
			else
			{
				try
				{
					int n = lv.SelectedIndices[0];
					// A Tag that is not a TProfil gives null through the as cast, which hides the
					// panel like an empty selection.
					if (n == -1) profil = null; else profil = lv.Items[n].Tag as TProfil;
				}
				catch(Exception z) { Const.ShowLog(["Wystąpił problem z wyborem profilu.", z.Message]); profil = null; }
			}
		}

		private void bWysylkaFakturClick(object sender, EventArgs e)
		{
			// Both checks come before the dialog opens, so WysylkaFaktur always receives a
			// non-null session.
			if (profil == null) { Const.Err(["Potrzebujesz aktualnego dostępu...", "Musisz być zalogowany i mieć aktywny dostęp do KSEF."]); return; }
			if (profil.sesja == null) { Const.Err("Musisz mieć otwartą sesję interaktywną, która pozwala na wysyłanie faktur."); return; }
			new WysylkaFaktur(profil, profil.sesja).ShowDialog();
			Refill();
		}

		private async void bPrzedluzDostep_Click(object sender, EventArgs e)
		{
			if (profil == null) return;
			await profil.PrzedluzDostep();
			Refill();
		}

		private async void bOtworzSesje_Click(object sender, EventArgs e)
		{
			if (profil == null) return;
			await profil.OtworzSesje();

			// uruchamiamy watchera
			SprawdzStatusWatchera();
			Refill();
		}

		private async void bStatusSesji_Click(object sender, EventArgs e)
		{
			if (profil == null) return;
			// The dialog opens only when the check succeeded and both the status and the session
			// are present.
			bool OK = await profil.SprawdzStatusSesji(null);
			if (!OK || (profil.statusSesji == null) || (profil.sesja == null)) return;

			new StatusSesji(profil, profil.sesja, profil.statusSesji).ShowDialog();
		}

		private async void bZamknijSesje_Click(object sender, EventArgs e)
		{
			if (profil == null) return;
			if (profil.sesja == null) return;
			await profil.ZakonczSesje(profil.sesja.ReferenceNumber);
			// bez sesji nie szukamy faktur
			SprawdzStatusWatchera();
			Refill();
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			new About().ShowDialog();
		}

		private void bHistoriaFakturClick(object sender, EventArgs e)
		{
			if (profil==null) return;
			new GlowneOkno(profil).ShowDialog();
		}

		private void bSzybkaFaktura_Click(object sender, EventArgs e)
		{
			if (profil == null) return;
			if (new SzybkaFaktura(profil).ShowDialog() == DialogResult.OK)
				Const.TrayInfo("Wygląda na to, że faktura została zapisana i czeka na wysyłkę.", ToolTipIcon.Info);
			// UpdateUI alone refreshes the pending-invoice label without rebuilding the list.
			UpdateUI();
		}

		private void zamknijToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Fills the tray menu each time it opens, so the profile, access and session lines show
		/// the current state.
		/// </summary>
		private void trayMenu_Opening(object sender, CancelEventArgs e)
		{
			miProgram.Text = Const.Slowa([Const.appNazwa, "- automatyczna wysyłka faktur do KSEF"]);

			if (profil == null)
			{
				miNazwaProfilu.Text = "Trzeba wybrać profil.";
				miStatusProfilu.Text = "Zaloguj się do profilu przy użyciu tokena.";
				miDostepDo.Text = "W ten sposób uzyskasz  dostęp do KSEF.";
				miOdswiezDostep.Enabled = false;
				miOdswiezDostep.Text = "Dostęp jest odświeżany w razie potrzeby.";
				miStatusSesji.Text = "Trzeba otworzyć sesję wysyłki.";
				miWyslijFaktury.Enabled = false;
				miFakturyOczekujace.Text = "Do wysłania faktur potrzebna jest sesja.";

				return;
			}

			miNazwaProfilu.Text = profil.NazwaProfilu;
			miStatusProfilu.Text = profil.StatusProfilu;
			miDostepDo.Text = profil.DostepDo(true);
			miDostepDo.Checked = profil.JestDostep;

			miOdswiezDostep.Enabled = profil.Zalogowany;

			miWyslijFaktury.Enabled = profil.JestDostep && profil.JestSesja;
			// If statusSesji is null, the text ends in a space with nothing after it.
			miStatusSesji.Text = (profil.JestSesja && (profil.sesja != null)) ? "sesja do " + profil.sesja.ValidUntil.ToString("HH:mm:ss") + " " + profil.statusSesji?.Status.ToString() : "- nie ma otwartej sesji";
			miFakturyOczekujace.Text = lbIleFakturCzeka.Text;

			miWyslijFaktury.Enabled = (profil.JestDostep && profil.JestSesja);
		}

		private void WybierzProfil_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Clearing Const.trayIcon here makes the HandleDestroyed handler skip the icon.
			Const.trayIcon?.Visible = false;
			Const.trayIcon = null;
		}

		private void miProgram_Click(object sender, EventArgs e)
		{
			new About().ShowDialog();
		}

		private void watcher_Created(object sender, FileSystemEventArgs e)
		{
			// The designer sets SynchronizingObject to this form, so the handler runs on the UI
			// thread and may read the label directly.
			Const.TrayInfo(["Widzę, że pojawiła się nowa faktura do wysyłki.", Path.GetFileName(e.Name), lbIleFakturCzeka.Text]);
		}

		void WybierzProfil_HandleCreated(object? s, EventArgs e)
		{
			if (Const.trayIcon != null) Const.trayIcon.Visible = true;
			using var melsarixREG = new lanneNia.Services.melsarixREG("Software\\MELSARIX\\lanneNia");
			// The handle is stored as an int under "Handle" in the same key that HandleDestroyed
			// clears.
			melsarixREG.WriteInt("Handle", this.Handle.ToInt32());
		}
	}
}
