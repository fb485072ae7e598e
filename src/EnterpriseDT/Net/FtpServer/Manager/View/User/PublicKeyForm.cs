/*
 * Maintains the list of public keys a user may authenticate with. The caller fills it with
 * AddKeys, the user imports, removes, exports or generates keys, and the caller reads the result
 * back split by algorithm with GetRsaKeys and GetDsaKeys. Every edit goes through
 * publicKeyBindingSource, which wraps the PublicKeys list, so the grid and the enabled state of
 * the link buttons follow each change. Keypair generation runs on backgroundWorker1:
 * GenerateKeypair_Click disables the controls and starts it, and the completion handler saves the
 * private key, adds the public key and re-enables the controls.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.User {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	
	using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Repository;
	using DevExpress.XtraGrid.Views.Grid;
	
	using PublicKey = EnterpriseDT.Net.Ssh.Tallelio.PKI.PublicKey;

	using EnterpriseDT.Util;
	using EnterpriseDT.Util.Debug;
	using EnterpriseDT.Util.License;
	
	using EnterpriseDT.Net.Ftp.Ssh;
	
	/// <summary>
	/// Summary description for PublicKeyForm.
	/// </summary>
	public partial class PublicKeyForm : Form {
		private Logger logger = Logger.GetLogger("PublicKeyForm");

		#region Current data
		/// <summary>
		/// Backing list for the binding source; items added through publicKeyBindingSource land
		/// here, and GetRsaKeys, GetDsaKeys and PublicKeyCount read it directly.
		/// </summary>
		private List<PublicKeyListItem> PublicKeys = new List<PublicKeyListItem>();
		private EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordForm passwordForm = new EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordForm();
		/// <summary>
		/// Set by the Cancel button while a keypair is being generated and reset before each run;
		/// the completion handler discards the generated pair when it is true.
		/// </summary>
		private bool cancelled;
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public PublicKeyForm()	{
			//
			// Required for Win32 Form Designer support
			//
			InitializeComponent();
			// Replaces the design-time type-only data source with the live list, so the grid
			// columns bind to PublicKeyListItem properties of real items.
			this.publicKeyBindingSource.DataSource = this.PublicKeys;
			// Mono raises no CurrentChanged for the first item added, so the buttons follow the
			// list's changes too.
			this.publicKeyBindingSource.ListChanged += delegate { this.SetButtons(); };
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			// No strength rule is applied to the passphrase chosen for a generated private key.
			this.passwordForm.CheckPasswordStrength = false;
		}
		#endregion

		#region MethodsInternal
		private void PublicKeyForm_Load(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Adds list of keys
		/// </summary>
		public void AddKeys(PublicKey[] keys) {
			// A null array adds nothing and is not treated as an error.
			if (keys == null) {
				return;
			}
			foreach (PublicKey key in keys) {
				// Added through the binding source rather than PublicKeys, so ListChanged fires
				// and SetButtons runs.
				this.publicKeyBindingSource.Add(new PublicKeyListItem(key));
			}
		}
		/// <summary>
		/// Based on list of public keys, export the RSA keys.
		/// </summary>
		internal RsaPublicKey[] GetRsaKeys() {
			List<RsaPublicKey> keys = new List<RsaPublicKey>();
			foreach (PublicKeyListItem item in this.PublicKeys) {
				if (item.Key.Algorithm == PublicKeyAlgorithm.RSA) {
					// Only items reporting RSA are cast; the cast through object compiles whatever
					// the static relation between the types and throws at run time if the object
					// is not an RsaPublicKey.
					keys.Add((RsaPublicKey)(object)item.Key);
				}
			}
			return keys.ToArray();
		}
		/// <summary>
		/// Based on list of public keys, export the DSA keys.
		/// </summary>
		internal DsaPublicKey[] GetDsaKeys() {
			List<DsaPublicKey> keys = new List<DsaPublicKey>();
			foreach (PublicKeyListItem item in this.PublicKeys) {
				if (item.Key.Algorithm == PublicKeyAlgorithm.DSA) {
					keys.Add((DsaPublicKey)(object)item.Key);
				}
			}
			return keys.ToArray();
		}
		#endregion

		#region EventHandlers
		private void PublicKeys_CurrentChanged(object sender, EventArgs e)
		{
			this.SetButtons();
		}

		private void SetButtons()
		{
			// Position is -1 when the list is empty, so remove and both exports are disabled, for
			// example after the last key is removed.
			this.removeKey.Enabled = this.exportOpenSSH.Enabled = this.exportSECSH.Enabled = (this.publicKeyBindingSource.Position >= 0);
		}

		/// <summary>
		/// Passing true also enables remove and export with nothing selected, so callers follow it
		/// with SetButtons.
		/// </summary>
		private void SetLayout(bool enabled)
		{
			this.exportOpenSSH.Enabled = enabled;
			this.removeKey.Enabled = enabled;
			this.exportSECSH.Enabled = enabled;
			this.importKey.Enabled = enabled;
			this.generateKeypair.Enabled = enabled;
		}

		private void ImportKey_Click(object sender, EventArgs e) {
			if (this.importDialog.ShowDialog(this) == DialogResult.OK) {
				// Files over 10000 bytes are refused before reading; the content itself is checked
				// by PublicKeyFactory, whose exceptions reach the catch below.
				if (new System.IO.FileInfo(this.importDialog.FileName).Length > 10000) {
					MsgBox.Show(this, "This file is not a key-file." , "File Error" , MessageBoxIcon.Error);
					return;
				}
				using (System.IO.FileStream fs = System.IO.File.OpenRead(this.importDialog.FileName)) {
					try {
						using (System.IO.MemoryStream m = new System.IO.MemoryStream()) {
							byte[] b = new byte[1024];
							int l;
							// Copies in 1024-byte chunks until Read returns 0.
							while ((l= fs.Read(b,0,1024))>0) {
								m.Write(b,0,l);
							}
							PublicKey newKey = (new PublicKeyFactory()).GeneratePublicKey(m.ToArray());
							// In Standard edition at most one key per algorithm: with one RSA key
							// listed, a second RSA key is refused while a DSA key is accepted.
							if (SessionState.AppState.MainForm.GetEdition() == Edition.Standard && PublicKeyCount(newKey.Algorithm) > 0) {
								MsgBox.Show(this, "Only one key of each type is allowed in CompleteFTP Standard Edition.\nCompleteFTP Professional and Enterprise Editions allow multiple keys of each type." , "Multiple Public Keys" , MessageBoxIcon.Error);
								return;
							}
							foreach (PublicKeyListItem item in this.PublicKeys) {
								// Duplicates are recognised by comparing fingerprint strings.
								if (item.Fingerprint == newKey.GetFingerprint()) {
									MsgBox.Show(this, "This key is already in the list and can't be imported again." , "Key Import Error" , MessageBoxIcon.Error);
									return;
								}
							}
							this.publicKeyBindingSource.Add(new PublicKeyListItem(newKey));
						}
					} catch (Exception ex) {
						logger.Error(ex);
						MsgBox.Show(this, "Could not import key.\n" + ex.Message, "Importing user's public key", MessageBoxIcon.Error);
					}
				}
			}
		}
		private int PublicKeyCount(PublicKeyAlgorithm algorithm) {
			int count = 0;
			foreach (PublicKeyListItem item in PublicKeys) {
				if (algorithm == item.Algorithm) {
					count++;
				}
			}
			return count;
		}
		/// <summary>
		/// The link is only enabled when a row is selected; removal raises ListChanged, which
		/// re-runs SetButtons.
		/// </summary>
		private void RemoveKey_Click(object sender, EventArgs e) {
			this.publicKeyBindingSource.RemoveCurrent();
		}

		private void ExportOpenSSH_Click(object sender, EventArgs e) {
			ExportKey("OpenSSH", (PublicKeyListItem)this.publicKeyBindingSource.Current);
		}

		private void ExportSECSH_Click(object sender, EventArgs e) {
			ExportKey("SECSH", (PublicKeyListItem)this.publicKeyBindingSource.Current);
		}

		/// <summary>
		/// FileMode.Create overwrites an existing file; only the strings "OpenSSH" and "SECSH" are
		/// recognised as formats.
		/// </summary>
		private void ExportKey(string type, PublicKeyListItem key) {
			if (this.exportKeyDialog.ShowDialog(this) == DialogResult.OK) {
				System.IO.FileStream fs = new System.IO.FileStream(this.exportKeyDialog.FileName, System.IO.FileMode.Create);
				byte[] outputBytes;
				switch (type) {
					case "OpenSSH":
						outputBytes = key.Key.ToByteArrayOpenSSH(null);
						break;
					case "SECSH":
						outputBytes = key.Key.ToByteArraySECSH(null);
						break;
					default:
						throw new ApplicationException("Unknown format: " + type);
				}
				fs.Write(outputBytes, 0, outputBytes.Length);
				fs.Close();
			}
		}

		private void GenerateKeypair_Click(object sender, EventArgs e)
		{
			EnterpriseDT.Net.FtpServer.Manager.View.User.UserKeypairForm f = new UserKeypairForm();
			f.StartPosition = FormStartPosition.CenterParent;
			if (f.ShowDialog(this) == DialogResult.OK) {
				// Same Standard edition limit as import, checked before any generation work
				// starts.
				if (SessionState.AppState.MainForm.GetEdition() == Edition.Standard && (this.PublicKeyCount(f.SelectedAlgorithm()) >= 1)) {
					MsgBox.Show(this, "Only one key of each type is allowed in CompleteFTP Standard Edition.\nCompleteFTP Professional and Enterprise Editions allow multiple keys of each type." , "Multiple Public Keys" , MessageBoxIcon.Error);
					return;
				}
				// The list cannot be changed or the dialog accepted until the completion handler
				// re-enables these; Cancel stays enabled.
				this.SetLayout(false);
				this.ok.Enabled = false;
				this.UseWaitCursor = true;
				this.progressBar.Visible = true;
				this.progressBar.Text = "Generating " + f.SelectedAlgorithm() + " keypair";
				this.cancelled = false;
				// The keypair dialog itself is the worker argument; DoWork reads the chosen
				// algorithm and key size from it.
				this.backgroundWorker1.RunWorkerAsync(f);
			}
		}

		private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
			UserKeypairForm form = (UserKeypairForm)e.Argument;
			EnterpriseDT.Net.Ssh.Tallelio.PKI.KeyPair keys = null;
			// DSA keys are always 1024 bits; any other algorithm generates RSA with the size
			// chosen in the dialog.
			if (form.SelectedAlgorithm() == PublicKeyAlgorithm.DSA) {
				keys = EnterpriseDT.Net.Ssh.Tallelio.PKI.DSAKeyPair.GenerateKeyPair(1024, new CryptoRandom());
			} else {
				keys = EnterpriseDT.Net.Ssh.Tallelio.PKI.RSAKeyPair.GenerateRSAKeyPair(form.KeySize(), new CryptoRandom());
			}
			// An exception thrown above reaches the completion handler as e.Error instead of a
			// result.
			e.Result = keys;
		}

		private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			this.progressBar.Visible = false;
			this.progressBar.Text = "";
			this.UseWaitCursor = false;
			// The reset above and the re-enabling below run on every path: error, cancellation or
			// success.
			if (e.Error != null) {
				MsgBox.ShowAndLog(this, e.Error.Message, "Error" , e.Error , logger);
			} else if (!e.Cancelled && !this.cancelled) {
				EnterpriseDT.Net.Ssh.Tallelio.PKI.KeyPair keys = (EnterpriseDT.Net.Ssh.Tallelio.PKI.KeyPair)e.Result;
				// Both the file dialog and the password dialog must be accepted; declining either
				// discards the pair and adds nothing.
				if (this.privateKeySave.ShowDialog(this) == DialogResult.OK) {
					if (this.passwordForm.ShowDialog(this) == DialogResult.OK) {
						// Save file
						using (System.IO.FileStream fos = new System.IO.FileStream(this.privateKeySave.FileName, System.IO.FileMode.Create)) {
							KeyFormats.KeyPairWriter formatter = new KeyFormats.KeyPairWriter(keys);
							// The public key is added to the list only after the private key has
							// been written with the chosen password.
							formatter.WritePrivateKey(fos, "", this.passwordForm.Password);
							fos.Close();
						}
						this.publicKeyBindingSource.Add(new PublicKeyListItem(keys.PublicKey));
					}
				}
			}
			// SetButtons must follow SetLayout(true) so remove and export are disabled again when
			// nothing is selected.
			this.SetLayout(true);
			this.SetButtons();
			this.ok.Enabled = true;
		}

		/// <summary>
		/// Wired to the Cancel button's Click; it only sets the flag, and generation continues
		/// until the worker completes.
		/// </summary>
		private void BackgroundWorker1_Cancelled(object sender, EventArgs e) {
			this.logger.Debug("Keypair generation cancelled");
			this.cancelled = true;
		}

		#endregion

		/// <summary>
		/// A Random whose values come from RandomNumberGenerator; it is passed to key generation as
		/// the random source.
		/// </summary>
		private sealed class CryptoRandom : Random {
			private readonly System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();

			protected override double Sample() {
				byte[] buffer = new byte[8];
				rng.GetBytes(buffer);
				// Keeps the top 53 bits of a random 64-bit value and divides by 2^53, giving a
				// double in [0, 1); all ones yields (2^53-1)/2^53, just below 1.
				return (BitConverter.ToUInt64(buffer, 0) >> 11) / (double)(1UL << 53);
			}

			public override int Next() {
				// Because Sample stays below 1, the result lies in [0, int.MaxValue).
				return (int)(Sample() * int.MaxValue);
			}

			public override int Next(int minValue, int maxValue) {
				// The span is computed in long so it cannot overflow; minValue = int.MinValue and
				// maxValue = int.MaxValue give a span of 2^32-1, and the result stays below
				// maxValue.
				return minValue + (int)(Sample() * ((long)maxValue - minValue));
			}

			public override void NextBytes(byte[] buffer) {
				// Fills the buffer straight from the cryptographic generator, bypassing Sample.
				rng.GetBytes(buffer);
			}
		}
	}
}
