// Stands in for the outside WindowsExplorer folder tree control: a tree of the drives (and, when
// asked, the documents, favourites and network shortcut folders) with an address bar and a Home/Up
// toolbar; PathChanged tells when another folder is selected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WindowsExplorer
{
	/// <summary>
	/// Lists a folder's subfolders only when its node is first expanded or reached. Every new node
	/// carries one untagged placeholder child, and Fill swaps that child for the real subfolders.
	/// SetCurrentPath walks down from the roots, at each level taking the deepest tagged folder
	/// that contains the target, and selects the last one found. Selecting a node sets SelectedPath
	/// and the address text and raises PathChanged.
	/// </summary>
	public class ExplorerTree : UserControl
	{
		private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
		private readonly TextBox _address = new TextBox { Dock = DockStyle.Top };
		private readonly ToolStrip _toolbar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
		private string _selected;

		public event EventHandler PathChanged;

		public string DefaultHomePath { get; set; }
		public bool ShowAddressbar { get; set; }
		public bool ShowToolbar { get; set; }
		public bool ShowMyDocuments { get; set; }
		public bool ShowMyFavorites { get; set; }
		public bool ShowMyNetwork { get; set; }

		public string SelectedPath
		{
			get { return _selected; }
			set { SetCurrentPath(value); }
		}

		public ExplorerTree()
		{
			Controls.Add(_tree);
			Controls.Add(_address);
			Controls.Add(_toolbar);
			_toolbar.Items.Add("Home", null, delegate { SetCurrentPath(DefaultHomePath); });
			_toolbar.Items.Add("Up", null, delegate
			{
				DirectoryInfo up = _selected == null ? null : Directory.GetParent(_selected.TrimEnd('\\', '/'));
				if (up != null) SetCurrentPath(up.FullName);
			});
			_address.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) SetCurrentPath(_address.Text); };
			_tree.BeforeExpand += (s, e) => Fill(e.Node);
			_tree.AfterSelect += delegate
			{
				_selected = _address.Text = (string)_tree.SelectedNode.Tag;
				if (PathChanged != null) PathChanged(this, EventArgs.Empty);
			};
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_address.Visible = ShowAddressbar;
			_toolbar.Visible = ShowToolbar;
			List<string> roots = new List<string>();
			if (ShowMyDocuments) roots.Add(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
			if (ShowMyFavorites) roots.Add(Environment.GetFolderPath(Environment.SpecialFolder.Favorites));
			if (ShowMyNetwork) roots.Add(Environment.GetFolderPath(Environment.SpecialFolder.NetworkShortcuts));
			roots.AddRange(Directory.GetLogicalDrives().Where(d => Path.GetPathRoot(d) == d));
			foreach (string r in roots.Where(Directory.Exists).Distinct())
				_tree.Nodes.Add(Node(r, r));
			if (_selected != null) SetCurrentPath(_selected);
		}

		/// <summary>Selects the folder, opening the tree down to it as far as it exists.</summary>
		public void SetCurrentPath(string path)
		{
			_selected = _address.Text = path;
			TreeNode found = null;
			for (TreeNodeCollection level = _tree.Nodes; path != null && level != null; )
			{
				TreeNode n = level.Cast<TreeNode>().Where(c => Under(path, (string)c.Tag)).OrderBy(c => ((string)c.Tag).Length).LastOrDefault();
				level = null;
				if (n != null)
				{
					Fill(found = n);
					level = n.Nodes;
				}
			}
			if (found != null)
			{
				_tree.SelectedNode = found;
				found.EnsureVisible();
			}
		}

		private static bool Under(string path, string dir)
		{
			return path.Equals(dir, StringComparison.OrdinalIgnoreCase)
				|| path.StartsWith(dir.TrimEnd('\\', '/') + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}

		private static TreeNode Node(string path, string text)
		{
			TreeNode n = new TreeNode(text) { Tag = path };
			n.Nodes.Add(new TreeNode());
			return n;
		}

		/// <summary>Lists the subfolders of a node the first time it is opened.</summary>
		private static void Fill(TreeNode n)
		{
			if (n.Nodes.Count != 1 || n.Nodes[0].Tag != null)
				return;
			n.Nodes.Clear();
			try
			{
				foreach (string d in Directory.GetDirectories((string)n.Tag).OrderBy(d => d))
					n.Nodes.Add(Node(d, Path.GetFileName(d)));
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}
	}
}
