/*
 * Drives Windows performance counters from the configured counter section. CounterHelper creates
 * or deletes the whole category. Counter opens every configured counter once in its static
 * constructor, and each instance records when it was made, so that Increment, or Dispose at the
 * end of a using block, counts one event or adds the elapsed time to a timer counter. Any failure
 * while opening counters turns all counting into a no-op.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using Telerik.Framework.Utilities.HealthMonitoring.Configuration;

#endregion

namespace Telerik.Framework.Utilities.HealthMonitoring
{
	/// <summary>
	/// The CounterHelper.
	/// </summary>
	public static class CounterHelper
	{
		/// <summary>
		/// Delete all the counters in the telerik category.
		/// </summary>
		public static void DeleteCounters()
		{
			// Removing the category removes every counter in it, not only those listed in
			// configuration.
			string category = CountersSection.Current.Category;
			if (PerformanceCounterCategory.Exists(category))
			{
				PerformanceCounterCategory.Delete(category);
			}
		}
		/// <summary>
		/// Creates the category and adds all counters,
		/// if it is configured to and doesn't already exist.
		/// </summary>
		public static void CreateCounterIfNecessary()
		{
			string category = CountersSection.Current.Category;
			string description = CountersSection.Current.Description;

			// Nothing happens when the category already exists, so counters added to configuration
			// later are not created by this method.
			if (!PerformanceCounterCategory.Exists(category))
			{
				CounterCreationDataCollection counters = new CounterCreationDataCollection();

				foreach (CounterElement element in CountersSection.Current.Counters)
				{
					CounterCreationData ccd = new CounterCreationData();
					ccd.CounterName = element.Name;
					ccd.CounterHelp = element.Description;
					// The Type attribute must be the name of a PerformanceCounterType member, such
					// as AverageTimer32; otherwise Enum.Parse throws.
					ccd.CounterType = (PerformanceCounterType)Enum.Parse(typeof(PerformanceCounterType), element.Type);
					counters.Add(ccd);

					if (ccd.CounterType == PerformanceCounterType.AverageTimer32)
					{
						// to enable averages, you must also create an underlying base counter
						CounterCreationData baseData = new CounterCreationData();
						// The base counter is added right after its timer counter and named with
						// surrounding underscores: "Save" gets "_Save_", which is the name Counter
						// looks up.
						baseData.CounterName = "_" + ccd.CounterName + "_";
						baseData.CounterHelp = "base counter";
						baseData.CounterType = PerformanceCounterType.AverageBase;
						counters.Add(baseData);
					}
				}
				if (counters.Count > 0)
				{
					PerformanceCounterCategory.Create(category, description, PerformanceCounterCategoryType.SingleInstance, counters);
				}
			}
		}
		
	}
	
	/// <summary>
	/// The utility Counter class
	/// </summary>
	public class Counter : IDisposable, ICounter
	{
		/// <summary>
		/// Static state shared by all instances: the opened counters by name, plus the two flags
		/// that IsEnabled combines.
		/// </summary>
		private static IDictionary<string,PerformanceCounter> counters = null;
		private static readonly bool _disabled;
		private static readonly bool _notInstalled;
		// Increment and Close take it, so one instance does not close the shared counters while another uses them.
		private static readonly object syncRoot = new object();
		private readonly long initTicks;
		//Will be assigned in Constructor
		private readonly string counterName = string.Empty;

		private PerformanceCounter counter;
		private PerformanceCounter baseCounter;

		/// <summary>
		/// Static Constructor
		/// </summary>
		static Counter()
		{
			_notInstalled = false;
			try
			{
				// Counting is disabled when the section is missing; otherwise the Disabled string
				// decides, and one that is not a boolean turns counting off as any failure here does.
				_disabled = CountersSection.Current != null ? bool.Parse(CountersSection.Current.Disabled) : true;
				counters = new Dictionary<string, PerformanceCounter>();
				if (!_disabled)
				{
					string category = CountersSection.Current.Category;

					bool autoCreate = false;
					bool.TryParse(CountersSection.Current.AutoCreate, out autoCreate);
					if (autoCreate)
					{
						// this sets us up so folks can just config the counters and use them
						// without having to XCopy up a .vsdisco and .config file.
						// Could be useful for bootstrapping purposes.
						CounterHelper.CreateCounterIfNecessary();
					}

					foreach (CounterElement element in CountersSection.Current.Counters)
					{
						if (! counters.ContainsKey(element.Name))
						{
							// Counters are opened writable, and the ContainsKey checks keep the
							// first entry when a name appears more than once.
							counters.Add(element.Name, new PerformanceCounter(category, element.Name, false));
						}
						
						// also add base counter for average counters
						PerformanceCounterType type = (PerformanceCounterType)Enum.Parse(typeof(PerformanceCounterType), element.Type);
						// Timer-style counters also get their "_Name_" base counter, which
						// Increment updates alongside the main one.
						if (type == PerformanceCounterType.AverageTimer32 || type == PerformanceCounterType.CountPerTimeInterval32)
						{
							string baseCounterName = "_" + element.Name + "_";
							PerformanceCounter baseCounter = new PerformanceCounter(category, baseCounterName, false);
							if (! counters.ContainsKey(baseCounterName))
							{
								counters.Add(baseCounterName, baseCounter);
							}
						}
					}
				}

			}
			catch
			{
				// most likely this just means the component couldn't read
				// or write config file. In any case, we should not bring down
				// the app because a perf counter Explode. That would defeat
				// the purpose of writing high availability apps.
				_notInstalled = true;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="counterName"></param>
		public Counter(string counterName)
		{
			this.counterName = counterName;
			// The construction time is the start of the measured interval for timer counters.
			initTicks = Stopwatch.GetTimestamp();
		}

		/// <summary>
		/// Increments the counter by 1.
		/// </summary>
		/// <remarks>This method is thread safe - use this to facilitate maximum performance.</remarks>
		public ICounter Increment()
		{
			if (IsEnabled())
			{
				lock (syncRoot)
				{
					counter = GetCounter(counterName);
					PerformanceCounterType type = (PerformanceCounterType)Enum.Parse(typeof(PerformanceCounterType), CountersSection.Current.Counters[counterName].Type);
					if (type == PerformanceCounterType.AverageTimer32 || type == PerformanceCounterType.CountPerTimeInterval32)
					{
						baseCounter = GetCounter("_" + counterName + "_");
						// Ticks are Stopwatch timestamps, the unit timer counters expect: a Counter built
						// at tick 1000 and incremented at tick 51000 adds 50000 to the timer and 1 to its base.
						long elapsed = Stopwatch.GetTimestamp() - initTicks;
						counter.IncrementBy(elapsed);
						baseCounter.Increment();
					}
					else
					{
						counter.Increment();
					}
				}
			}
			return this;
		}

		/// <summary>
		/// Gets the counter.
		/// </summary>
		/// <param name="name">The name.</param>
		private static PerformanceCounter GetCounter(string name)
		{
			if (! counters.ContainsKey(name))
			{
				// Reached for a name that is not in the opened set, such as a counter missing from
				// the configured section.
				throw new Exception("Invalid counter name");
			}

			return counters[name];
		}

		/// <summary>
		/// Closes the counter - NOTE: This effectively closes ALL counters 
		/// KNOWN BUG: please see http://support.microsoft.com/default.aspx?scid=kb;en-us;319731
		/// </summary>
		public void Close()
		{
			if (IsEnabled())
			{
				lock (syncRoot)
				{
					// Closing uses the fields set by Increment, so Increment must have run on this
					// instance first.
					counter.Close();
					if (baseCounter != null)
					{
						baseCounter.Close();
					}
				}
			}
		}

		private static bool IsEnabled()
		{
			return ! _disabled && !_notInstalled;
		}

		/// <summary>
		/// Dispose releases resources associated with this counter instance and increment counter.
		/// </summary>
		public void Dispose()
		{
			if (IsEnabled())
			{
				// Dispose both counts and closes, so a using block around an operation records it
				// exactly once when the block ends.
				Increment().Close();
			}
		}
	}
}
