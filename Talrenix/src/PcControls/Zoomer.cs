using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
	/// <summary>
	/// Shows a control enlarged in a modal window and puts it back where it was afterwards.
	/// </summary>
	public static class Zoomer
	{
		/// <summary>
		/// Moves c into a window covering most of its screen until the window is closed or c is
		/// double-clicked, then returns it to its parent, place and docking.
		/// </summary>
		public static void Zoom(Control c)
		{
			Control parent = c.Parent;
			if (parent == null)
				return;
			int index = parent.Controls.GetChildIndex(c);
			TableLayoutPanel table = parent as TableLayoutPanel;
			TableLayoutPanelCellPosition cell = table != null ? table.GetCellPosition(c) : new TableLayoutPanelCellPosition();
			DockStyle dock = c.Dock;
			Rectangle bounds = c.Bounds;
			Form owner = parent.FindForm();
			using (Form f = new Form())
			{
				Rectangle screen = Screen.FromControl(c).WorkingArea;
				f.Text = owner != null ? owner.Text : "";
				f.ShowInTaskbar = false;
				f.StartPosition = FormStartPosition.CenterScreen;
				f.Size = new Size(screen.Width * 4 / 5, screen.Height * 4 / 5);
				EventHandler close = (sender, e) => f.Close();
				c.DoubleClick += close;
				c.Dock = DockStyle.Fill;
				f.Controls.Add(c);
				f.ShowDialog(owner);
				c.DoubleClick -= close;
				// c goes back before the window is disposed, which would dispose it too.
				c.Dock = dock;
				c.Bounds = bounds;
				parent.Controls.Add(c);
				parent.Controls.SetChildIndex(c, index);
				if (table != null)
					table.SetCellPosition(c, cell);
			}
		}

		/// <summary>
		/// Arms zooming: the next mouse press on any of controls (null entries are skipped) zooms
		/// that control. The owner shows a cross cursor until then.
		/// </summary>
		public static void OnMouseDown(Form owner, Control[] controls)
		{
			MouseEventHandler zoom = null;
			zoom = (sender, e) =>
			{
				foreach (Control c in controls)
					if (c != null)
						c.MouseDown -= zoom;
				owner.Cursor = Cursors.Default;
				Zoom(sender as Control);
			};
			foreach (Control c in controls)
				if (c != null)
					c.MouseDown += zoom;
			owner.Cursor = Cursors.Cross;
		}
	}
}
