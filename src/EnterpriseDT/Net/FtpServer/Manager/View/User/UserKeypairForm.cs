/*
 * Fixed dialog for choosing RSA or DSA and an RSA key size. The caller shows it, checks for OK,
 * then reads SelectedAlgorithm and KeySize, which cast the combo boxes' current items.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.User {
	using System;
	using System.Windows.Forms;

	using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

	/// <summary>
	/// Asks for the algorithm and size of a key pair to generate for a user. DSA keys are
	/// always 1024 bits, so the size is offered for RSA only.
	/// </summary>
	public class UserKeypairForm : Form {
		private static readonly int[] rsaKeySizes = { 1024, 2048, 3072, 4096 };

		private Label algorithmLabel;
		private ComboBox algorithm;
		private Label keySizeLabel;
		private ComboBox keySize;
		private Button ok;
		private Button cancel;

		/// <summary>
		/// Constructor
		/// </summary>
		public UserKeypairForm() {
			InitializeComponent();
			algorithm.Items.AddRange(new object[] { PublicKeyAlgorithm.RSA, PublicKeyAlgorithm.DSA });
			// This is set after InitializeComponent wires the change handler, so that handler runs
			// here and enables the size box.
			algorithm.SelectedItem = PublicKeyAlgorithm.RSA;
			foreach (int size in rsaKeySizes) {
				keySize.Items.Add(size);
			}
			// A boxed int, matched by value against the boxed sizes added above.
			keySize.SelectedItem = 2048;
		}

		/// <summary>
		/// The algorithm chosen.
		/// </summary>
		public PublicKeyAlgorithm SelectedAlgorithm() {
			return (PublicKeyAlgorithm)algorithm.SelectedItem;
		}

		/// <summary>
		/// The size in bits of an RSA key.
		/// </summary>
		public int KeySize() {
			// Unboxes the selection, which stays set while DSA disables the box.
			return (int)keySize.SelectedItem;
		}

		private void Algorithm_SelectedIndexChanged(object sender, EventArgs e) {
			keySize.Enabled = keySizeLabel.Enabled = SelectedAlgorithm() == PublicKeyAlgorithm.RSA;
		}

		private void InitializeComponent() {
			this.algorithmLabel = new Label();
			this.algorithm = new ComboBox();
			this.keySizeLabel = new Label();
			this.keySize = new ComboBox();
			this.ok = new Button();
			this.cancel = new Button();
			this.SuspendLayout();
			// 
			// algorithmLabel
			// 
			this.algorithmLabel.AutoSize = true;
			this.algorithmLabel.Location = new System.Drawing.Point(12, 15);
			this.algorithmLabel.Name = "algorithmLabel";
			this.algorithmLabel.Text = "Algorithm:";
			// 
			// algorithm
			// 
			this.algorithm.DropDownStyle = ComboBoxStyle.DropDownList;
			this.algorithm.Location = new System.Drawing.Point(100, 12);
			this.algorithm.Name = "algorithm";
			this.algorithm.Size = new System.Drawing.Size(120, 21);
			this.algorithm.TabIndex = 0;
			this.algorithm.SelectedIndexChanged += new EventHandler(this.Algorithm_SelectedIndexChanged);
			// 
			// keySizeLabel
			// 
			this.keySizeLabel.AutoSize = true;
			this.keySizeLabel.Location = new System.Drawing.Point(12, 45);
			this.keySizeLabel.Name = "keySizeLabel";
			this.keySizeLabel.Text = "Key size (bits):";
			// 
			// keySize
			// 
			this.keySize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.keySize.Location = new System.Drawing.Point(100, 42);
			this.keySize.Name = "keySize";
			this.keySize.Size = new System.Drawing.Size(120, 21);
			this.keySize.TabIndex = 1;
			// 
			// ok
			// 
			this.ok.DialogResult = DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(64, 80);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 2;
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(145, 80);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 3;
			this.cancel.Text = "Cancel";
			// 
			// UserKeypairForm
			// 
			this.AcceptButton = this.ok;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(234, 115);
			this.Controls.Add(this.algorithmLabel);
			this.Controls.Add(this.algorithm);
			this.Controls.Add(this.keySizeLabel);
			this.Controls.Add(this.keySize);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserKeypairForm";
			this.ShowInTaskbar = false;
			this.Text = "Generate Key Pair";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
