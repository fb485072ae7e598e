#pragma warning disable 1591
namespace ViewGroups {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;


    /// <summary>
    /// Holds the sub-views of a view and passes view operations on to them.
    /// </summary>
    internal class CompositeView : System.Collections.Generic.IEnumerable<EnterpriseDT.Net.FtpServer.Manager.View.IView> {
        
        /// <summary>
        /// The view that owns this container.
        /// </summary>
        private EnterpriseDT.Net.FtpServer.Manager.View.IView parentView;
        
        private System.Collections.Generic.List<EnterpriseDT.Net.FtpServer.Manager.View.IView> subViews;
        
        /// <summary>
        /// The m_initialized field.
        /// </summary>
        private bool initialized;
        
        /// <summary>
        /// The s_disable_ok field.
        /// </summary>
        private static bool silentMode;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeView" /> class.
        /// </summary>
        /// <param name="view">
        /// The view that owns the container.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CompositeView(EnterpriseDT.Net.FtpServer.Manager.View.IView view) {
            this.subViews = new System.Collections.Generic.List<EnterpriseDT.Net.FtpServer.Manager.View.IView>();
            this.parentView = view;
        }
        
        
        /// <summary>
        /// Gets a value indicating whether confirmation prompts are suppressed.
        /// </summary>
        /// <value><c>true</c> if confirmations are suppressed; otherwise, <c>false</c>.</value>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public static bool GetSilentMode() {
            return silentMode;
        }
        
        
        /// <summary>
        /// Sets a value indicating whether confirmation prompts are suppressed.
        /// </summary>
        /// <value><c>true</c> if confirmations are suppressed; otherwise, <c>false</c>.</value>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public static void SetSilentMode(bool value) {
            silentMode = value;
        }
        
        
        /// <summary>
        /// Gets the  initialized .
        /// </summary>
        /// <value>The  initialized .</value>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsInitialized() {
            return this.initialized;
        }
        
        
        /// <summary>
        /// Adds the view.
        /// </summary>
        /// <param name="newView">
        /// The new view.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddSubView(EnterpriseDT.Net.FtpServer.Manager.View.IView newView) {
            // Marks the added view as a sub-view, which stops it from showing the
            // unapplied-changes notice when its own container hides.
            newView.IsSubView = true;
            this.subViews.Add(newView);
        }
        
        /// <summary>
        /// Sets the edition.
        /// </summary>
        /// <param name="edition">
        /// The edition.
        /// </param>
        /// <param name="licensed">
        /// If set to <c>true</c> the edition is licensed, otherwise
        /// the edition is unlicensed or unlimited.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEdition(EnterpriseDT.Util.License.Edition edition, bool licensed) {
            // Edition and licence state pass to the sub-views in the order they were added. The
            // owning view is not called from here.
            foreach (EnterpriseDT.Net.FtpServer.Manager.View.IView view in this.subViews) {
                view.SetEdition(edition, licensed);
            }
        }
        
        
        /// <summary>
        /// Initializes the view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Initialize() {
            // The flag is set before binding and sub-view initialization run. A repeated OpenViews
            // call therefore never initializes twice, even if one of those steps throws.
            this.initialized = true;
            // Data sources are bound before the sub-views initialize, so each InitializeView
            // already sees the shared configuration data.
            this.BindDataSources();
            foreach (EnterpriseDT.Net.FtpServer.Manager.View.IView view in this.subViews) {
                view.InitializeView();
            }
        }
        
        /// <summary>
        /// Opens the view.
        /// </summary>
        /// <returns>
        /// true if successful.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool OpenViews() {
            // Initialization is lazy and happens only on the first open.
            if (!this.initialized) {
                this.Initialize();
            }
            // The view's tool strip is merged into the main form's ViewMenu only when the view has
            // one. HideViews reverts the merge under the same condition.
            if (this.parentView.ToolStrip != null) {
                System.Windows.Forms.ToolStripManager.Merge((System.Windows.Forms.ToolStrip)(this.parentView.ToolStrip), (System.Windows.Forms.ToolStrip)(EnterpriseDT.Net.FtpServer.Manager.MainForm.Instance.ViewMenu));
            }
            foreach (EnterpriseDT.Net.FtpServer.Manager.View.IView view in this.subViews) {
                // Stops at the first sub-view that fails to open. Sub-views after it are not
                // opened, the ones before it stay open, and RefreshViews is skipped.
                if (!view.OpenView()) {
                    return false;
                }
            }
            // Refresh runs only after every sub-view has opened successfully.
            this.RefreshViews();
            return true;
        }
        
        
        /// <summary>
        /// Hideviews this instance.
        /// </summary>
        /// <returns>True if success else false.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool HideViews() {
            if (this.parentView.ToolStrip != null) {
                // RevertMerge is called on the ViewMenu target to undo the merge done in
                // OpenViews.
                System.Windows.Forms.ToolStripManager.RevertMerge((System.Windows.Forms.ToolStrip)(EnterpriseDT.Net.FtpServer.Manager.MainForm.Instance.ViewMenu));
            }
            foreach (EnterpriseDT.Net.FtpServer.Manager.View.IView view in this.subViews) {
                // Stops at the first sub-view that refuses to hide. In that case the
                // unapplied-changes notice below is not shown.
                if (!view.HideView()) {
                    return false;
                }
            }
            // The notice is shown only by a top-level view. Sub-views share the same configuration
            // object, so the user is warned once rather than once per nested container.
            if ((SessionState.AppState.ServerLink.GetConfig().HasChanges() && !this.parentView.IsSubView)) {
                EnterpriseDT.Util.MsgBox.Show((System.Windows.Forms.IWin32Window)(EnterpriseDT.Net.FtpServer.Manager.MainForm.Instance), ("You\'ve made some configuration changes that have not yet been applied.\nPress \'Ap" +
                        "ply\' when you wish to apply the changes you\'ve made"), "Unapplied Changes", System.Windows.Forms.MessageBoxIcon.Asterisk, "UnappliedChanges");
            }
            return true;
        }
        
        
        /// <summary>
        /// Refreshes all sub-views.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RefreshViews() {
            foreach (EnterpriseDT.Net.FtpServer.Manager.View.IView view in this.subViews) {
                view.RefreshView();
            }
        }
        
        /// <summary>
        /// Closes the view.
        /// </summary>
        /// <returns>
        /// True if success else false.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CloseViews() {
            // Stops at the first sub-view that refuses to close and returns false. Sub-views
            // already closed stay closed.
            foreach (EnterpriseDT.Net.FtpServer.Manager.View.IView view in this.subViews) {
                if (!view.CloseView()) {
                    return false;
                }
            }
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BindDataSources() {
            // Scans both public and non-public instance fields of the owning view's concrete type.
            // Any BindingSource held in a field is found, including designer-generated private
            // fields.
            foreach (FieldInfo field in this.parentView.GetType().GetFields((BindingFlags.NonPublic | (BindingFlags.Instance | BindingFlags.Public)))) {
                object value = field.GetValue(this.parentView);
                if ((value is BindingSource)) {
                    // Sources that a ViewBase lists in NonConfigDatasources are left alone. A
                    // parent view that is not a ViewBase has no such exclusions, so every
                    // BindingSource field it holds is considered.
                    if (!(this.parentView is EnterpriseDT.Net.FtpServer.Manager.View.ViewBase) || !((EnterpriseDT.Net.FtpServer.Manager.View.ViewBase)(this.parentView)).NonConfigDatasources.Contains(((System.Windows.Forms.BindingSource)(value)))) {
                        BindingSource source = ((BindingSource)(value));
                        // At design time a source's DataSource may be the dataset type itself or
                        // an instance of it, so both forms are matched. Both are then replaced by
                        // the live shared object.
                        if (((source.DataSource != typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet))  
                                    && !(source.DataSource is EnterpriseDT.Net.FtpServer.Config.ConfigDataSet))) {
                            // Help sources are rebound to the main form's shared HelpData. Sources
                            // bound to anything other than these two dataset kinds keep their
                            // current DataSource.
                            if (((source.DataSource != typeof(EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpDataSet))  
                                        && !(source.DataSource is EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpDataSet))) {
                            }
                            else {
                                source.DataSource = EnterpriseDT.Net.FtpServer.Manager.MainForm.Instance.HelpData;
                            }
                        }
                        else {
                            // Every matching source on every view gets the same object from
                            // ServerLink.GetConfig(). Edits made in any view therefore land in
                            // the one object whose HasChanges is checked in HideViews.
                            source.DataSource = SessionState.AppState.ServerLink.GetConfig();
                        }
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Gets the current data row.
        /// </summary>
        /// <param name="source">The source data bindingsource.</param>
        /// <returns>The data row represented by source.Current</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TRow GetCurrentRow<TRow>(System.Windows.Forms.BindingSource source) {
            // When there is no current item, this returns default(TRow), which is null for row
            // types.
            if ((source.Current == null)) {
                return default(TRow);
            }
            // The current item must be a DataRowView whose Row is, or derives from, TRow,
            // otherwise the cast throws.
            DataRowView current = ((DataRowView)(source.Current));
            return ((TRow)((object)(current.Row)));
        }
        
        
        /// <summary>
        /// Gets the data row at the given position.
        /// </summary>
        /// <param name="source">The source data bindingsource.</param>
        /// <param name="index">The position of the row.</param>
        /// <returns>The data row at the given position of source.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TRow GetRow<TRow>(System.Windows.Forms.BindingSource source, int index) {
            // The index must be within the source's range, and the item there must wrap a row of
            // type TRow.
            DataRowView item = ((DataRowView)(source[index]));
            return ((TRow)((object)(item.Row)));
        }
        
        
        /// <summary>
        /// Removes the current.
        /// </summary>
        /// <param name="source">The binding source.</param>
        /// <returns>True if the item was removed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteCurrent(System.Windows.Forms.BindingSource source) {
            // Uses the source's DataMember as the item name shown in the prompt, for example
            // "Users" gives "Delete Users".
            return CompositeView.DeleteCurrentRow(source, source.DataMember);
        }
        
        
        /// <summary>
        /// Removes the current.
        /// </summary>
        /// <param name="source">The binding source.</param>
        /// <param name="name">The name of the removed item.</param>
        /// <returns>True if the item was removed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteCurrentRow(System.Windows.Forms.BindingSource source, string name) {
            // No current item means nothing is deleted and no prompt is shown.
            if ((source.Current == null)) {
                return false;
            }
            DataRow row = ((DataRowView)(source.Current)).Row;
            // A row is protected only when its table has a "System" column and that column is
            // true. A DBNull value in that column would fail the bool cast.
            if ((row.Table.Columns.Contains("System") && ((bool)(row["System"])))) {
                EnterpriseDT.Util.MsgBox.Show((System.Windows.Forms.IWin32Window)(EnterpriseDT.Net.FtpServer.Manager.MainForm.Instance), ("Cannot delete a system " + name), ("Deleting " + name), System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            if (CompositeView.ConfirmDelete(name)) {
                // RemoveCurrent is called only after the user confirms, or when silent mode is on.
                source.RemoveCurrent();
                return true;
            }
            return false;
        }
        
        
        /// <summary>
        /// Deletes the given row after confirmation.
        /// </summary>
        /// <param name="row">The row to delete.</param>
        /// <returns>True if the row was deleted.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteRow(System.Data.DataRow row) {
            // The table name serves as the item name in the prompt.
            if (!CompositeView.ConfirmDelete(row.Table.TableName)) {
                return false;
            }
            // Delete marks the row as deleted in its table rather than detaching it, so the change
            // is tracked like any other configuration edit.
            row.Delete();
            return true;
        }
        
        
        /// <summary>
        /// Confirms the specified question.
        /// </summary>
        /// <param name="question">The question.</param>
        /// <param name="caption">The caption.</param>
        /// <returns>True if the user answered yes or confirmations are suppressed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ConfirmAction(string question, string caption) {
            // In silent mode every confirmation counts as Yes and no dialog appears. The flag is
            // static, so it affects all views at once.
            if (CompositeView.silentMode) {
                return true;
            }
            return (new EnterpriseDT.Util.MsgBox() {
                        Title = caption, 
                        Text = question, 
                        Icon = System.Windows.Forms.MessageBoxIcon.Question, 
                        Buttons = System.Windows.Forms.MessageBoxButtons.YesNo}.ShowDialog((System.Windows.Forms.IWin32Window)(EnterpriseDT.Net.FtpServer.Manager.MainForm.Instance)) == System.Windows.Forms.DialogResult.Yes);
        }
        /// <summary>
        /// Asks the user to confirm the deletion of a single item.
        /// </summary>
        /// <param name="name">The name of the item type.</param>
        /// <returns>True if the deletion was confirmed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ConfirmDelete(string name) {
            // Passes a null plural name, which is safe only because the count is 1.
            return CompositeView.ConfirmDeletion(name, null, 1);
        }
        
        /// <summary>
        /// Asks the user to confirm the deletion of one or more items.
        /// </summary>
        /// <param name="name">The name of a single item.</param>
        /// <param name="pluralName">The name of several items.</param>
        /// <param name="count">The number of items to delete.</param>
        /// <returns>True if the deletion was confirmed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ConfirmDeletion(string name, string pluralName, int count) {
            return CompositeView.ConfirmOperation(name, pluralName, count, "delete");
        }
        
        
        /// <summary>
        /// Asks the user to confirm an operation on one or more items.
        /// </summary>
        /// <param name="name">The name of a single item.</param>
        /// <param name="pluralName">The name of several items.</param>
        /// <param name="count">The number of items affected.</param>
        /// <param name="operation">The operation to confirm.</param>
        /// <returns>True if the operation was confirmed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ConfirmOperation(string name, string pluralName, int count, string operation) {
            // The operation and the name must each be non-empty because their first character is
            // read. For operation "delete" and name "user", the caption becomes "Delete User".
            string operationTitle = (operation.ToUpper()[0] + operation.Substring(1));
            string nameTitle = (name.ToUpper()[0] + name.Substring(1));
            string caption = (operationTitle + (" " + nameTitle));
            string question = string.Format("Are you sure you want to {0} ", operation.ToLower());
            // Only a count of exactly 1 uses the singular form, for example "Are you sure you want
            // to delete this user?". A count of 0 or more than 1 uses pluralName, which must then
            // be non-null.
            if ((count == 1)) {
                question = (question + ("this " + (name.ToLower() + "?")));
            }
            else {
                question = (question + ("these " + (pluralName.ToLower() + "?")));
            }
            return CompositeView.ConfirmAction(question, caption);
        }
        
        /// <summary>
        /// Traces the call stack.
        /// </summary>
        /// <param name="bottom">The bottom.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TraceCallStack(string bottom) {
            if ((bottom == null) || (bottom == string.Empty)) {
                bottom = "_nExecuteAssembly";
            }
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame[] frames = stackTrace.GetFrames();
            bool first = true;
            foreach (StackFrame frame in frames) {
                if (!first) {
                    System.Reflection.MethodBase method = frame.GetMethod();
                    if ((method.Name != "TraceCallStack")) {
                        string fullName = (method.DeclaringType.FullName + ("."
                                    + method.Name));
                        if ((method.Name == bottom) || (fullName == bottom)) {
                            break;
                        }
                    }
                }
                else {
                    first = false;
                }
            }
        }
        
        /// <summary>
        /// Sets the help topic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowHelp() {
            if ((this.parentView.HelpBrowser != null)) {
                // Nothing happens when the owning view has no help browser, and the same applies
                // to the two overloads below.
                this.parentView.HelpBrowser.SetTopic((object)(this.parentView));
            }
        }
        
        
        /// <summary>
        /// Sets the help topic for the given item.
        /// </summary>
        /// <param name="topic">The item to show help for.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowHelpTopic(object topic) {
            if ((this.parentView.HelpBrowser != null)) {
                this.parentView.HelpBrowser.SetTopic(((object)(this.parentView)), topic);
            }
        }
        
        /// <summary>
        /// Sets the help topics.
        /// </summary>
        /// <param name="topicNames">The names.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowHelpTopics(params string[] topicNames) {
            if ((this.parentView.HelpBrowser != null)) {
                this.parentView.HelpBrowser.SetTopic(topicNames);
            }
        }
                
        /// <summary>
        /// Gets an enumerator that can iterate through the views in the container.
        /// </summary>
        /// <returns>A new <see cref="System.Collections.Generic.IEnumerator{T}"/>.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IEnumerator<EnterpriseDT.Net.FtpServer.Manager.View.IView> GetEnumerator() {
            // Enumerates the live list, so adding a sub-view while iterating makes the enumerator
            // throw.
            return (System.Collections.Generic.IEnumerator<EnterpriseDT.Net.FtpServer.Manager.View.IView>)(this.subViews.GetEnumerator());
        }
        
        
        #region IEnumerable Members

        /// <summary>
        /// Gets an enumerator that can iterate through the views in the container.
        /// </summary>
        /// <returns>A new <see cref="System.Collections.IEnumerator"/>.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return (System.Collections.IEnumerator)(this.subViews.GetEnumerator());
        }
        
        #endregion
        
        /// <summary>
        /// Gets the <see cref="EnterpriseDT.Net.FtpServer.Manager.View.IView"/> with the specified view type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EnterpriseDT.Net.FtpServer.Manager.View.IView GetViewOfType(System.Type viewType) {
            foreach (EnterpriseDT.Net.FtpServer.Manager.View.IView view in this.subViews) {
                // Matches the exact runtime type only, so subclasses of viewType are not returned.
                // When several sub-views share the type, the first one added is returned.
                if ((view.GetType() == viewType)) {
                    return view;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Applies the changes to the server configuration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveConfig() {
            // Instantiate a ManualResetEvent to capture the begin save 
            // callback completion
            ManualResetEvent signal = new ManualResetEvent(false);
            // Blocks the calling thread until BeginSaveConfig invokes its callback. The signal is
            // set whether or not the callback receives an exception, so this method returns the
            // same way after success or failure.
            SessionState.AppState.MainForm.BeginSaveConfig(
                        delegate (Exception ex)
                        {
                        signal.Set();
                        });
            // WaitOne has no timeout, so this call returns only after the callback above has run.
            signal.WaitOne();
        }
    }
}
