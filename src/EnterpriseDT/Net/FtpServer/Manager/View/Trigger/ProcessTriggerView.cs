/*
 * Edits the process plug-in's ProcessRule rows. The base trigger view supplies the rule list,
 * filters and events, and this class adds the program, arguments and working-folder fields. The
 * binding source is pointed at the ProcessRule table each time the view opens, and the three
 * fields are bound to it only on the first opening. New rules and copies get the next free
 * ProcessRuleID, a RowOrder past the last one and a name made unique by a numeric suffix, and then
 * become the selected rule.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
	using System;
	using System.Data;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using DevExpress.XtraLayout;
	using EnterpriseDT.Net.FtpServer.Trigger;
	using Controls2;
	using EventLogPlaceholders;

	/// <summary>
	/// View for configuring process triggers: a program run on the server, with its arguments
	/// and working folder, when the chosen events happen.
	/// </summary>
	public class ProcessTriggerView : EnterpriseDT.Net.FtpServer.Manager.View.Trigger.TriggerViewBase
	{
		/// <summary>
		/// Placeholders offered for the arguments.
		/// </summary>
		private static readonly Placeholder[] argumentMacros = new Placeholder[]
		{
			PlaceholderTokens.FileName, PlaceholderTokens.WindowsFolder, PlaceholderTokens.WindowsPath,
			PlaceholderTokens.VirtualFolder, PlaceholderTokens.VirtualPath, PlaceholderTokens.PathFilter,
			PlaceholderTokens.SiteName, PlaceholderTokens.TransferStatus,
			PlaceholderTokens.Date, PlaceholderTokens.DateAndTime, PlaceholderTokens.Time, PlaceholderTokens.Timestamp,
			PlaceholderTokens.EventType, PlaceholderTokens.ClientIP,
			PlaceholderTokens.LoginEmail, PlaceholderTokens.LoginFullName, PlaceholderTokens.LoginUserName,
			PlaceholderTokens.OwnerEmail, PlaceholderTokens.OwnerFullName, PlaceholderTokens.OwnerUserName
		};

		#region Designer Declarations
		private DevExpress.XtraEditors.TextEdit processPath;
		private DevExpress.XtraEditors.TextEdit arguments;
		private DevExpress.XtraEditors.TextEdit workingDirectory;
		private System.Windows.Forms.Button argumentsMacro;
		/// <summary>
		/// Holds the arguments box and its "%" button, so the single argumentsItem places both. The
		/// box stretches with the panel while the button stays anchored at its right edge.
		/// </summary>
		private System.Windows.Forms.Panel argumentsPanel;
		private DevExpress.XtraLayout.LayoutControlItem processPathItem;
		private DevExpress.XtraLayout.LayoutControlItem argumentsItem;
		private DevExpress.XtraLayout.LayoutControlItem workingDirectoryItem;
		#endregion

		#region Designer generated code
		/// <summary>
		/// Each field raises OnMouseHover both on hover and on getting focus. The three layout
		/// items join the layout group only in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.processPath = new DevExpress.XtraEditors.TextEdit();
			this.arguments = new DevExpress.XtraEditors.TextEdit();
			this.workingDirectory = new DevExpress.XtraEditors.TextEdit();
			this.argumentsMacro = new System.Windows.Forms.Button();
			this.argumentsPanel = new System.Windows.Forms.Panel();
			this.processPathItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.argumentsItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.workingDirectoryItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.argumentsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// processPath
			// 
			this.processPath.Name = "processPath";
			this.processPath.Size = new System.Drawing.Size(406, 20);
			this.processPath.Enter += new System.EventHandler(this.OnMouseHover);
			this.processPath.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// arguments
			// 
			this.arguments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.arguments.Location = new System.Drawing.Point(0, 0);
			this.arguments.Name = "arguments";
			this.arguments.Size = new System.Drawing.Size(383, 20);
			this.arguments.Enter += new System.EventHandler(this.OnMouseHover);
			this.arguments.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// argumentsMacro
			// 
			this.argumentsMacro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.argumentsMacro.Location = new System.Drawing.Point(386, 0);
			this.argumentsMacro.Name = "argumentsMacro";
			this.argumentsMacro.Size = new System.Drawing.Size(20, 20);
			this.argumentsMacro.Text = "%";
			this.argumentsMacro.UseVisualStyleBackColor = true;
			this.argumentsMacro.Click += new System.EventHandler(this.argumentsMacro_Click);
			this.argumentsMacro.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// argumentsPanel
			// 
			this.argumentsPanel.Controls.Add(this.arguments);
			this.argumentsPanel.Controls.Add(this.argumentsMacro);
			this.argumentsPanel.Name = "argumentsPanel";
			this.argumentsPanel.Size = new System.Drawing.Size(406, 22);
			// 
			// workingDirectory
			// 
			this.workingDirectory.Name = "workingDirectory";
			this.workingDirectory.Size = new System.Drawing.Size(406, 20);
			this.workingDirectory.Enter += new System.EventHandler(this.OnMouseHover);
			this.workingDirectory.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// processPathItem
			// 
			this.processPathItem.Control = this.processPath;
			this.processPathItem.Location = new System.Drawing.Point(0, 260);
			this.processPathItem.Size = new System.Drawing.Size(552, 26);
			this.processPathItem.Name = "processPathItem";
			this.processPathItem.Text = "Program:";
			// 
			// argumentsItem
			// 
			this.argumentsItem.Control = this.argumentsPanel;
			this.argumentsItem.Location = new System.Drawing.Point(0, 286);
			this.argumentsItem.Size = new System.Drawing.Size(552, 26);
			this.argumentsItem.Name = "argumentsItem";
			this.argumentsItem.Text = "Arguments:";
			// 
			// workingDirectoryItem
			// 
			this.workingDirectoryItem.Control = this.workingDirectory;
			this.workingDirectoryItem.Location = new System.Drawing.Point(0, 312);
			this.workingDirectoryItem.Size = new System.Drawing.Size(552, 26);
			this.workingDirectoryItem.Name = "workingDirectoryItem";
			this.workingDirectoryItem.Text = "Working folder:";
			// 
			// ProcessTriggerView
			// 
			this.Name = "ProcessTriggerView";
			this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.OnViewOpening);
			this.argumentsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The rules are the ProcessRule rows of the process plug-in's configuration.
		/// </summary>
		public ProcessTriggerView()
		{
			this.InitializeComponent();

			// The process rules have no configuration row of their own above them, so the trigger
			// source lists the ProcessRule table itself; it is pointed at each newly read
			// configuration when the view opens.
			triggerBindingSource.DataSource = null;
			triggerBindingSource.DataMember = "ProcessRule";

			// The process items take the place of the spacer below the filters, in the order
			// program, arguments, working folder.
			this.SetVisibility(false, new LayoutControlItem[] { spacerItem });
			this.triggerLayoutGroup.AddItem(processPathItem);
			this.triggerLayoutGroup.AddItem(argumentsItem);
			this.triggerLayoutGroup.AddItem(workingDirectoryItem);
			listSplit.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		private void OnViewOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Pointing the source at the current triggerData here makes the list follow the
			// configuration that is open. Sorting by RowOrder and moving to position 0 selects the
			// first rule in list order.
			triggerBindingSource.DataSource = triggerData;
			triggerBindingSource.Sort = "RowOrder";
			triggerBindingSource.Position = 0;
			// The fields are bound once the rules are listed (Mono binds a field only to a column
			// it finds when the binding is made).
			if (processPath.DataBindings.Count == 0)
			{
				processPath.DataBindings.Add(new Binding("Text", triggerBindingSource, "ProcessPath", true));
				arguments.DataBindings.Add(new Binding("Text", triggerBindingSource, "Arguments", true));
				workingDirectory.DataBindings.Add(new Binding("Text", triggerBindingSource, "WorkingDirectory", true));
			}

			// Added, changed and deleted rules go to the base handlers. For events, only additions
			// and deletions are hooked.
			triggerData.ProcessRule.TableNewRow += new DataTableNewRowEventHandler(OnRowAdded);
			triggerData.ProcessRule.RowChanged += new DataRowChangeEventHandler(OnConfigChanged);
			triggerData.ProcessRule.RowDeleted += new DataRowChangeEventHandler(OnConfigChanged);
			triggerData.ProcessEvent.TableNewRow += new DataTableNewRowEventHandler(OnRowAdded);
			triggerData.ProcessEvent.RowDeleted += new DataRowChangeEventHandler(OnConfigChanged);
		}

		private void argumentsMacro_Click(object sender, EventArgs e)
		{
			// The chosen placeholder is inserted into the arguments box by InsertMacro, with the
			// menu's placeAtStart choice passed on.
			ShowMacroMenu(argumentsMacro, argumentMacros,
				new MacroInsertHandler<string, bool>(delegate(string macro, bool placeAtStart) {
					InsertMacro(arguments, macro, placeAtStart);
					EndEdit();
				}));
		}

		/// <summary>
		/// The process rules have no configuration row to create.
		/// </summary>
		protected override void CreateConfigRow()
		{
		}

		protected override void EnableSpecificControls(bool isEnt, bool isTriggerSelected, bool hasEvent, int ruleCount)
		{
			// The three process fields appear only when a rule is selected and it has at least one
			// event.
			SetVisibility(isTriggerSelected && hasEvent, new LayoutControlItem[]
			{
				processPathItem, argumentsItem, workingDirectoryItem
			});
		}

		protected override Guid PlugInID
		{
			get { return EnterpriseDT.Net.FtpServer.Core.SystemGuids.ProcessPlugIn; }
		}

		protected override TriggerRow SelectedTriggerRow
		{
			get
			{
				// With no current row the result is null, not a wrapper.
				TriggerDataSet.ProcessRuleRow row = GetCurrentRow<TriggerDataSet.ProcessRuleRow>(triggerBindingSource);
				return row == null ? null : new ProcessTriggerRow(row);
			}
		}

		protected override TriggerRow GetTriggerRow(int i)
		{
			return new ProcessTriggerRow((TriggerDataSet.ProcessRuleRow)GetDataRow(i));
		}

		protected override TriggerRow AddTriggerRow(TriggerRow triggerRow)
		{
			ProcessTriggerRow t = (ProcessTriggerRow)triggerRow;
			int suffix = 1;
			// The suffix counts up from 1 while some rule already has that copied name, so if the
			// names for suffixes 1 and 2 exist, the copy uses 3. Quotes are doubled because Select
			// reads the name inside a quoted literal: O'Neil becomes O''Neil.
			while (triggerData.ProcessRule.Select("Name='" + GetCopiedTriggerName(t.Name, suffix).Replace("'", "''") + "'").Length > 0)
			{
				suffix++;
			}
			// The copy gets its own ID and RowOrder from AddProcessRule; they are not copied.
			ProcessTriggerRow copy = AddProcessRule(GetCopiedTriggerName(t.Name, suffix), t.Enabled,
				t.IsPathFilterNull() ? null : t.PathFilter,
				t.IsUserFilterNull() ? null : t.UserFilter,
				t.IsSiteFilterNull() ? null : t.SiteFilter,
				t.OnError, t.OnSuccess);
			// The remaining columns are copied as they are, nulls included.
			foreach (string column in new string[] { "PathFilterInverse", "UserFilterInverse", "SiteFilterInverse",
				"Schedule", "ProcessType", "ProcessPath", "WorkingDirectory", "Arguments", "RunAsUserID", "RunOnSiteID" })
			{
				copy[column] = t[column];
			}
			return copy;
		}

		protected override void AddTrigger(string name)
		{
			// A new rule is enabled, runs on success but not on error, and has a path filter of "*".
			AddProcessRule(name, true, "*", null, null, false, true);
		}

		/// <summary>
		/// Adds a rule with the next free ID at the end of the list and selects it.
		/// </summary>
		private ProcessTriggerRow AddProcessRule(string name, bool enabled, string pathFilter,
			string userFilter, string siteFilter, bool onError, bool onSuccess)
		{
			// The new ID is one more than the largest present: IDs 1, 4 and 2 give 5, and an empty
			// table gives 1.
			int maxId = 0;
			foreach (TriggerDataSet.ProcessRuleRow r in triggerData.ProcessRule)
			{
				if (r.ProcessRuleID > maxId)
				{
					maxId = r.ProcessRuleID;
				}
			}
			this.EnsureRowOrders();

			TriggerDataSet.ProcessRuleRow row = triggerData.ProcessRule.NewProcessRuleRow();
			row.ProcessRuleID = maxId + 1;
			// One past the largest RowOrder, so under the RowOrder sort the new rule is listed
			// last.
			row.RowOrder = GetMaxRowOrder() + 1;
			row.Name = name;
			row.Enabled = enabled;
			row.OnError = onError;
			row.OnSuccess = onSuccess;
			// A null filter is stored as DBNull.Value, the form a DataRow uses for an empty
			// column.
			row["PathFilter"] = (object)pathFilter ?? DBNull.Value;
			row["UserFilter"] = (object)userFilter ?? DBNull.Value;
			row["SiteFilter"] = (object)siteFilter ?? DBNull.Value;
			triggerData.ProcessRule.AddProcessRuleRow(row);

			// Find gives the new row's index in the sorted list, and moving Position there selects
			// it.
			triggerBindingSource.Position = triggerBindingSource.Find("ProcessRuleID", row.ProcessRuleID);
			return new ProcessTriggerRow(row);
		}

		protected override string GetTriggerName()
		{
			return "process trigger";
		}

		protected override string GetNewTriggerName()
		{
			int suffix = 1;
			// Uses the same search as for copies: the lowest suffix from 1 whose new-rule name no
			// rule has yet.
			while (triggerData.ProcessRule.Select("Name='" + GetNewTriggerName(suffix).Replace("'", "''") + "'").Length > 0)
			{
				suffix++;
			}
			return GetNewTriggerName(suffix);
		}
	}
}
