/*
 * Shows a live table of this process's ".NET CLR" performance counters, optionally narrowed to
 * categories whose name contains the monitor text, ignoring case. The constructor adds each
 * counter to _counters and its row to the list in the same order. The timer then refreshes row i
 * from counter i once a second. Disposing the form stops the timer and frees the counters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Lists the .NET CLR performance counters of this process, refreshed every second; a monitor
	/// name (Memory, Thread, JIT ...) keeps only the categories whose name contains it.
	/// </summary>
	internal class PerformanceForm : Form
	{
		private readonly ListView _lvCounters = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		private readonly List<PerformanceCounter> _counters = new List<PerformanceCounter>();
		private readonly Timer _timer = new Timer { Interval = 1000 };

		internal PerformanceForm(string monitor = null)
		{
			Text = "Performance Monitor" + (monitor == null ? "" : " - " + monitor);
			Size = new Size(560, 500);
			_lvCounters.Columns.Add("Counter", 380);
			_lvCounters.Columns.Add("Value", 140);
			Controls.Add(_lvCounters);
			try
			{
				var process = Process.GetCurrentProcess();
				foreach (var category in PerformanceCounterCategory.GetCategories())
				{
					string name = category.CategoryName;
					if (name.StartsWith(".NET CLR") && (monitor == null || name.IndexOf(monitor, StringComparison.OrdinalIgnoreCase) >= 0))
					{
						// Windows names the instance after the process, Mono "<pid>/<name>".
						string instance = Array.Find(category.GetInstanceNames(), n => n == process.ProcessName || n.StartsWith(process.Id + "/"));
						// A category with no instance for this process adds no rows, so the
						// counter and row indices stay aligned.
						if (instance == null) continue;
						foreach (var counter in category.GetCounters(instance))
						{
							_counters.Add(counter);
							_lvCounters.Items.Add(name + ": " + counter.CounterName).SubItems.Add("");
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An error row is added after any counter rows, and the tick loop never reaches
				// it.
				_lvCounters.Items.Add(ex.Message);
			}
			_timer.Tick += delegate
			{
				// Only the first _counters.Count rows are counters, so writing SubItems[1] stays
				// in range even if an error row follows.
				for (int i = 0; i < _counters.Count; i++)
					_lvCounters.Items[i].SubItems[1].Text = _counters[i].NextValue().ToString("N0");
			};
			_timer.Start();
			Disposed += delegate
			{
				_timer.Dispose();
				_counters.ForEach(c => c.Dispose());
			};
		}
	}
}
