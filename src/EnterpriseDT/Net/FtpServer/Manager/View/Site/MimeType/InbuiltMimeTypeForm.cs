/*
 * Shows a fixed, read-only table of file extensions and the MIME types they map to, with a Close
 * button that also answers Esc.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType
{
	/// <summary>
	/// Shows the MIME types the server maps without custom entries.
	/// </summary>
	public class InbuiltMimeTypeForm : Form
	{
		/// <summary>
		/// Shared by every instance of the form. As the grid's DataSource, its columns are
		/// generated from MimeTypeDefinition's public properties, with one row per entry.
		/// </summary>
		private static readonly MimeTypeDefinition[] inbuiltTypes = new MimeTypeDefinition[] {
			new MimeTypeDefinition(".htm", "text/html"), new MimeTypeDefinition(".html", "text/html"),
			new MimeTypeDefinition(".txt", "text/plain"), new MimeTypeDefinition(".css", "text/css"),
			new MimeTypeDefinition(".js", "application/javascript"), new MimeTypeDefinition(".json", "application/json"),
			new MimeTypeDefinition(".xml", "text/xml"), new MimeTypeDefinition(".gif", "image/gif"),
			new MimeTypeDefinition(".jpg", "image/jpeg"), new MimeTypeDefinition(".jpeg", "image/jpeg"),
			new MimeTypeDefinition(".png", "image/png"), new MimeTypeDefinition(".ico", "image/x-icon"),
			new MimeTypeDefinition(".pdf", "application/pdf"), new MimeTypeDefinition(".zip", "application/zip"),
		};

		public InbuiltMimeTypeForm()
		{
			Text = "Built-in MIME Types";
			ClientSize = new Size(320, 360);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			// The grid is read-only and has no new-row line, so the list can't be changed here.
			// Fill sizing splits the width between the columns.
			DataGridView grid = new DataGridView { Name = "types", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			grid.DataSource = inbuiltTypes;
			Button close = new Button { Name = "close", Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(grid);
			// The grid is added before the bottom-docked button, so the button takes its strip
			// first and the grid fills the rest.
			Controls.Add(close);
			// Esc presses Close, and its OK result ends the dialog.
			CancelButton = close;
		}
	}
}
