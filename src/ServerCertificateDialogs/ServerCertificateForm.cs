/*
 * Shows the TLS certificate held in a site row and lets the user replace it with a new self-signed
 * certificate or a file import, export it, or write a certificate signing request with a new key.
 * One edit mode drives every control through Set_EditMode. OK checks the input, switches an
 * editing or confirming mode to its Busy counterpart and starts the background worker. The
 * worker's DoWork picks its job from that mode and either returns PKCS#12 bytes or writes the CSR
 * and key files. The completion handler stores any bytes in the site row and calls SetSite to
 * reload m_certs, m_cert and the fields, so SetSite is expected to run before the dialog is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;

using DevExpress.XtraEditors;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Util;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Util.Debug;

namespace ServerCertificateDialogs
{
  /// <summary>
  /// Dialog for viewing, creating, requesting, importing and exporting the TLS certificate held in
  /// a site row. Every control state is derived from the edit mode, so change the mode through
  /// Set_EditMode only.
  /// </summary>
  internal class ServerCertificateForm : Form
  {
    /// <summary>
    /// Shared by all instances; it records unknown import formats, CSR progress and the worker
    /// errors shown by the completion handler.
    /// </summary>
    static Logger log = Logger.GetLogger("CertForm");

    /// <summary>
    /// Each Busy* value marks background work in progress. The worker reads the mode to decide what
    /// to run, so it must be set before RunWorkerAsync.
    /// </summary>
    enum EditModeType
    {
      /// <summary>
      /// Also the mode a new form reports before SetSite, because it is the enum's zero value.
      /// </summary>
      View,
      /// <summary>
      /// The worker is building a key pair and a self-signed PKCS#12 blob from the fields.
      /// </summary>
      BusySelfSignedCert,
      SelfSignedCert,
      /// <summary>
      /// The worker is writing the PVK key file and the CSR file.
      /// </summary>
      BusyCertRequest,
      CertRequest,
      /// <summary>
      /// An import has been read into m_certs and is on screen; OK moves on to BusyImport.
      /// </summary>
      ConfirmImport,
      BusyImport,
      /// <summary>
      /// Set by SetSite when the site row has no certificate bytes.
      /// </summary>
      Empty
    }

    // Fields
    private ConfigDataSet.SiteRow m_site;
    /// <summary>
    /// Certificate shown in the fields, picked from m_certs. Null right after a new self-signed
    /// certificate is started.
    /// </summary>
    private X509Certificate2 m_cert;
    /// <summary>
    /// The whole chain loaded from the site or from an import file. BusyImport stores all of it,
    /// not only m_cert.
    /// </summary>
    private X509Certificate2Collection m_certs;
    /// <summary>
    /// Written only by Set_EditMode, so the control states stay in step with it.
    /// </summary>
    private EditModeType m_editMode;
    /// <summary>
    /// Password is read only after ShowDialog returns OK. In the CSR path the value is handed to
    /// the worker as its argument, so the worker does not read it from the form.
    /// </summary>
    private EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordForm m_passwordForm;

    /// <summary>
    /// Disposed in Dispose. InitializeComponent does not assign it, so it stays null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private PanelControl panelControl1;
    private LabelControl labelControl2;
    /// <summary>
    /// Each subject text box has its display name in Tag, and ValidateCertInfo lists that name when
    /// the box is empty.
    /// </summary>
    private TextEdit commonName;
    private TextEdit organization;
    private LabelControl labelControl7;
    private LabelControl labelControl5;
    private LabelControl labelControl4;
    private LabelControl labelControl3;
    private TextEdit state;
    private TextEdit locality;
    private TextEdit organizationalUnit;
    private LabelControl labelControl8;
    private TextEdit country;
    private LabelControl labelControl15;
    private LabelControl labelControl14;
    private LabelControl labelControl13;
    private LabelControl labelControl11;
    private LabelControl labelControl10;
    private LabelControl labelControl9;
    private LabelControl labelControl17;
    private LabelControl labelControl19;
    private LabelControl labelControl20;
    private LabelControl labelControl21;
    private LabelControl labelControl22;
    private SimpleButton cancel;
    private SimpleButton ok;
    private LinkLabel newCertificate;
    private LinkLabel exportCertificate;
    private LinkLabel importCertificate;
    private DateEdit dateTo;
    private DateEdit dateFrom;
    private LabelControl dateToDesc;
    private LabelControl dateFromDesc;
    private LabelControl dateToLabel;
    private LabelControl dateFromLabel;
    private SaveFileDialog saveCert;
    private LinkLabel viewDetails;
    private LabelControl keySizeDesc;
    private LabelControl keySizeLabel;
    /// <summary>
    /// Holds a decimal EditValue, and null input is turned off in its properties, so callers unbox
    /// it as decimal.
    /// </summary>
    private SpinEdit keySize;
    /// <summary>
    /// Runs one job at a time. Starting it again while busy throws, and the Busy modes prevent that
    /// by hiding OK.
    /// </summary>
    private System.ComponentModel.BackgroundWorker bgWorker;
    private LinkLabel generateCSR;
    /// <summary>
    /// Its FileName is chosen in ok_Click and used by the worker as the PVK output path.
    /// </summary>
    private SaveFileDialog csrPriv;
    /// <summary>
    /// Its FileName is the CSR output path, used by the worker and again in the completion message.
    /// </summary>
    private SaveFileDialog saveCsr;
    /// <summary>
    /// Visible only in Busy modes. Its Text is set in ok_Click before the mode change reveals it.
    /// </summary>
    private MarqueeProgressBarControl progressBar;
    /// <summary>
    /// Opens the country code list through flagLink_LinkClicked.
    /// </summary>
    private LinkLabel linkLabel1;

    public ServerCertificateForm()
    {
      // No mode is set here, so the starting control state comes from SetSite.
      InitializeComponent();
      // One password form is shared by PFX export and CSR key saving, with no strength check in
      // either case.
      m_passwordForm = new EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordForm();
      m_passwordForm.CheckPasswordStrength = false;

    }

    /// <summary>
    /// Returns the row given to SetSite, which the completion handler updates in place with new
    /// certificate bytes.
    /// </summary>
    public ConfigDataSet.SiteRow GetSite()
    {
      return m_site;
    }

    /// <summary>
    /// Reloads the certificate from the site row and resets the mode to View, or to Empty when the
    /// row has no certificate. The completion handler calls this again to leave any Busy state.
    /// </summary>
    public void SetSite ( ConfigDataSet.SiteRow site )
    {
      // SiteRow is a reference type, so a later write to SSLCertificate changes the caller's row
      // directly.
      m_site = site;

      if ( ! m_site.IsSSLCertificateNull() )
      {
        // m_cert is taken from this same collection on the next line, so the two stay in step.
        m_certs = KeyCertUtilities.LoadSslCertificateCollection( m_site );
        m_cert = KeyCertUtilities.GetX509Certificate2( m_certs );
        ShowCertInfo();
        Set_EditMode( EditModeType.View );
      }
      else
      {
        // m_certs, m_cert and the text boxes are left as they were; nothing is cleared here.
        Set_EditMode( EditModeType.Empty );
      }
    }

    /// <summary>
    /// Requires m_cert to be non-null. The subject is parsed into its parts, and any part that is
    /// missing shows whatever the parser returns for it.
    /// </summary>
    void ShowCertInfo()
    {
      // Parses the whole subject string, for example "CN=host, O=Org, C=GB", into the parts
      // assigned below.
      EnterpriseDT.Mentalis.Security.Tools.X509DistinguishedName dn =
        new EnterpriseDT.Mentalis.Security.Tools.X509DistinguishedName( m_cert.Subject );
      commonName.Text = dn.CommonName;
      organization.Text = dn.Organization;
      organizationalUnit.Text = dn.OrganizationalUnit;
      locality.Text = dn.Locality;
      state.Text = dn.State;
      country.Text = dn.Country;

      // NotBefore and NotAfter give local times, and those go straight into the date editors.
      dateFrom.DateTime = m_cert.NotBefore;
      dateTo.DateTime = m_cert.NotAfter;

      // Read from the public key, so an imported certificate's real size replaces whatever the
      // spinner held.
      keySize.EditValue = m_cert.PublicKey.Key.KeySize;
    }

    /// <summary>
    /// Blanks the subject fields and dates and puts the key size back to 2048, the size suggested
    /// for new certificates.
    /// </summary>
    void ClearCertInfo()
    {
      commonName.Text = "";
      organization.Text = "";
      organizationalUnit.Text = "";
      locality.Text = "";
      state.Text = "";
      country.Text = "";

      // A null EditValue is what ValidateCertInfo checks to find a missing date.
      dateFrom.EditValue = dateTo.EditValue = null;

      keySize.Value = 2048;
    }


    /// <summary>
    /// Read-only access to the mode. Every write goes through Set_EditMode.
    /// </summary>
    EditModeType Get_EditMode
    {
      get { return m_editMode; }
    }


    /// <summary>
    /// New, Import and CSR are enabled in Empty, View and ConfirmImport, so another import can
    /// replace one that is waiting for confirmation. Export and View Details need a loaded
    /// certificate, so they are limited to View and ConfirmImport.
    /// </summary>
    void Set_EditMode ( EditModeType value )
    {

      // Stored first because the flags below and every later handler read it.
      m_editMode = value;

      // Subject fields can be edited only while details are being entered.
      bool edit =
           m_editMode == EditModeType.SelfSignedCert
        || m_editMode == EditModeType.CertRequest;

      // These are the modes with a loaded certificate, so export and details work in them.
      bool buttonsEnabled =
           m_editMode == EditModeType.View
        || m_editMode == EditModeType.ConfirmImport;

      // True in Empty and in each mode counted by buttonsEnabled. In these idle modes a new,
      // imported or requested certificate may be started.
      bool noCert =
           m_editMode == EditModeType.Empty
        || buttonsEnabled;

      bool confirmImport = m_editMode == EditModeType.ConfirmImport;

      // The three Busy modes; in each one the worker is running.
      bool working =
           m_editMode == EditModeType.BusyCertRequest
        || m_editMode == EditModeType.BusySelfSignedCert
        || m_editMode == EditModeType.BusyImport;

      // One chained assignment sets all six text boxes from the same value.
      commonName.Properties.ReadOnly =
        organization.Properties.ReadOnly =
        organizationalUnit.Properties.ReadOnly =
        locality.Properties.ReadOnly =
        state.Properties.ReadOnly =
        country.Properties.ReadOnly =
          ! edit;

      // With AllowFocused false, read-only fields are also skipped by keyboard focus.
      commonName.Properties.AllowFocused =
        organization.Properties.AllowFocused =
        organizationalUnit.Properties.AllowFocused =
        locality.Properties.AllowFocused =
        state.Properties.AllowFocused =
        country.Properties.AllowFocused =
          edit;

      // Dates and key size can be edited only for a self-signed certificate. A CSR hides them
      // because its key size is fixed in BusyCertRequest_DoWork.
      dateFrom.Enabled = dateTo.Enabled = keySize.Enabled =
        m_editMode == EditModeType.SelfSignedCert;

      // The date and key-size rows show in every mode except the two CSR modes.
      dateFromLabel.Visible = dateFrom.Visible = dateFromDesc.Visible =
        m_editMode != EditModeType.CertRequest
        && m_editMode != EditModeType.BusyCertRequest;

      dateToLabel.Visible = dateTo.Visible = dateToDesc.Visible =
        m_editMode != EditModeType.CertRequest
        && m_editMode != EditModeType.BusyCertRequest;

      keySizeLabel.Visible = keySize.Visible = keySizeDesc.Visible =
        m_editMode != EditModeType.CertRequest
        && m_editMode != EditModeType.BusyCertRequest;

      viewDetails.Enabled = buttonsEnabled;
      newCertificate.Enabled = noCert;
      exportCertificate.Enabled = buttonsEnabled;
      importCertificate.Enabled = noCert;
      generateCSR.Enabled = noCert;

      // OK stays usable except while work runs, and it is visible only when there is something to
      // confirm.
      ok.Enabled = ! working || m_editMode == EditModeType.Empty;
      // Close is blocked while the worker runs, so the form stays open until the completion
      // handler has run.
      cancel.Enabled = ! working;

      ok.Visible = edit || confirmImport;
      // In View, Empty and ConfirmImport the same button reads Close. Either way it ends the
      // dialog with Cancel.
      cancel.Text = edit ? "Cancel" : "Close";
      progressBar.Visible = working;

      // Cursor.Current only lasts until messages are pumped again, so the progress bar is the
      // lasting sign of work.
      Cursor.Current = working ? Cursors.WaitCursor : Cursors.Default;

      // Focus goes to the first editable field when editing, otherwise to the Close button.
      if ( edit )
        commonName.Focus();
      else
        cancel.Focus();
    }

    private void newCertificate_LinkClicked ( object sender,
      LinkLabelLinkClickedEventArgs e )
    {

      if ( ! MsgBox.Ask ( this,
        "The existing certificate will be overwritten.\n\n" +
        "Are you sure you want to do this?",
        "New Self-Signed Certificate" ) )
      {

        return;
      }

      // Clearing m_cert means a later import in this session does not ask about overwriting.
      // m_certs and the site row keep the old certificate until OK succeeds.
      m_cert = null;
      ClearCertInfo();

      keySize.Value = 2048;

      // The validity starts two days before now and ends three years after that start. For
      // example, now = 10 Mar gives from = 8 Mar and to = 8 Mar three years on.
      DateTime validFrom = DateTime.Now.AddDays(-2);
      dateFrom.EditValue = validFrom;
      dateTo.EditValue = validFrom.AddYears(3);

      Set_EditMode ( EditModeType.SelfSignedCert );

      MsgBox.Show ( this,
        "Please enter the certificate details and press OK.",
        "Certificate Details", MessageBoxIcon.Asterisk );
    }

    private void generateCSR_LinkClicked ( object sender,
      LinkLabelLinkClickedEventArgs e )
    {

      // There is no overwrite prompt and m_cert is kept, because a CSR does not replace the stored
      // certificate. The completion handler's SetSite restores the fields afterwards.
      Set_EditMode ( EditModeType.CertRequest );

      ClearCertInfo();

      MsgBox.Show ( this,
        "Please enter the certificate details and press OK.",
        "Certificate Details", MessageBoxIcon.Asterisk );
    }

    private void importCertificate_LinkClicked ( object sender,
      LinkLabelLinkClickedEventArgs e )
    {

      // Asks for confirmation only when a certificate is already loaded. Confirming does not save
      // anything yet; saving happens on OK in ConfirmImport.
      if ( m_cert != null
        && ! MsgBox.Ask ( this,
            "The existing certificate will be overwritten.\n\n" +
             "Are you sure you want to do this?",
             "Importing Certificate" ) )
      {
        return;
      }

      // The same dialog object is used again below for the PVK file, with its title and filter
      // replaced.
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Title = "Choose a server certificate file";
      dlg.Filter = "Certificate Files (*.cer,*.crt,*.pem,*.pfx,*.p12)|" +
                        "*.cer;*.crt;*.pem;*.pfx;*.p12";
      dlg.DefaultExt = "cer";

      if ( dlg.ShowDialog ( this ) != DialogResult.OK )
        return;

      string certpath = dlg.FileName;
      // The extension is compared upper-cased, so "cert.Pem" is accepted. P7B is also accepted
      // here although the filter does not list it.
      if ( ! certpath.ToUpper().EndsWith(".CER")
        && ! certpath.ToUpper().EndsWith(".CRT")
        && ! certpath.ToUpper().EndsWith(".PEM")
        && ! certpath.ToUpper().EndsWith(".PFX")
        && ! certpath.ToUpper().EndsWith(".P12")
        && ! certpath.ToUpper().EndsWith(".P7B")
      )
      {
        MessageBox.Show ( this, "Please select a file with one of the following extensions: " +
          "cer, pem, pfx, p12.",
          "Unrecognized Certificate File", MessageBoxButtons.OK,
          MessageBoxIcon.Exclamation );
        return;
      }

      // m_certs is replaced here, before any dialog that can still be cancelled. m_cert is
      // reassigned only once a file has been read.
      m_certs = new X509Certificate2Collection();
      // Exportable is needed so BusyImport_DoWork can write the private key back out into the PFX
      // it stores.
      if ( certpath.ToUpper().EndsWith(".PFX") || certpath.ToUpper().EndsWith(".P12") )
      {
        PasswordPromptForm passwordform =
          new PasswordPromptForm();
        passwordform.Text = "Please enter the password of the PFX/P12 File";
        if ( passwordform.ShowDialog ( this ) != DialogResult.OK )
          return;
        // The password decrypts the PKCS#12 file. A wrong password makes Import throw out of this
        // handler.
        m_certs.Import ( certpath, passwordform.Password,
          X509KeyStorageFlags.Exportable );
      }
      else if ( certpath.ToUpper().EndsWith( ".P7B" ) )
      {
        // For P7B, lines beginning with "---" (the armor lines) are dropped. The remaining base64
        // is joined and decoded as PKCS#7, and the certificates it carries replace the collection.
        byte[] fileContent = System.IO.File.ReadAllBytes( certpath );
        string content = System.Text.Encoding.UTF8.GetString( fileContent );
        if ( content.IndexOf( "BEGIN CERTIFICATE" ) > 0
          || content.IndexOf( "BEGIN PKCS7" ) > 0 )
        {
          StringBuilder builder = new StringBuilder();
          System.IO.StringReader reader = new System.IO.StringReader( content );
          string thisline = null;
          while ( ( thisline = reader.ReadLine() ) != null )
          {
            if ( ! thisline.StartsWith( "---" ) )
              builder.Append( thisline );
          }
          byte[] plainBlock = System.Convert.FromBase64String( builder.ToString() );
          SignedCms signedCms = new SignedCms();
          signedCms.Decode( plainBlock );
          // The decoded certificates replace the collection created above, so nothing from an
          // earlier file remains.
          m_certs = signedCms.Certificates;
        }
        else {
          string msg = "Unknown certificate format: " + certpath;
          log.Error( msg );
          // The exception leaves the handler before m_cert is reassigned, so the previous display
          // stays.
          throw new CryptographicException( msg );
        }

      }
      else
      {
        // Files without a PEM header are handed to the collection import as binary with an empty
        // password.
        byte [] fileContent = System.IO.File.ReadAllBytes ( certpath );
        // ASCII text is used only to find the PEM marker and to rebuild PEM text. Binary files
        // reach Import as the original bytes.
        string look = System.Text.Encoding.ASCII.GetString ( fileContent );
        if ( look.IndexOf("BEGIN CERTIFICATE") < 0 )
        {
          // Covers binary input such as a DER .cer file, using an empty password.
          m_certs.Import ( fileContent, "",
            X509KeyStorageFlags.Exportable );
        }
        else
        {
          // Each BEGIN/END CERTIFICATE block becomes its own certificate, so a PEM file with a
          // whole chain yields several entries. The builder restarts at every BEGIN, so text
          // between blocks is discarded.
          System.IO.StringReader reader = new System.IO.StringReader(look);
          string thisline = "";
          StringBuilder builder = new StringBuilder();
          while((thisline = reader.ReadLine() ) != null)
          {
            if(thisline.IndexOf("BEGIN CERTIFICATE") >= 0)
            {
              builder = new StringBuilder();
              builder.Append(thisline).AppendLine();
            }
            else if(thisline.IndexOf("END CERTIFICATE") >= 0)
            {
              builder.Append(thisline).AppendLine();
              // Each finished block becomes a certificate at its END line and is appended in file
              // order.
              X509Certificate2 cert2 = new X509Certificate2(
                System.Text.Encoding.ASCII.GetBytes(builder.ToString()),
                "",
                X509KeyStorageFlags.Exportable );
              m_certs.Add(cert2);
            }
            else
            {
              // Collects the body lines of the current block.
              builder.Append(thisline).AppendLine();
            }
          }
        }
      }

      // When the chosen certificate has no key, the key comes from a separate PVK file. Cancelling
      // either dialog returns before ShowCertInfo, so the mode does not change to ConfirmImport.
      m_cert = KeyCertUtilities.GetX509Certificate2 ( m_certs );
      // Certificates built from the PEM blocks above carry no key, so this branch runs for them. A
      // PFX or P12 that contains a key skips it.
      if ( m_cert.PrivateKey == null )
      {
        dlg.Title = "Choose a private key file";
        dlg.Filter = "PVK Files (*.pvk)|*.pvk|All Files (*.*)|*.*";
        dlg.DefaultExt = "pvk";

        if ( dlg.ShowDialog ( this ) != DialogResult.OK )
          return;

        PasswordPromptForm passwordform =
          new PasswordPromptForm();
        passwordform.Text = "Please enter the password of the PVK File";
        if ( passwordform.ShowDialog ( this ) != DialogResult.OK )
          return;

        // Reads and decrypts the PVK file with the password just entered.
        EnterpriseDT.Security.Tools.PrivateKeyFile2 pkf =
          EnterpriseDT.Security.Tools.PrivateKeyFile2.CreateFromFile
          ( dlg.FileName, passwordform.Password );
        // Attaches the key to m_cert so that the PFX built in BusyImport_DoWork contains it.
        m_cert.PrivateKey = pkf.RSA;
        // HasPrivateKey confirms that the assignment took effect; the result is only logged.
        if(m_cert.HasPrivateKey)
          log.Debug( "Has private key" );
      }

      // Reached only once a certificate, and a key where one was needed, are in hand.
      ShowCertInfo();
      Set_EditMode ( EditModeType.ConfirmImport );
    }

    private void exportCertificate_LinkClicked ( object sender,
      LinkLabelLinkClickedEventArgs e )
    {

      // The dialog offers PEM, CER, P12 and PFX. The chosen file's extension drives the switch
      // below.
      if ( saveCert.ShowDialog ( this ) != DialogResult.OK )
        return;

      // The file is created before the format is known, so an unrecognized extension or a
      // cancelled password still leaves an empty file behind.
      System.IO.Stream stream = System.IO.File.Create (
         saveCert.FileName );

      // Substring(1) drops the leading dot. For example, ".pfx" becomes "PFX".
      switch ( System.IO.Path.GetExtension(saveCert.FileName).Substring(1).ToUpper() )
      {
        case "P12":
        case "PFX":
          // Prompt for password
          m_passwordForm.Text = "Enter file password";
          if ( m_passwordForm.ShowDialog ( this ) != DialogResult.OK )
            break;
          // Both PFX and P12 are written as PKCS#12, protected with the password just entered.
          byte [] pfx = m_cert.Export ( X509ContentType.Pfx, m_passwordForm.Password );
          stream.Write ( pfx, 0, pfx.Length );
          // The stream is closed again after the switch; closing a Stream twice is allowed.
          stream.Close();
          break;
        case "PEM":
          // PEM holds the same DER bytes as CER, base64-encoded between the armor lines.
          byte [] raw = m_cert.Export (X509ContentType.Cert);
          string base64cert = System.Convert.ToBase64String(raw);
          // The writer wraps the stream, so closing the writer also closes the file.
          System.IO.StreamWriter writer = new System.IO.StreamWriter ( stream );
          writer.WriteLine ( "-----BEGIN CERTIFICATE-----" );
          // Base64 is written in lines of 70 characters. For example, 1000 characters give 14 full
          // lines and one line of 20.
          for ( int i=0; i<base64cert.Length; )
          {
            writer.WriteLine ( base64cert.Substring (i,
              Math.Min ( 70, base64cert.Length-i ) ) );

            i += 70;
          }

          writer.WriteLine ( "-----END CERTIFICATE-----\n" );
          writer.Close();
          break;

        // CER is the raw DER bytes, with no text wrapping.
        case "CER":
          byte [] der = m_cert.Export ( X509ContentType.Cert );
          stream.Write ( der, 0, der.Length );
          break;

        default:
          MsgBox.Show ( this, "The extension was not recognized.  "
            + "Please use one of the supported extensions and "
            + "rename the file later if required.",
            "Cannot Export Certificate", MessageBoxButtons.OK,
            MessageBoxIcon.Error );
          break;
      }
      // Closes the file on every path, including the CER and unrecognized cases, which do not
      // close it themselves.
      stream.Close();
    }

    private void cancel_Click ( object sender, EventArgs e )
    {
      // Anything the worker already stored in the site row stays there; Cancel does not undo it.
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void viewDetails_LinkClicked ( object sender,
      LinkLabelLinkClickedEventArgs e )
    {

      // Shows the subject as the main text and the verbose ToString(true) dump in an expanded
      // panel with no toggle button.
      new EnterpriseDT.Util.MsgBox()
      {
        Title = "Certificate Details",
        Text = m_cert.Subject,
        Detail = m_cert.ToString(true),
        DetailExpanded = true,
        DetailButtonVisible = false,
        Icon = MessageBoxIcon.Asterisk
      }.ShowDialog ( this );
    }

    private void ok_Click ( object sender, EventArgs e )
    {
      // Validation and the warnings about slow key generation apply only to entered details.
      // Confirming an import skips them.
      if ( this.Get_EditMode != EditModeType.ConfirmImport )
      {
        // Validate user input
        string msg = ValidateCertInfo ( Get_EditMode );
        if ( msg.Length > 0 )
        {
          MsgBox.Show ( this, msg, "Invalid certificate data",
            MessageBoxIcon.Error );
          return;
        }
        // Above 8192 bits the warning speaks of hours, and above 4096 bits of minutes. Both
        // generations run to completion once started.
        if ( keySize.Value > 8192 )
        {
          if ( ! MsgBox.Ask ( this,
            "Generation of certificates with very large keys can take "
            + "tens of minutes or even hours.  The process cannot be "
            + "interrupted.  Do you want to proceed?" ) )
          {
            return;
          }
        }
        else if ( keySize.Value > 4096 )
        {
          if ( ! MsgBox.Ask ( this,
            "Generation of certificates with large keys can take "
            + "several minutes.  The process cannot be "
            + "interrupted.  Do you want to proceed?" ) )
          {
            return;
          }
        }
      }

      // The mode is set to Busy* before the worker starts, because DoWork dispatches on it.
      if ( this.Get_EditMode == EditModeType.SelfSignedCert )
      {
        progressBar.Text = "Generating self-signed certificate";
        Set_EditMode ( EditModeType.BusySelfSignedCert );
        // DoWork reads the text boxes on the worker thread. The Busy mode keeps them read-only
        // until the completion handler runs.
        bgWorker.RunWorkerAsync();
      }
      else if ( this.Get_EditMode == EditModeType.CertRequest )
      {
        // Order is password, then key file path, then CSR path. Cancelling any of them returns
        // while still in CertRequest mode. The password travels as the worker argument.
        m_passwordForm.Text = "Enter private key password";
        if ( m_passwordForm.ShowDialog ( this ) != DialogResult.OK )
          return;
        if ( csrPriv.ShowDialog ( this ) != DialogResult.OK )
          return;
        if ( saveCsr.ShowDialog ( this ) != DialogResult.OK )
          return;

        progressBar.Text = "Generating certificate signing request";
        Set_EditMode ( EditModeType.BusyCertRequest );
        bgWorker.RunWorkerAsync(m_passwordForm.Password);
      }
      else if ( this.Get_EditMode == EditModeType.ConfirmImport )
      {
        progressBar.Text = "Saving imported certificate";
        // BusyImport packs m_certs. The import link is disabled in Busy modes, so m_certs cannot
        // be replaced while the worker reads it.
        Set_EditMode ( EditModeType.BusyImport );
        bgWorker.RunWorkerAsync();
      }
    }

    /// <summary>
    /// Any exception thrown by these jobs reaches RunWorkerCompleted as e.Error instead of being
    /// raised here.
    /// </summary>
    private void bgWorker_DoWork ( object sender, System.ComponentModel.DoWorkEventArgs e )
    {
      // Empty, View and the editing modes have no case, so the worker does nothing in them.
      switch ( this.Get_EditMode )
      {
        case EditModeType.BusySelfSignedCert:
          BusySelfSignedCert_DoWork ( e );
          break;

        case EditModeType.BusyImport:
          BusyImport_DoWork ( e );
          break;

        case EditModeType.BusyCertRequest:
          BusyCertRequest_DoWork ( e );
          break;
      }
    }

    /// <summary>
    /// Runs on the UI thread while the mode still names the job that ran, so the branches below can
    /// tell what e.Result holds.
    /// </summary>
    private void bgWorker_RunWorkerCompleted ( object sender,
      System.ComponentModel.RunWorkerCompletedEventArgs e )
    {

      // On failure nothing is stored, and SetSite below restores the view from whatever the site
      // row still holds.
      if ( e.Error != null )
      {
        // Cert creation failed
        MsgBox.ShowAndLog ( this, e.Error.Message, "Error", e.Error, log );
      }
      else if ( this.Get_EditMode == EditModeType.BusyImport ||
        this.Get_EditMode == EditModeType.BusySelfSignedCert )
      {
        // Cert result is PKCS12 store
        GetSite().SSLCertificate = (byte[])e.Result;
      }
      else if ( this.Get_EditMode == EditModeType.BusyCertRequest )
      {
        // Only a message is shown here; the worker has already written the CSR and key files.
        MsgBox.Show ( this,
          "The certificate signing request has been written to:\n" +
          saveCsr.FileName, "Certificate Signing Request Generated",
          MessageBoxIcon.Asterisk );
      }

      // Reloading from the site row moves the mode out of Busy* and makes m_certs and m_cert match
      // the stored bytes.
      SetSite ( GetSite() );
      // When the row holds a certificate this repeats what SetSite has just done. When it holds
      // none, the Empty mode set by SetSite stands.
      if ( ! GetSite().IsSSLCertificateNull() )
      {
        ShowCertInfo();
        Set_EditMode ( EditModeType.View );
      }
    }
    #region DoWork Event Handlers

    /// <summary>
    /// Returns an empty string when the input is valid. Department and state are optional. Field
    /// names in the message come from each control's Tag.
    /// </summary>
    private string ValidateCertInfo ( EditModeType mode )
    {
      // Required fields are gathered first so one message can list them all.
      List<string> emptyFields = new List<string> ();

      if ( commonName.Text.Trim() == "" )
        emptyFields.Add ( (string)commonName.Tag );

      if ( organization.Text.Trim() == "" )
        emptyFields.Add ( (string)organization.Tag );

      if ( locality.Text.Trim() == "" )
        emptyFields.Add ( (string)locality.Tag );

      if ( country.Text.Trim() == "" )
        emptyFields.Add ( (string)country.Tag );

      // Dates and key size are checked only for a self-signed certificate, which is the only mode
      // where they are enabled.
      if ( mode == EditModeType.SelfSignedCert)
      {
        if ( dateFrom.EditValue == null )
          emptyFields.Add ( (string)dateFrom.Tag );
        if ( dateTo.EditValue == null )
          emptyFields.Add ( (string)dateTo.Tag );
        if ( keySize.EditValue == null )
          emptyFields.Add ( (string)keySize.Tag );
      }

      StringBuilder sb = new StringBuilder ();

      // For example, an empty organization and country give the header, then " - organization" and
      // " - country" on new lines, and the two-letter check further down adds its line too.
      if ( emptyFields.Count > 0 )
      {
        sb.Append ( "Please fill in the following fields:" );
        foreach ( string str in emptyFields )
          sb.AppendFormat ( "\n - {0}", str );
      }

      // Equal dates count as invalid, because the test uses >=.
      if ( mode == EditModeType.SelfSignedCert && dateFrom.DateTime >= dateTo.DateTime )
      {
        sb.Append ( "\nThe 'valid-from' date must be before the 'valid-to' date." );

        // The spinner holds a decimal, so EditValue is unboxed as decimal before the conversion.
        int keysize = decimal.ToInt32 ( (decimal)keySize.EditValue );
        // A default RSA provider is created only to read the key-size range it reports; the first
        // entry supplies the minimum and maximum.
        RSACryptoServiceProvider prov = new RSACryptoServiceProvider ();
        if ( prov.LegalKeySizes.Length > 0 )
        {
          KeySizes ks = prov.LegalKeySizes[0];
          if ( keysize < ks.MinSize )
            sb.AppendFormat ( "\nYour cryptographic provider doesn't " +
              "support key-sizes less than {0}.", ks.MinSize );
          if ( keysize > ks.MaxSize )
            sb.AppendFormat ( "\nYour cryptographic provider doesn't " +
              "support key-sizes more than {0}.", ks.MinSize );
        }
      }

      // Checked in every mode, including CSR, and counts characters, not letters.
      if ( country.Text.Length != 2 )
      {
        sb.Append ( "\nThe 'country' field must contain exactly two letters " +
        "as per ISO 3166 country codes." );
      }

      // Lines after the field list begin with a newline, so when no field is missing the message
      // starts with a blank line.
      return sb.ToString();
    }
    /// <summary>
    /// Reads the field values and builds a PKCS#12 blob. The completion handler stores that blob in
    /// the site row.
    /// </summary>
    private void BusySelfSignedCert_DoWork ( System.ComponentModel.DoWorkEventArgs e )
    {
      // Runs on the worker thread and reads the text boxes directly, while the Busy mode keeps
      // them read-only.
      CertificateInfo info = new CertificateInfo();
      info.CommonName = commonName.Text;
      info.Organization = organization.Text;
      info.OrganizationalUnit = organizationalUnit.Text;
      info.Locality = locality.Text;
      // Street always gets this fixed text, because the form has no street field.
      info.Street = "Street";
      info.State = state.Text;
      info.Country = country.Text;
      info.NotBefore = dateFrom.DateTime;
      info.NotAfter = dateTo.DateTime;
      // Unboxed the same way as in ValidateCertInfo. The spinner allows 384 to 16384 in steps of
      // 8.
      info.KeySize = decimal.ToInt32 ( (decimal)keySize.EditValue );

      // The completion handler casts this result to byte[] and stores it in the site row.
      e.Result = KeyCertUtilities.GenerateSelfSignedPfx ( info );
    }

    /// <summary>
    /// Packs the whole imported collection, including any attached key, into the bytes stored for
    /// the site.
    /// </summary>
    private void BusyImport_DoWork ( System.ComponentModel.DoWorkEventArgs e )
    {
      // Reads m_certs on the worker thread; the result becomes the site's stored certificate
      // bytes.
      e.Result = KeyCertUtilities.ExportPfxCollection ( m_certs );
    }

    private void BusyCertRequest_DoWork ( System.ComponentModel.DoWorkEventArgs e )
    {
      // The password arrives as the worker argument passed in ok_Click.
      string password = (string) e.Argument;

      log.Debug( "Generating RSA keypair" );

      // The CSR key is always 2048 bits, whatever the key-size field holds. The key is not kept in
      // the CSP, so the PVK file written next is its only copy.
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048);
      rsa.PersistKeyInCsp = false;

      EnterpriseDT.Security.Tools.PrivateKeyFile2 priv2 =
        new EnterpriseDT.Security.Tools.PrivateKeyFile2();
      priv2.RSA = rsa;
      priv2.KeyType = 1;
      // The private key is saved before the CSR is built. If generation fails later, the key file
      // already exists.
      priv2.Save ( csrPriv.FileName, password );

      EnterpriseDT.Mentalis.Security.Tools.X509DistinguishedName dn =
        new EnterpriseDT.Mentalis.Security.Tools.X509DistinguishedName();
      dn.CommonName = commonName.Text;
      dn.Organization = organization.Text;
      dn.OrganizationalUnit = organizationalUnit.Text;
      dn.Locality = locality.Text;
      dn.State = state.Text;
      dn.Country = country.Text;

      log.Debug( "Generating CSR" );

      // Built from the same RSA key saved above and the entered subject; no street value is set in
      // the name.
      byte[] csr =
        EnterpriseDT.Net.FtpServer.Utility.CertificateRequestGenerator.
        GenerateCsr ( rsa, dn );

      // WriteAllBytes replaces any existing file at that path.
      System.IO.File.WriteAllBytes ( saveCsr.FileName, csr );

    }
    #endregion
    private void flagLink_LinkClicked ( object sender,
      LinkLabelLinkClickedEventArgs e )
    {
      // Opens the ISO 3166 code list in the default browser, for the two-letter country code.
      System.Diagnostics.Process.Start ( "http://www.iso.org/iso/country_codes/iso_3166_code_lists/" +
      "country_names_and_code_elements.htm" );
    }

    /// <summary>
    /// Disposes the designer container if there is one, then lets Form dispose its child controls.
    /// </summary>
    protected override void Dispose ( bool disposing )
    {
      if ( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose ( disposing );
    }

    /// <summary>
    /// Creates and lays out the controls and sets each text box's Tag for validation messages. It
    /// also sets the key-size spinner's range and its starting 1024 and the save dialogs' filters,
    /// then wires the link, button and worker events.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelControl1 = new PanelControl();
      this.linkLabel1 = new LinkLabel();
      this.progressBar = new MarqueeProgressBarControl();
      this.generateCSR = new LinkLabel();
      this.keySize = new SpinEdit();
      this.keySizeDesc = new LabelControl();
      this.keySizeLabel = new LabelControl();
      this.viewDetails = new LinkLabel();
      this.dateTo = new DateEdit();
      this.dateFrom = new DateEdit();
      this.dateToDesc = new LabelControl();
      this.dateFromDesc = new LabelControl();
      this.dateToLabel = new LabelControl();
      this.dateFromLabel = new LabelControl();
      this.exportCertificate = new LinkLabel();
      this.importCertificate = new LinkLabel();
      this.newCertificate = new LinkLabel();
      this.cancel = new SimpleButton();
      this.ok = new SimpleButton();
      this.labelControl17 = new LabelControl();
      this.labelControl19 = new LabelControl();
      this.labelControl20 = new LabelControl();
      this.labelControl21 = new LabelControl();
      this.labelControl22 = new LabelControl();
      this.labelControl15 = new LabelControl();
      this.labelControl14 = new LabelControl();
      this.labelControl13 = new LabelControl();
      this.labelControl11 = new LabelControl();
      this.labelControl10 = new LabelControl();
      this.labelControl9 = new LabelControl();
      this.labelControl8 = new LabelControl();
      this.country = new TextEdit();
      this.labelControl7 = new LabelControl();
      this.labelControl5 = new LabelControl();
      this.labelControl4 = new LabelControl();
      this.labelControl3 = new LabelControl();
      this.state = new TextEdit();
      this.locality = new TextEdit();
      this.organizationalUnit = new TextEdit();
      this.organization = new TextEdit();
      this.labelControl2 = new LabelControl();
      this.commonName = new TextEdit();
      this.saveCert = new SaveFileDialog();
      this.bgWorker = new System.ComponentModel.BackgroundWorker();
      this.csrPriv = new SaveFileDialog();
      this.saveCsr = new SaveFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.keySize.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.country.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.state.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.locality.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationalUnit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.organization.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.commonName.Properties)).BeginInit();
      this.SuspendLayout();
      //
      // panelControl1
      //
      this.panelControl1.Controls.Add(this.linkLabel1);
      this.panelControl1.Controls.Add(this.progressBar);
      this.panelControl1.Controls.Add(this.generateCSR);
      this.panelControl1.Controls.Add(this.keySize);
      this.panelControl1.Controls.Add(this.keySizeDesc);
      this.panelControl1.Controls.Add(this.keySizeLabel);
      this.panelControl1.Controls.Add(this.viewDetails);
      this.panelControl1.Controls.Add(this.dateTo);
      this.panelControl1.Controls.Add(this.dateFrom);
      this.panelControl1.Controls.Add(this.dateToDesc);
      this.panelControl1.Controls.Add(this.dateFromDesc);
      this.panelControl1.Controls.Add(this.dateToLabel);
      this.panelControl1.Controls.Add(this.dateFromLabel);
      this.panelControl1.Controls.Add(this.exportCertificate);
      this.panelControl1.Controls.Add(this.importCertificate);
      this.panelControl1.Controls.Add(this.newCertificate);
      this.panelControl1.Controls.Add(this.cancel);
      this.panelControl1.Controls.Add(this.ok);
      this.panelControl1.Controls.Add(this.labelControl17);
      this.panelControl1.Controls.Add(this.labelControl19);
      this.panelControl1.Controls.Add(this.labelControl20);
      this.panelControl1.Controls.Add(this.labelControl21);
      this.panelControl1.Controls.Add(this.labelControl22);
      this.panelControl1.Controls.Add(this.labelControl15);
      this.panelControl1.Controls.Add(this.labelControl14);
      this.panelControl1.Controls.Add(this.labelControl13);
      this.panelControl1.Controls.Add(this.labelControl11);
      this.panelControl1.Controls.Add(this.labelControl10);
      this.panelControl1.Controls.Add(this.labelControl9);
      this.panelControl1.Controls.Add(this.labelControl8);
      this.panelControl1.Controls.Add(this.country);
      this.panelControl1.Controls.Add(this.labelControl7);
      this.panelControl1.Controls.Add(this.labelControl5);
      this.panelControl1.Controls.Add(this.labelControl4);
      this.panelControl1.Controls.Add(this.labelControl3);
      this.panelControl1.Controls.Add(this.state);
      this.panelControl1.Controls.Add(this.locality);
      this.panelControl1.Controls.Add(this.organizationalUnit);
      this.panelControl1.Controls.Add(this.organization);
      this.panelControl1.Controls.Add(this.labelControl2);
      this.panelControl1.Controls.Add(this.commonName);
      this.panelControl1.Dock = DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(545, 365);
      this.panelControl1.TabIndex = 0;
      //
      // linkLabel1
      //
      this.linkLabel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.linkLabel1.AutoSize = true;
      this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.linkLabel1.Location = new System.Drawing.Point(298, 145);
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.Size = new System.Drawing.Size(154, 13);
      this.linkLabel1.TabIndex = 99;
      this.linkLabel1.TabStop = true;
      this.linkLabel1.Text = "Two-letter code of your country";
      this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.flagLink_LinkClicked);
      //
      // progressBar
      //
      this.progressBar.Dock = DockStyle.Bottom;
      this.progressBar.EditValue = "";
      this.progressBar.Location = new System.Drawing.Point(2, 340);
      this.progressBar.Name = "progressBar";
      this.progressBar.Properties.ReadOnly = true;
      this.progressBar.Properties.ShowTitle = true;
      this.progressBar.Size = new System.Drawing.Size(541, 23);
      this.progressBar.TabIndex = 98;
      this.progressBar.Visible = false;
      //
      // generateCSR
      //
      this.generateCSR.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.generateCSR.AutoSize = true;
      this.generateCSR.Enabled = false;
      this.generateCSR.Location = new System.Drawing.Point(9, 283);
      this.generateCSR.Name = "generateCSR";
      this.generateCSR.Size = new System.Drawing.Size(214, 13);
      this.generateCSR.TabIndex = 13;
      this.generateCSR.TabStop = true;
      this.generateCSR.Text = "Generate a certificate signing request (CSR)";
      this.generateCSR.LinkClicked += new LinkLabelLinkClickedEventHandler(this.generateCSR_LinkClicked);
      //
      // keySize
      //
      this.keySize.EditValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
      this.keySize.Location = new System.Drawing.Point(136, 219);
      this.keySize.Name = "keySize";
      this.keySize.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.keySize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.keySize.Properties.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
      this.keySize.Properties.IsFloatValue = false;
      this.keySize.Properties.Mask.EditMask = "N00";
      this.keySize.Properties.MaxValue = new decimal(new int[] {
            16384,
            0,
            0,
            0});
      this.keySize.Properties.MinValue = new decimal(new int[] {
            384,
            0,
            0,
            0});
      this.keySize.Size = new System.Drawing.Size(100, 20);
      this.keySize.TabIndex = 10;
      //
      // keySizeDesc
      //
      this.keySizeDesc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.keySizeDesc.Location = new System.Drawing.Point(301, 222);
      this.keySizeDesc.Name = "keySizeDesc";
      this.keySizeDesc.Size = new System.Drawing.Size(122, 13);
      this.keySizeDesc.TabIndex = 94;
      this.keySizeDesc.Text = "Number of bits in the key";
      //
      // keySizeLabel
      //
      this.keySizeLabel.Location = new System.Drawing.Point(12, 223);
      this.keySizeLabel.Name = "keySizeLabel";
      this.keySizeLabel.Size = new System.Drawing.Size(40, 13);
      this.keySizeLabel.TabIndex = 92;
      this.keySizeLabel.Text = "Key-size";
      //
      // viewDetails
      //
      this.viewDetails.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.viewDetails.AutoSize = true;
      this.viewDetails.Enabled = false;
      this.viewDetails.Location = new System.Drawing.Point(9, 249);
      this.viewDetails.Name = "viewDetails";
      this.viewDetails.Size = new System.Drawing.Size(112, 13);
      this.viewDetails.TabIndex = 11;
      this.viewDetails.TabStop = true;
      this.viewDetails.Text = "View certificate details";
      this.viewDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(this.viewDetails_LinkClicked);
      //
      // dateTo
      //
      this.dateTo.EditValue = null;
      this.dateTo.Enabled = false;
      this.dateTo.Location = new System.Drawing.Point(136, 194);
      this.dateTo.Name = "dateTo";
      this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.dateTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dateTo.Size = new System.Drawing.Size(100, 20);
      this.dateTo.TabIndex = 9;
      this.dateTo.Tag = "valid to";
      //
      // dateFrom
      //
      this.dateFrom.EditValue = null;
      this.dateFrom.Enabled = false;
      this.dateFrom.Location = new System.Drawing.Point(136, 169);
      this.dateFrom.Name = "dateFrom";
      this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.dateFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dateFrom.Size = new System.Drawing.Size(100, 20);
      this.dateFrom.TabIndex = 8;
      this.dateFrom.Tag = "valid from";
      //
      // dateToDesc
      //
      this.dateToDesc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.dateToDesc.Location = new System.Drawing.Point(301, 197);
      this.dateToDesc.Name = "dateToDesc";
      this.dateToDesc.Size = new System.Drawing.Size(173, 13);
      this.dateToDesc.TabIndex = 42;
      this.dateToDesc.Text = "The certificate is valid until this date";
      //
      // dateFromDesc
      //
      this.dateFromDesc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.dateFromDesc.Location = new System.Drawing.Point(301, 171);
      this.dateFromDesc.Name = "dateFromDesc";
      this.dateFromDesc.Size = new System.Drawing.Size(175, 13);
      this.dateFromDesc.TabIndex = 41;
      this.dateFromDesc.Text = "The certificate is valid from this date";
      //
      // dateToLabel
      //
      this.dateToLabel.Location = new System.Drawing.Point(12, 197);
      this.dateToLabel.Name = "dateToLabel";
      this.dateToLabel.Size = new System.Drawing.Size(45, 13);
      this.dateToLabel.TabIndex = 38;
      this.dateToLabel.Text = "Valid until";
      //
      // dateFromLabel
      //
      this.dateFromLabel.Location = new System.Drawing.Point(12, 171);
      this.dateFromLabel.Name = "dateFromLabel";
      this.dateFromLabel.Size = new System.Drawing.Size(47, 13);
      this.dateFromLabel.TabIndex = 36;
      this.dateFromLabel.Text = "Valid from";
      //
      // exportCertificate
      //
      this.exportCertificate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.exportCertificate.AutoSize = true;
      this.exportCertificate.Enabled = false;
      this.exportCertificate.Location = new System.Drawing.Point(9, 317);
      this.exportCertificate.Name = "exportCertificate";
      this.exportCertificate.Size = new System.Drawing.Size(177, 13);
      this.exportCertificate.TabIndex = 15;
      this.exportCertificate.TabStop = true;
      this.exportCertificate.Text = "Export the current certificate to a file";
      this.exportCertificate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.exportCertificate_LinkClicked);
      //
      // importCertificate
      //
      this.importCertificate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.importCertificate.AutoSize = true;
      this.importCertificate.Location = new System.Drawing.Point(9, 300);
      this.importCertificate.Name = "importCertificate";
      this.importCertificate.Size = new System.Drawing.Size(142, 13);
      this.importCertificate.TabIndex = 14;
      this.importCertificate.TabStop = true;
      this.importCertificate.Text = "Import a certificate from a file";
      this.importCertificate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.importCertificate_LinkClicked);
      //
      // newCertificate
      //
      this.newCertificate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.newCertificate.AutoSize = true;
      this.newCertificate.Enabled = false;
      this.newCertificate.Location = new System.Drawing.Point(9, 266);
      this.newCertificate.Name = "newCertificate";
      this.newCertificate.Size = new System.Drawing.Size(172, 13);
      this.newCertificate.TabIndex = 12;
      this.newCertificate.TabStop = true;
      this.newCertificate.Text = "Create a new self-signed certificate";
      this.newCertificate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.newCertificate_LinkClicked);
      //
      // cancel
      //
      this.cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.cancel.Location = new System.Drawing.Point(452, 310);
      this.cancel.Name = "cancel";
      this.cancel.Size = new System.Drawing.Size(75, 23);
      this.cancel.TabIndex = 17;
      this.cancel.Text = "Cancel";
      this.cancel.Click += new EventHandler(this.cancel_Click);
      //
      // ok
      //
      this.ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.ok.Location = new System.Drawing.Point(371, 310);
      this.ok.Name = "ok";
      this.ok.Size = new System.Drawing.Size(75, 23);
      this.ok.TabIndex = 16;
      this.ok.Text = "OK";
      this.ok.Visible = false;
      this.ok.Click += new EventHandler(this.ok_Click);
      //
      // labelControl17
      //
      this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.labelControl17.Location = new System.Drawing.Point(301, 119);
      this.labelControl17.Name = "labelControl17";
      this.labelControl17.Size = new System.Drawing.Size(200, 13);
      this.labelControl17.TabIndex = 27;
      this.labelControl17.Text = "Name of your state or province (optional)";
      //
      // labelControl19
      //
      this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.labelControl19.Location = new System.Drawing.Point(301, 62);
      this.labelControl19.Name = "labelControl19";
      this.labelControl19.Size = new System.Drawing.Size(209, 26);
      this.labelControl19.TabIndex = 25;
      this.labelControl19.Text = "Name of your department or organizational\r\nunit (optional)";
      //
      // labelControl20
      //
      this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.labelControl20.Location = new System.Drawing.Point(301, 41);
      this.labelControl20.Name = "labelControl20";
      this.labelControl20.Size = new System.Drawing.Size(187, 13);
      this.labelControl20.TabIndex = 24;
      this.labelControl20.Text = "Name of your company or organization";
      //
      // labelControl21
      //
      this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.labelControl21.Location = new System.Drawing.Point(301, 93);
      this.labelControl21.Name = "labelControl21";
      this.labelControl21.Size = new System.Drawing.Size(164, 13);
      this.labelControl21.TabIndex = 23;
      this.labelControl21.Text = "Name of your city / town / locality";
      //
      // labelControl22
      //
      this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
      this.labelControl22.Location = new System.Drawing.Point(301, 15);
      this.labelControl22.Name = "labelControl22";
      this.labelControl22.Size = new System.Drawing.Size(215, 13);
      this.labelControl22.TabIndex = 22;
      this.labelControl22.Text = "Usually the fully qualified name of the server";
      //
      // labelControl15
      //
      this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl15.Location = new System.Drawing.Point(242, 145);
      this.labelControl15.Name = "labelControl15";
      this.labelControl15.Size = new System.Drawing.Size(18, 13);
      this.labelControl15.TabIndex = 21;
      this.labelControl15.Text = "= C";
      //
      // labelControl14
      //
      this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl14.Location = new System.Drawing.Point(242, 119);
      this.labelControl14.Name = "labelControl14";
      this.labelControl14.Size = new System.Drawing.Size(23, 13);
      this.labelControl14.TabIndex = 20;
      this.labelControl14.Text = "= ST";
      //
      // labelControl13
      //
      this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl13.Location = new System.Drawing.Point(242, 93);
      this.labelControl13.Name = "labelControl13";
      this.labelControl13.Size = new System.Drawing.Size(16, 13);
      this.labelControl13.TabIndex = 19;
      this.labelControl13.Text = "= L";
      //
      // labelControl11
      //
      this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl11.Location = new System.Drawing.Point(242, 67);
      this.labelControl11.Name = "labelControl11";
      this.labelControl11.Size = new System.Drawing.Size(26, 13);
      this.labelControl11.TabIndex = 17;
      this.labelControl11.Text = "= OU";
      //
      // labelControl10
      //
      this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl10.Location = new System.Drawing.Point(242, 41);
      this.labelControl10.Name = "labelControl10";
      this.labelControl10.Size = new System.Drawing.Size(19, 13);
      this.labelControl10.TabIndex = 16;
      this.labelControl10.Text = "= O";
      //
      // labelControl9
      //
      this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl9.Location = new System.Drawing.Point(242, 15);
      this.labelControl9.Name = "labelControl9";
      this.labelControl9.Size = new System.Drawing.Size(25, 13);
      this.labelControl9.TabIndex = 15;
      this.labelControl9.Text = "= CN";
      //
      // labelControl8
      //
      this.labelControl8.Location = new System.Drawing.Point(12, 145);
      this.labelControl8.Name = "labelControl8";
      this.labelControl8.Size = new System.Drawing.Size(39, 13);
      this.labelControl8.TabIndex = 14;
      this.labelControl8.Text = "Country";
      //
      // country
      //
      this.country.Location = new System.Drawing.Point(136, 142);
      this.country.Name = "country";
      this.country.Size = new System.Drawing.Size(100, 20);
      this.country.TabIndex = 7;
      this.country.Tag = "country";
      //
      // labelControl7
      //
      this.labelControl7.Location = new System.Drawing.Point(12, 119);
      this.labelControl7.Name = "labelControl7";
      this.labelControl7.Size = new System.Drawing.Size(71, 13);
      this.labelControl7.TabIndex = 12;
      this.labelControl7.Text = "State/Province";
      //
      // labelControl5
      //
      this.labelControl5.Location = new System.Drawing.Point(12, 67);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(57, 13);
      this.labelControl5.TabIndex = 10;
      this.labelControl5.Text = "Department";
      //
      // labelControl4
      //
      this.labelControl4.Location = new System.Drawing.Point(12, 41);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(61, 13);
      this.labelControl4.TabIndex = 9;
      this.labelControl4.Text = "Organization";
      //
      // labelControl3
      //
      this.labelControl3.Location = new System.Drawing.Point(12, 93);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(49, 13);
      this.labelControl3.TabIndex = 8;
      this.labelControl3.Text = "City/Town";
      //
      // state
      //
      this.state.Location = new System.Drawing.Point(136, 116);
      this.state.Name = "state";
      this.state.Size = new System.Drawing.Size(100, 20);
      this.state.TabIndex = 6;
      this.state.Tag = "state/province";
      //
      // locality
      //
      this.locality.Location = new System.Drawing.Point(136, 90);
      this.locality.Name = "locality";
      this.locality.Size = new System.Drawing.Size(100, 20);
      this.locality.TabIndex = 5;
      this.locality.Tag = "city/town";
      //
      // organizationalUnit
      //
      this.organizationalUnit.Location = new System.Drawing.Point(136, 64);
      this.organizationalUnit.Name = "organizationalUnit";
      this.organizationalUnit.Size = new System.Drawing.Size(100, 20);
      this.organizationalUnit.TabIndex = 3;
      this.organizationalUnit.Tag = "department";
      //
      // organization
      //
      this.organization.Location = new System.Drawing.Point(136, 38);
      this.organization.Name = "organization";
      this.organization.Size = new System.Drawing.Size(100, 20);
      this.organization.TabIndex = 2;
      this.organization.Tag = "organization";
      //
      // labelControl2
      //
      this.labelControl2.Location = new System.Drawing.Point(12, 15);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(103, 13);
      this.labelControl2.TabIndex = 2;
      this.labelControl2.Text = "Server name/address";
      //
      // commonName
      //
      this.commonName.Location = new System.Drawing.Point(136, 12);
      this.commonName.Name = "commonName";
      this.commonName.Size = new System.Drawing.Size(100, 20);
      this.commonName.TabIndex = 1;
      this.commonName.Tag = "Server name/address";
      //
      // saveCert
      //
      this.saveCert.DefaultExt = "*.pem";
      this.saveCert.Filter = "OpenSSL PEM File (*.pem)|*.pem|Canonical Encoding Rules File (*.cer)|*.cer|PKCS#12 File (*.p12)|*.p12|Personal Information Exchange File (*.pfx)|*.pfx";
      this.saveCert.Title = "Enter name of certificate file";
      //
      // bgWorker
      //
      this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
      this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
      //
      // csrPriv
      //
      this.csrPriv.DefaultExt = "*.pvk";
      this.csrPriv.Filter = "RSA Private Key File (*.pvk)|*.pvk";
      this.csrPriv.Title = "Enter name of private key file";
      //
      // saveCsr
      //
      this.saveCsr.DefaultExt = "*.csr";
      this.saveCsr.Filter = "Certificate signing request (*.csr)|*.csr";
      this.saveCsr.Title = "Enter name of certificate signing request file";
      //
      // CertForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(545, 365);
      this.ControlBox = false;
      this.Controls.Add(this.panelControl1);
      this.Name = "CertForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Server Certificate";
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.keySize.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.country.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.state.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.locality.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationalUnit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.organization.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.commonName.Properties)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
