/*
 * Handles the site settings grid for a site row. It exposes deferred step sequences for enabling a
 * server and for IP filter actions, and opens a modal editor for the HTML folder listing and error
 * templates. It also validates edits to port rows, the sharing switch and the ZIP-folder suffix. A
 * template stored as null is shown and edited as a built-in default text. EditTemplate and
 * OnCustomDisplayText both pick which template they handle from the grid's focused row and repeat
 * the same default strings, so those strings must be changed together. EnsureSftpAndHttps is
 * static and asks through the main form, so it can run without an instance of this control.
 */
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Util;
using System; 
using log4net;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid.Rows;
using EnterpriseDT.Net.FtpServer.Utility;
using DevExpress.XtraEditors;
using EnterpriseDT.Net.FtpServer.Config;
using DevExpress.XtraEditors.Repository;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.FileSystem;
using DevExpress.XtraGrid;
using FastColoredTextBoxNS;
using DevExpress.XtraBars;
using SiteRow = EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow;
namespace SiteConfigPanels { 
    partial class SiteConfigControl : SiteConfigControlBase, ICompactible { 

/// <summary>
/// Passes serverName and enable unchanged to enumSetServerEnabled; being virtual, a subclass may
/// supply a different sequence of steps.
/// </summary>
public virtual IEnumerable<RunInfo> EnumerateRunInfo(string serverName, bool enable) {
    // Deferred: nothing runs until the caller enumerates the steps.
    return enumSetServerEnabled(serverName, enable);
}

/// <summary>
/// Overload for the case with no mask and no deny-all fallback. It forwards to the virtual
/// three-argument form, so overriding that one also changes what this returns.
/// </summary>
public virtual IEnumerable<RunInfo> ListRunInfo(IPFilterAction action) {
    return ListRunInfo(action, null, false);
}

/// <summary>
/// The mask and addDenyAllFallback values are handed unchanged to filterAction, which decides what
/// they mean.
/// </summary>
public virtual IEnumerable<RunInfo> ListRunInfo(IPFilterAction action, string mask, bool addDenyAllFallback) {
    // Like EnumerateRunInfo, nothing runs until the caller enumerates the steps.
    return filterAction(action, mask, addDenyAllFallback);
}

#region macros for templates
//=============================================================================

void EditTemplate(object s, ButtonPressedEventArgs a) { 
    // The template is chosen by the grid's focused row, not by the sender, so any focused row
    // other than htmlListingRow edits the error template.
    HtmlTemplateForm templateForm = new HtmlTemplateForm();
    // Both branches below assign this array, so it is never null when the loop registers the
    // macros.
    Controls2.Placeholder[] macros = null;
    if (settingsGrid.FocusedRow == htmlListingRow) { 
        templateForm.Text = "HTML Folder Listing Template";
        templateForm.SetMode(listingMacros);
        // A null stored template opens as the same text that DefaultTemplate receives, so the
        // write-back below can tell whether an unchanged default was confirmed.
        templateForm.Template = SelectedRow.IsHTMLListingTemplateNull() ? "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.2 Final//EN\">\r\n<html>\r\n<head>\r\n<title>\r\nIndex of %FolderPath%</title>\r\n</head>\r\n<body>\r\n<h1>Index of %FolderPath%</h1>\r\n<pre>\r\n%Name,-Max(FileName)%    Last modified            Size      Description\r\n\r\n<a href=\"..\">Parent Directory</a>\r\n%EntryBegin%<a href=\"%FileName%\">%FileName%</a>%,Pad(FileName)%    %FileModified,-25:yyyy-MM-dd hh:mm%%FileLength,-10%\r\n%EntryEnd%</pre>\r\n\r\n<address>In the %TimeZoneName% Zone (GMT %TimeZoneOffset:+#;-#;0%)</address><FORM METHOD=POST ENCTYPE=\"multipart/form-data\" ACTION=\".\"><INPUT TYPE=FILE NAME=\"upfile\"><INPUT TYPE=SUBMIT VALUE=\"Upload File\"></FORM>\r\n</body>\r\n</html>" : SelectedRow.HTMLListingTemplate;
        templateForm.DefaultTemplate = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.2 Final//EN\">\r\n<html>\r\n<head>\r\n<title>\r\nIndex of %FolderPath%</title>\r\n</head>\r\n<body>\r\n<h1>Index of %FolderPath%</h1>\r\n<pre>\r\n%Name,-Max(FileName)%    Last modified            Size      Description\r\n\r\n<a href=\"..\">Parent Directory</a>\r\n%EntryBegin%<a href=\"%FileName%\">%FileName%</a>%,Pad(FileName)%    %FileModified,-25:yyyy-MM-dd hh:mm%%FileLength,-10%\r\n%EntryEnd%</pre>\r\n\r\n<address>In the %TimeZoneName% Zone (GMT %TimeZoneOffset:+#;-#;0%)</address><FORM METHOD=POST ENCTYPE=\"multipart/form-data\" ACTION=\".\"><INPUT TYPE=FILE NAME=\"upfile\"><INPUT TYPE=SUBMIT VALUE=\"Upload File\"></FORM>\r\n</body>\r\n</html>";
        // Five fixed entries give the form something to render the listing against: three folders
        // with length 0 and two files, one of 29942 bytes and one of 42389323.
        templateForm.SetSampleData(new VirtualFileInfo[] { 
            new VirtualFileInfo("ASubfolder/", true, 0, new DateTime(2012, 5, 5, 5, 5, 5), new DateTime(2012, 10, 8, 16, 37, 11), null),
            new VirtualFileInfo("AnotherSubfolder/", true, 0, new DateTime(2012, 1, 1, 1, 1, 1), new DateTime(2012, 10, 11, 2, 54, 22), null),
            new VirtualFileInfo("YetAnotherSubfolder/", true, 0, new DateTime(2012, 2, 2, 2, 2, 2), new DateTime(2012, 10, 11, 2, 56, 33), null),
            new VirtualFileInfo("OneFile.ext", false, 29942, new DateTime(2012, 3, 3, 3, 3, 3), new DateTime(2012, 10, 10, 5, 13, 44), null),
            new VirtualFileInfo("AnotherFile.ext", false, 42389323, new DateTime(2012, 4, 4, 4, 4, 4), new DateTime(2012, 11, 12, 2, 45, 55), null)
        });
        // The listing template gets the per-entry EntryBegin and EntryEnd markers plus file,
        // folder and time-zone tokens.
        macros = new Controls2.Placeholder[] {
            EventLogPlaceholders.PlaceholderTokens.EntryBegin, EventLogPlaceholders.PlaceholderTokens.EntryEnd, EventLogPlaceholders.PlaceholderTokens.FileCreated, EventLogPlaceholders.PlaceholderTokens.FileGroup, EventLogPlaceholders.PlaceholderTokens.FileLength, EventLogPlaceholders.PlaceholderTokens.FileModified, EventLogPlaceholders.PlaceholderTokens.FileName, EventLogPlaceholders.PlaceholderTokens.FileOwner, EventLogPlaceholders.PlaceholderTokens.FilePath, EventLogPlaceholders.PlaceholderTokens.FilePermissions, EventLogPlaceholders.PlaceholderTokens.FileType, EventLogPlaceholders.PlaceholderTokens.FolderName, EventLogPlaceholders.PlaceholderTokens.FolderPath, EventLogPlaceholders.PlaceholderTokens.TimeZoneName, EventLogPlaceholders.PlaceholderTokens.TimeZoneOffset 
        };
    }
    else { 
        templateForm.Text = "Error Template";
        templateForm.SetMode(errorMacros);
        templateForm.Template = SelectedRow.IsHTMLErrorTemplateNull() ? "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.2 Final//EN\">\r\n<html>\r\n<head>\r\n" +
            "  <title>%ErrorCode% %ErrorName%</title>\r\n</head>\r\n<body>\r\n" +
            "  <h1>%ErrorCode% %ErrorName%</h1>\r\n" +
            "  <p>Error while accessing URL: %ErrorMessage%</p>\r\n" +
            "  <script>\r\n" +
            "    if (%ErrorCode%==401 || %ErrorCode%==403)\r\n\t{\r\n" +
            "\t  document.write(\"<p>Redirecting to home-folder: <a href='%UserHomePath%'>%UserHomePath%</a></p>\\n\");\r\n" +
            "\t  setTimeout(\"window.location='%UserHomePath%';\", 1000);\r\n\t}\r\n" +
            "  </script>\r\n" +
            "</body>\r\n</html>\r\n" : SelectedRow.HTMLErrorTemplate;
        templateForm.DefaultTemplate = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.2 Final//EN\">\r\n<html>\r\n<head>\r\n" +
            "  <title>%ErrorCode% %ErrorName%</title>\r\n</head>\r\n<body>\r\n" +
            "  <h1>%ErrorCode% %ErrorName%</h1>\r\n" +
            "  <p>Error while accessing URL: %ErrorMessage%</p>\r\n" +
            "  <script>\r\n" +
            "    if (%ErrorCode%==401 || %ErrorCode%==403)\r\n\t{\r\n" +
            "\t  document.write(\"<p>Redirecting to home-folder: <a href='%UserHomePath%'>%UserHomePath%</a></p>\\n\");\r\n" +
            "\t  setTimeout(\"window.location='%UserHomePath%';\", 1000);\r\n\t}\r\n" +
            "  </script>\r\n" +
            "</body>\r\n</html>\r\n";
        // The error template gets no per-entry or file tokens; instead it has the error fields and
        // UserHomePath, which its default uses for the redirect.
        macros = new Controls2.Placeholder[] {
            EventLogPlaceholders.PlaceholderTokens.ErrorCode, EventLogPlaceholders.PlaceholderTokens.ErrorName, EventLogPlaceholders.PlaceholderTokens.ErrorMessage, EventLogPlaceholders.PlaceholderTokens.FolderName, EventLogPlaceholders.PlaceholderTokens.FolderPath, EventLogPlaceholders.PlaceholderTokens.UserHomePath, EventLogPlaceholders.PlaceholderTokens.TimeZoneName, EventLogPlaceholders.PlaceholderTokens.TimeZoneOffset
        };
    }
    // Each placeholder is registered under its GetName() text with its description, after the mode
    // and starting template have been set.
    foreach (Controls2.Placeholder m in macros)
        templateForm.SetMacro(m.GetName(), m.Description);
    
    // Only OK writes back, so cancelling leaves the row exactly as it was.
    if (templateForm.ShowDialog(this) == DialogResult.OK) {
        if (settingsGrid.FocusedRow == htmlListingRow) { 
            // Example: with a null row, confirming the unchanged default takes this first branch,
            // because null counts as a change, so the row now stores a copy of the default.
            // Opening it again and confirming unchanged reaches the else-if, which resets the row
            // to null.
            if (SelectedRow.IsHTMLListingTemplateNull() || SelectedRow.HTMLListingTemplate != templateForm.Template) {
                SelectedRow.HTMLListingTemplate = templateForm.Template;
            } 
            else if (!SelectedRow.IsHTMLListingTemplateNull() && templateForm.Template == templateForm.DefaultTemplate) {
                // A stored copy of the built-in default that is confirmed unchanged is reset to
                // null, which is shown and edited as that same default. Any other stored template
                // confirmed unchanged is kept.
                SelectedRow.SetHTMLListingTemplateNull();
            }
        }
        else {
            // Same two-step behaviour as the listing branch: null plus OK stores a copy of the
            // default, and a stored default confirmed unchanged goes back to null.
            if (SelectedRow.IsHTMLErrorTemplateNull() || SelectedRow.HTMLErrorTemplate != templateForm.Template) {
                SelectedRow.HTMLErrorTemplate = templateForm.Template;
            }
            else if (!SelectedRow.IsHTMLErrorTemplateNull() && templateForm.Template == templateForm.DefaultTemplate) {
                // Same rule as the listing template: only a stored copy of the default error
                // template confirmed unchanged is cleared back to null, which shows that default.
                SelectedRow.SetHTMLErrorTemplateNull();
            }
        }
    }
}
//=============================================================================
#endregion
#region action handlers
//=============================================================================
void ValidateEditorValue(object s, BaseContainerValidateEditorEventArgs a) { 
    // Port rows are found by their presence as keys in portRowLabels. The editor value arrives as
    // a boxed decimal, so it is unboxed to decimal before converting to int, because unboxing
    // straight to int would throw. This handler does not use the result of CheckPortInUse to mark
    // the value invalid.
    if (portRowLabels.ContainsKey(settingsGrid.FocusedRow)) { 
        CheckPortInUse(settingsGrid.FocusedRow, (int)(decimal)a.Value);
    }
    else if (settingsGrid.FocusedRow == sharingEnabledRow) { 
        // Only switching sharing on is checked; switching it off always passes. The edit is
        // rejected when the user declines to enable SFTP and HTTPS.
        if ((bool)a.Value) {
            if (!EnsureSftpAndHttps(SelectedRow)) {
                a.Valid = false;
            }
        }
    }
    else if (settingsGrid.FocusedRow == rowArchiveNavSuffix) {
        // Whitespace counts as empty, so "  " is rejected while ".folder" passes.
        if (a.Value.ToString().Trim() == "") {
            a.Valid = false;
            a.ErrorText = "ZIP-folders must have a suffix, e.g. '.folder'";
        }
    }
}

void OpenWebAppForm(object s, ButtonPressedEventArgs a) { 
    // Opens the dialog modally with this control as owner, bound to the selected site row; its
    // dialog result is not used.
    new WebAppForm() { SiteRow = this.SelectedRow }.ShowDialog(this);
}
   
/// <summary>
/// The grid shows the built-in default in place of a null template, so the cell text matches what
/// EditTemplate would open. Both template rows share this editor, so a stored template is taken
/// from the value of the cell being drawn, not from the focused row; only which default fills a
/// null cell follows the focused row (both defaults begin with the same line).
/// </summary>
void OnCustomDisplayText(object s, CustomDisplayTextEventArgs a){ 
    if (settingsGrid.FocusedRow == htmlListingRow) {
        // Any value that is not a string, such as null or DBNull, displays as the default listing
        // template; a stored string is shown as it is.
        a.DisplayText = !(a.Value is string) ? "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.2 Final//EN\">\r\n<html>\r\n<head>\r\n<title>\r\nIndex of %FolderPath%</title>\r\n</head>\r\n<body>\r\n<h1>Index of %FolderPath%</h1>\r\n<pre>\r\n%Name,-Max(FileName)%    Last modified            Size      Description\r\n\r\n<a href=\"..\">Parent Directory</a>\r\n%EntryBegin%<a href=\"%FileName%\">%FileName%</a>%,Pad(FileName)%    %FileModified,-25:yyyy-MM-dd hh:mm%%FileLength,-10%\r\n%EntryEnd%</pre>\r\n\r\n<address>In the %TimeZoneName% Zone (GMT %TimeZoneOffset:+#;-#;0%)</address><FORM METHOD=POST ENCTYPE=\"multipart/form-data\" ACTION=\".\"><INPUT TYPE=FILE NAME=\"upfile\"><INPUT TYPE=SUBMIT VALUE=\"Upload File\"></FORM>\r\n</body>\r\n</html>" : (string)a.Value;
    }
    else {
        // For the error row the same rule applies: a non-string value displays as the default
        // error template.
        a.DisplayText = !(a.Value is string) ? "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 3.2 Final//EN\">\r\n<html>\r\n<head>\r\n" +
            "  <title>%ErrorCode% %ErrorName%</title>\r\n</head>\r\n<body>\r\n" +
            "  <h1>%ErrorCode% %ErrorName%</h1>\r\n" +
            "  <p>Error while accessing URL: %ErrorMessage%</p>\r\n" +
            "  <script>\r\n" +
            "    if (%ErrorCode%==401 || %ErrorCode%==403)\r\n\t{\r\n" +
            "\t  document.write(\"<p>Redirecting to home-folder: <a href='%UserHomePath%'>%UserHomePath%</a></p>\\n\");\r\n" +
            "\t  setTimeout(\"window.location='%UserHomePath%';\", 1000);\r\n\t}\r\n" +
            "  </script>\r\n" +
            "</body>\r\n</html>\r\n" : (string)a.Value;
    }
}

/// <summary>
/// Returns true when both protocols are already on or the user agrees to enable them. Only a
/// refusal returns false, and in that case the row is left unchanged.
/// </summary>
public static bool EnsureSftpAndHttps(SiteRow selectedRow) {
    if (!selectedRow.SFTPEnabled || !selectedRow.HTTPSEnabled) {
        if (MsgBox.Ask(SessionState.AppState.MainForm, 
            "CompleteBox relies on SFTP and HTTPS so these protocols must be enabled.\nWould you like to enable them?", 
            "SFTP and HTTPS must be enabled")) {
            // Both flags are set even if one was already on, which leaves that one unchanged in
            // effect.
            selectedRow.SFTPEnabled = selectedRow.HTTPSEnabled = true;
        } 
        else {
            return false;
        }
    }
    return true;
}

//=============================================================================
#endregion
#region dispose
//=============================================================================

protected override void Dispose(bool disposing) { 
    // Owned components are released only on an explicit dispose (disposing true), not from
    // finalization; the base class is always given its turn.
    if (disposing && (components != null)) {
        components.Dispose();
    }
    base.Dispose(disposing);
}
//=============================================================================
#endregion
    } 
}
