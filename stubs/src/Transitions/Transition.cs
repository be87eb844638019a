// Stands in for the outside Transitions animation library: animates named properties of an object
// to destination values over a given time, on a WinForms timer.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Transitions
{
	/// <summary>Maps the time elapsed (ms) to the share of the way done.</summary>
	public interface ITransitionType
	{
		void onTimer(int time, out double percentage, out bool completed);
	}

	/// <summary>Speeds up over the first half of the time and slows down over the second.</summary>
	public class TransitionType_EaseInEaseOut : ITransitionType
	{
		private readonly int _ms;

		public TransitionType_EaseInEaseOut(int ms)
		{
			_ms = Math.Max(ms, 1);
		}

		public void onTimer(int time, out double percentage, out bool completed)
		{
			double t = Math.Min(1.0, (double)time / _ms);
			percentage = t < 0.5 ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			completed = t >= 1.0;
		}
	}

	public class Transition
	{
		public class Args : EventArgs { }

		private class Item
		{
			public object Target;
			public PropertyInfo Property;
			public double Start, End;
		}

		private readonly ITransitionType _type;
		private readonly List<Item> _items = new List<Item>();
		private readonly Timer _timer = new Timer { Interval = 15 };
		private DateTime _started;

		public event EventHandler<Args> TransitionCompletedEvent;

		public Transition(ITransitionType t)
		{
			_type = t;
			_timer.Tick += OnTick;
		}

		public void add(object target, string strPropertyName, object destinationValue)
		{
			_items.Add(new Item { Target = target, Property = target.GetType().GetProperty(strPropertyName), End = Convert.ToDouble(destinationValue) });
		}

		/// <summary>Starts from the values the properties have now.</summary>
		public void run()
		{
			foreach (Item i in _items)
				i.Start = Convert.ToDouble(i.Property.GetValue(i.Target, null));
			_started = DateTime.Now;
			_timer.Start();
		}

		public static void run(object target, string strPropertyName, object destinationValue, ITransitionType transitionMethod)
		{
			Transition t = new Transition(transitionMethod);
			t.add(target, strPropertyName, destinationValue);
			t.run();
		}

		private void OnTick(object sender, EventArgs e)
		{
			double share;
			bool completed;
			_type.onTimer((int)(DateTime.Now - _started).TotalMilliseconds, out share, out completed);
			if (completed)
				_timer.Dispose();
			foreach (Item i in _items)
				i.Property.SetValue(i.Target, Convert.ChangeType(i.Start + (i.End - i.Start) * share, i.Property.PropertyType), null);
			if (completed && TransitionCompletedEvent != null)
				TransitionCompletedEvent(this, new Args());
		}
	}
}
