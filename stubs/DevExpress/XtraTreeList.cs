// Stand-in for the DevExpress WinForms suite, which can't be had here: the tree list, a
// TreeView whose nodes are drawn in columns under a header.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsView
	{
		/// <summary>
		/// The indicator column and the grid lines are never drawn in this stub, so ShowIndicator,
		/// ShowHorzLines and ShowVertLines change nothing, unlike DevExpress, which draws them by
		/// these options.
		/// </summary>
		public bool ShowIndicator { get; set; } = true;
		/// <summary>
		/// ShowColumns is read only in EndInit in this stub, so setting it later does not hide or
		/// show the column header, as it does in DevExpress.
		/// </summary>
		public bool ShowColumns { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
	}

	public class TreeListOptionsBehavior
	{
		/// <summary>
		/// This stub opens no cell editors and moves no nodes by dragging, so Editable,
		/// ImmediateEditor and DragNodes are ignored, while DevExpress edits cells in place and
		/// drags nodes by them.
		/// </summary>
		public bool Editable { get; set; } = true;
		public bool AutoFocusNewNode { get; set; }
		public bool DragNodes { get; set; }
		public bool ImmediateEditor { get; set; } = true;
	}

	public class TreeListOptionsSelection
	{
		/// <summary>
		/// Only MultiSelect is read in this stub; the focused cell is not drawn apart and the
		/// indicator takes no part in selecting, unlike DevExpress.
		/// </summary>
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool UseIndicatorForSelection { get; set; }
		public bool MultiSelect { get; set; }
	}

	/// <summary>
	/// The selected nodes: the focused node and those added with Ctrl+click.
	/// </summary>
	public class TreeListMultiSelection : IEnumerable
	{
		private readonly List<TreeListNode> nodes = new List<TreeListNode>();
		private readonly TreeList tree;

		internal TreeListMultiSelection(TreeList tree)
		{
			this.tree = tree;
		}

		public int Count
		{
			get { return nodes.Count; }
		}

		public TreeListNode this[int index]
		{
			get { return nodes[index]; }
		}

		public void Clear()
		{
			nodes.Clear();
			tree.Invalidate(true);
		}

		internal bool Contains(TreeListNode node)
		{
			return nodes.Contains(node);
		}

		internal void Set(TreeListNode node, bool add)
		{
			if (!add)
				nodes.Clear();
			if (node != null && !nodes.Remove(node))
				nodes.Add(node);
			tree.Invalidate(true);
		}

		internal void Forget(ICollection<TreeListNode> kept)
		{
			nodes.RemoveAll(node => !kept.Contains(node));
		}

		public IEnumerator GetEnumerator()
		{
			return nodes.ToArray().GetEnumerator();
		}
	}

	public class TreeListHitInfo
	{
		internal TreeListHitInfo(TreeListNode node, TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public TreeListNode Node { get; private set; }
		public TreeListColumn Column { get; private set; }
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; private set; }
	}

	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool CanExpand { get; set; } = true;
	}

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node)
		{
			OldNode = oldNode;
		}

		public TreeListNode OldNode { get; private set; }
	}

	public class GetNodeDisplayValueEventArgs : NodeEventArgs
	{
		public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; private set; }
		public object Value { get; set; }
	}

	public class InvalidNodeExceptionEventArgs : EventArgs
	{
		public InvalidNodeExceptionEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
		public ExceptionMode ExceptionMode { get; set; }
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
	public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
	public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);
	public delegate void InvalidNodeExceptionEventHandler(object sender, InvalidNodeExceptionEventArgs e);

	/// <summary>
	/// A tree of nodes with column values: bound to a list whose records name their parents
	/// (KeyFieldName, ParentFieldName), or filled with AppendNode.
	/// </summary>
	public class TreeList : Control, ISupportInitialize
	{
		private readonly TreeView view = new TreeView();
		private readonly Panel header = new Panel();
		private readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
		private object dataSource;
		private CurrencyManager currency;
		private int nextId;
		private int updateCount;
		private bool loading;
		private TreeListNode focusedNode;
		private bool showFocused;

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event NodeEventHandler AfterExpand;
		public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
		public event InvalidNodeExceptionEventHandler InvalidNodeException;
		public event BeforeExpandEventHandler BeforeExpand;

		public TreeList()
		{
			Nodes = new TreeListNodes(this, null);
			Columns = new TreeListColumnCollection(this);
			Selection = new TreeListMultiSelection(this);
			header.Dock = DockStyle.Top;
			header.Height = 20;
			header.Paint += PaintHeader;
			view.Dock = DockStyle.Fill;
			view.HideSelection = false;
			view.FullRowSelect = true;
			view.DrawMode = TreeViewDrawMode.OwnerDrawText;
			view.DrawNode += DrawNode;
			view.BeforeExpand += OnBeforeExpand;
			view.AfterExpand += OnAfterExpand;
			view.AfterSelect += delegate(object sender, TreeViewEventArgs e)
			{
				if (!loading)
					ChangeFocus(e.Node != null ? (TreeListNode)e.Node.Tag : null, (ModifierKeys & Keys.Control) != 0);
			};
			view.NodeMouseClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
			{
				if (e.Button == MouseButtons.Right)
					view.SelectedNode = e.Node;
			};
			view.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
			view.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
			view.MouseDoubleClick += delegate(object sender, MouseEventArgs e) { OnMouseDoubleClick(e); };
			view.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
			Controls.Add(view);
			Controls.Add(header);
		}

		public TreeListNodes Nodes { get; private set; }
		public TreeListColumnCollection Columns { get; private set; }
		public TreeListMultiSelection Selection { get; private set; }
		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public string KeyFieldName { get; set; } = "ID";
		public string ParentFieldName { get; set; } = "ParentID";
		public object RootValue { get; set; } = 0;
		/// <summary>
		/// PreviewFieldName and FocusedColumn are only stored in this stub and change nothing that
		/// is drawn, unlike DevExpress, where they give the preview text and the focused cell.
		/// </summary>
		public string PreviewFieldName { get; set; }
		public TreeListColumn FocusedColumn { get; set; }

		public override ContextMenuStrip ContextMenuStrip
		{
			get { return view.ContextMenuStrip; }
			set { view.ContextMenuStrip = value; }
		}

		/// <summary>
		/// The list the nodes are made from; its changes rebuild them.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (currency != null)
				{
					currency.ListChanged -= OnListChanged;
					currency.PositionChanged -= OnPositionChanged;
				}
				dataSource = value;
				currency = null;
				if (value != null && BindingContext != null)
				{
					currency = (CurrencyManager)BindingContext[value];
					currency.ListChanged += OnListChanged;
					currency.PositionChanged += OnPositionChanged;
				}
				LoadFromList();
				if (currency != null)
					OnPositionChanged(currency, EventArgs.Empty);
			}
		}

		public TreeListNode FocusedNode
		{
			get { return focusedNode; }
			set { SetFocusedNode(value); }
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			if (dataSource != null && currency == null)
				DataSource = dataSource;
		}

		/// <summary>
		/// Focuses the node of the list's current record, as the tree follows its binding source.
		/// </summary>
		private void OnPositionChanged(object sender, EventArgs e)
		{
			TreeListNode node = currency.Position >= 0 ? FindNodeByID(currency.Position) : null;
			if (!loading && node != null && node != focusedNode)
				SetFocusedNode(node);
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType != ListChangedType.ItemChanged)
				LoadFromList();
			else
				view.Invalidate();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			header.Visible = OptionsView.ShowColumns;
		}

		public void BeginUpdate()
		{
			updateCount++;
			view.BeginUpdate();
		}

		public void EndUpdate()
		{
			view.EndUpdate();
			if (--updateCount <= 0)
				updateCount = 0;
			if (updateCount == 0 && showFocused)
			{
				showFocused = false;
				if (focusedNode != null && focusedNode.TreeNode.TreeView == view)
					focusedNode.TreeNode.EnsureVisible();
			}
			view.Invalidate();
		}

		public void BeginUnboundLoad()
		{
			BeginUpdate();
		}

		public void EndUnboundLoad()
		{
			EndUpdate();
		}

		public void BestFitColumns()
		{
			using (Graphics graphics = CreateGraphics())
			{
				List<TreeListColumn> visible = VisibleColumns();
				foreach (TreeListColumn column in Columns)
				{
					int width = TextRenderer.MeasureText(graphics, column.Caption ?? "", Font).Width + 8;
					// The first column's text starts after its node's indent.
					foreach (TreeListNode node in AllNodes())
						width = Math.Max(width, TextRenderer.MeasureText(graphics, node.GetDisplayText(column) ?? "", Font).Width + 8
							+ (visible.IndexOf(column) == 0 ? view.Indent * (node.TreeNode.Level + 1) : 0));
					column.Width = Math.Max(column.MinWidth, width);
				}
			}
			Invalidate(true);
		}

		/// <summary>
		/// Makes the nodes anew from the bound list, keeping focus, selection and expanded
		/// nodes by their keys.
		/// </summary>
		private void LoadFromList()
		{
			if (currency == null)
				return;
			PropertyDescriptorCollection properties = currency.GetItemProperties();
			PropertyDescriptor key = properties.Find(KeyFieldName, true);
			PropertyDescriptor parent = properties.Find(ParentFieldName, true);
			if (key == null || parent == null)
				return;
			object focusedKey = focusedNode != null ? focusedNode.Key : null;
			HashSet<object> expanded = new HashSet<object>();
			HashSet<object> selected = new HashSet<object>();
			foreach (TreeListNode node in AllNodes())
			{
				if (node.Expanded)
					expanded.Add(node.Key);
				if (Selection.Contains(node))
					selected.Add(node.Key);
			}
			loading = true;
			view.BeginUpdate();
			try
			{
				Nodes.ClearNodes();
				nodesById.Clear();
				Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
				IList list = currency.List;
				for (int i = 0; i < list.Count; i++)
				{
					TreeListNode node = new TreeListNode(this, i, list[i], null);
					node.Key = key.GetValue(list[i]);
					nodesById[i] = node;
					if (node.Key != null && !byKey.ContainsKey(node.Key))
						byKey[node.Key] = node;
				}
				for (int i = 0; i < list.Count; i++)
				{
					object parentKey = parent.GetValue(list[i]);
					TreeListNode parentNode;
					if (IsRoot(parentKey) || parentKey == null || !byKey.TryGetValue(parentKey, out parentNode) || parentNode == nodesById[i])
						Nodes.AddNode(nodesById[i]);
					else
						parentNode.Nodes.AddNode(nodesById[i]);
				}
				List<TreeListNode> kept = new List<TreeListNode>();
				foreach (TreeListNode node in AllNodes())
				{
					if (expanded.Contains(node.Key))
						node.TreeNode.Expand();
					if (selected.Contains(node.Key))
						kept.Add(node);
				}
				Selection.Forget(kept);
				foreach (TreeListNode node in kept)
					Selection.Set(node, true);
			}
			finally
			{
				view.EndUpdate();
				loading = false;
			}
			TreeListNode newFocus = focusedKey != null ? FindNodeByKeyID(focusedKey) : null;
			if (newFocus == null && Nodes.Count > 0 && focusedNode != null)
				newFocus = Nodes[0];
			SetFocusedNode(newFocus);
		}

		private bool IsRoot(object parentKey)
		{
			if (RootValue == null || RootValue == DBNull.Value)
				return parentKey == null || parentKey == DBNull.Value;
			return RootValue.Equals(parentKey);
		}

		internal IEnumerable<TreeListNode> AllNodes()
		{
			Stack<TreeListNodes> pending = new Stack<TreeListNodes>();
			pending.Push(Nodes);
			while (pending.Count > 0)
				foreach (TreeListNode node in pending.Pop())
				{
					yield return node;
					pending.Push(node.Nodes);
				}
		}

		/// <summary>
		/// A new unbound node with the given column values under the parent (or at the root).
		/// </summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
		{
			TreeListNode node = new TreeListNode(this, nextId++, null, nodeData as object[]);
			node.Tag = tag;
			nodesById[node.Id] = node;
			(parentNode != null ? parentNode.Nodes : Nodes).AddNode(node);
			if (OptionsBehavior.AutoFocusNewNode)
				SetFocusedNode(node);
			return node;
		}

		public TreeListNode AppendNode(object nodeData, int parentNodeId)
		{
			TreeListNode parent;
			nodesById.TryGetValue(parentNodeId, out parent);
			return AppendNode(nodeData, parent, null);
		}

		internal void Forget(TreeListNode node)
		{
			nodesById.Remove(node.Id);
			if (node == focusedNode)
				focusedNode = null;
		}

		public TreeListNode FindNodeByID(int id)
		{
			TreeListNode node;
			return nodesById.TryGetValue(id, out node) ? node : null;
		}

		public TreeListNode FindNodeByKeyID(object keyID)
		{
			foreach (TreeListNode node in AllNodes())
				if (node.Key != null && keyID != null && (node.Key.Equals(keyID) || node.Key.ToString() == keyID.ToString()))
					return node;
			return null;
		}

		public object GetDataRecordByNode(TreeListNode node)
		{
			return node != null ? node.Record : null;
		}

		public void SetFocusedNode(TreeListNode node)
		{
			if (node != null && node.TreeNode.TreeView == view)
			{
				view.SelectedNode = node.TreeNode;
				// Mono's TreeView scrolls to its top when a node is selected during an update,
				// so a node focused then is shown when the update ends.
				if (updateCount > 0)
					showFocused = true;
				else
					node.TreeNode.EnsureVisible();
			}
			ChangeFocus(node, false);
		}

		private void ChangeFocus(TreeListNode node, bool add)
		{
			Selection.Set(node, add && OptionsSelection.MultiSelect);
			if (node == focusedNode)
				return;
			TreeListNode old = focusedNode;
			focusedNode = node;
			if (currency != null && node != null && node.Record != null && node.Id < currency.Count && currency.Position != node.Id)
				currency.Position = node.Id;
			if (FocusedNodeChanged != null)
				FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
		}

		public TreeListHitInfo CalcHitInfo(Point point)
		{
			TreeNode treeNode = view.GetNodeAt(point);
			TreeListNode node = treeNode != null ? (TreeListNode)treeNode.Tag : null;
			TreeListColumn hitColumn = null;
			int x = 0;
			foreach (TreeListColumn column in VisibleColumns())
			{
				if (point.X >= x && point.X < x + column.Width)
					hitColumn = column;
				x += column.Width;
			}
			return new TreeListHitInfo(node, hitColumn);
		}

		internal List<TreeListColumn> VisibleColumns()
		{
			List<TreeListColumn> columns = new List<TreeListColumn>();
			foreach (TreeListColumn column in Columns)
				if (column.Visible)
					columns.Add(column);
			columns.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
			return columns;
		}

		/// <summary>
		/// The text a node shows in a column: its value, as GetNodeDisplayValue changes it, in
		/// the column's format or editor.
		/// </summary>
		internal string DisplayText(TreeListNode node, TreeListColumn column)
		{
			object value = node.GetValue(column);
			if (GetNodeDisplayValue != null)
			{
				GetNodeDisplayValueEventArgs e = new GetNodeDisplayValueEventArgs(node, column, value);
				GetNodeDisplayValue(this, e);
				value = e.Value;
			}
			if (column.ColumnEdit != null)
				return column.ColumnEdit.GetDisplayText(value);
			if (value == null || value == DBNull.Value)
				return "";
			return column.Format.Format(value);
		}

		internal void Report(Exception ex)
		{
			InvalidNodeExceptionEventArgs e = new InvalidNodeExceptionEventArgs(ex);
			if (InvalidNodeException != null)
				InvalidNodeException(this, e);
			if (e.ExceptionMode == ExceptionMode.ThrowException)
				throw ex;
		}

		private void DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			TreeListNode node = e.Node.Tag as TreeListNode;
			if (node == null || e.Bounds.IsEmpty)
				return;
			bool selected = Selection.Contains(node) || (e.State & TreeNodeStates.Selected) != 0;
			Color fore = selected ? SystemColors.HighlightText : ForeColor;
			if (selected)
				e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(e.Bounds.X, e.Bounds.Y, view.ClientSize.Width - e.Bounds.X, e.Bounds.Height));
			int x = 0;
			bool first = true;
			foreach (TreeListColumn column in VisibleColumns())
			{
				int left = first ? e.Bounds.X : x;
				int right = x + column.Width;
				if (right > left)
				{
					string text;
					try
					{
						text = DisplayText(node, column);
					}
					catch (Exception ex)
					{
						text = "";
						Report(ex);
					}
					TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(left, e.Bounds.Y, right - left, e.Bounds.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
				}
				x = right;
				first = false;
			}
		}

		private void PaintHeader(object sender, PaintEventArgs e)
		{
			int x = 0;
			foreach (TreeListColumn column in VisibleColumns())
			{
				Rectangle bounds = new Rectangle(x, 0, column.Width, header.Height - 1);
				e.Graphics.FillRectangle(SystemBrushes.Control, bounds);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
				TextRenderer.DrawText(e.Graphics, column.Caption, Font, bounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				x += column.Width;
			}
		}

		private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (loading)
				return;
			BeforeExpandEventArgs args = new BeforeExpandEventArgs((TreeListNode)e.Node.Tag);
			if (BeforeExpand != null)
				BeforeExpand(this, args);
			e.Cancel = !args.CanExpand;
		}

		private void OnAfterExpand(object sender, TreeViewEventArgs e)
		{
			if (!loading && AfterExpand != null)
				AfterExpand(this, new NodeEventArgs((TreeListNode)e.Node.Tag));
		}

		internal void ColumnsChanged()
		{
			header.Invalidate();
			view.Invalidate();
		}

		internal TreeView View
		{
			get { return view; }
		}
	}
}

namespace DevExpress.XtraTreeList.Data
{
	public enum UnboundColumnType
	{
		Bound,
		Integer,
		Decimal,
		DateTime,
		String,
		Boolean,
		Object
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListOptionsColumn
	{
		/// <summary>
		/// AllowEdit and ReadOnly change nothing in this stub, which has no editors.
		/// </summary>
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
	}

	public class TreeListColumn
	{
		private int width = 75;

		public string Caption { get; set; } = "";
		public string Name { get; set; }
		public string FieldName { get; set; }
		private int visibleIndex = -1;

		public bool Visible { get; set; }

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set
			{
				visibleIndex = value;
				Visible = value >= 0;
			}
		}

		public FormatInfo Format { get; } = new FormatInfo();
		public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
		public RepositoryItem ColumnEdit { get; set; }
		public Data.UnboundColumnType UnboundType { get; set; }
		public int MinWidth { get; set; } = 20;
		/// <summary>
		/// SortOrder is only stored in this stub, so nodes stay in the order they were added or
		/// listed, while DevExpress sorts the nodes by a column that has a sort order.
		/// </summary>
		public SortOrder SortOrder { get; set; }
		internal TreeList TreeList { get; set; }
		internal int AbsoluteIndex { get; set; }

		public int Width
		{
			get { return width; }
			set
			{
				width = value;
				if (TreeList != null)
					TreeList.ColumnsChanged();
			}
		}
	}

	public class TreeListColumnCollection : IEnumerable<TreeListColumn>
	{
		private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
		private readonly TreeList tree;

		internal TreeListColumnCollection(TreeList tree)
		{
			this.tree = tree;
		}

		public int Count
		{
			get { return columns.Count; }
		}

		public TreeListColumn this[int index]
		{
			get { return columns[index]; }
		}

		public void AddRange(TreeListColumn[] items)
		{
			foreach (TreeListColumn column in items)
			{
				column.TreeList = tree;
				column.AbsoluteIndex = columns.Count;
				columns.Add(column);
			}
			tree.ColumnsChanged();
		}

		public IEnumerator<TreeListColumn> GetEnumerator()
		{
			return columns.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return columns.GetEnumerator();
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode
	{
		private readonly TreeList tree;
		private readonly object[] values;

		internal TreeListNode(TreeList tree, int id, object record, object[] values)
		{
			this.tree = tree;
			this.values = values;
			Id = id;
			Record = record;
			TreeNode = new TreeNode(" ");
			TreeNode.Tag = this;
			Nodes = new TreeListNodes(tree, this);
		}

		public int Id { get; private set; }
		public object Tag { get; set; }
		public TreeListNodes Nodes { get; private set; }
		internal object Record { get; private set; }
		internal object Key { get; set; }
		internal TreeNode TreeNode { get; private set; }

		public bool Expanded
		{
			get { return TreeNode.IsExpanded; }
			set
			{
				if (value)
					TreeNode.Expand();
				else
					TreeNode.Collapse();
			}
		}

		public bool Selected
		{
			get { return tree.Selection.Contains(this); }
			set
			{
				if (value != Selected)
					tree.Selection.Set(this, true);
			}
		}

		public bool HasChildren
		{
			get { return Nodes.Count > 0; }
			// Setting HasChildren does nothing in this stub, so a node with no child nodes shows
			// no expand button and BeforeExpand never fires for it; in DevExpress, setting it true
			// shows the button before any children are added.
			set { }
		}

		public object GetValue(int columnIndex)
		{
			if (Record == null)
				return values != null && columnIndex < values.Length ? values[columnIndex] : null;
			return GetValue(tree.Columns[columnIndex]);
		}

		internal object GetValue(TreeListColumn column)
		{
			if (Record == null)
				return GetValue(column.AbsoluteIndex);
			if (string.IsNullOrEmpty(column.FieldName))
				return null;
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(Record).Find(column.FieldName, true);
			return descriptor != null ? descriptor.GetValue(Record) : null;
		}

		public string GetDisplayText(TreeListColumn column)
		{
			return column != null ? tree.DisplayText(this, column) : "";
		}
	}

	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		private readonly List<TreeListNode> nodes = new List<TreeListNode>();
		private readonly TreeList tree;
		private readonly TreeListNode owner;

		internal TreeListNodes(TreeList tree, TreeListNode owner)
		{
			this.tree = tree;
			this.owner = owner;
		}

		public int Count
		{
			get { return nodes.Count; }
		}

		public TreeListNode this[int index]
		{
			get { return nodes[index]; }
		}

		public TreeListNode FirstNode
		{
			get { return nodes.Count > 0 ? nodes[0] : null; }
		}

		internal void AddNode(TreeListNode node)
		{
			nodes.Add(node);
			(owner != null ? owner.TreeNode.Nodes : tree.View.Nodes).Add(node.TreeNode);
		}

		/// <summary>
		/// Removes these nodes and all below them.
		/// </summary>
		public void Clear()
		{
			foreach (TreeListNode node in nodes)
			{
				node.Nodes.Clear();
				tree.Forget(node);
			}
			ClearNodes();
		}

		internal void ClearNodes()
		{
			nodes.Clear();
			(owner != null ? owner.TreeNode.Nodes : tree.View.Nodes).Clear();
		}

		public IEnumerator<TreeListNode> GetEnumerator()
		{
			return nodes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return nodes.GetEnumerator();
		}
	}
}
