/*
 * Bit flags that choose what the tolerance display shows; Actual and Counter each add production
 * counters to either actual values or fail counters.
 */
namespace Talrenix.Lpa.Controls
{
   using System;

   /// <summary>
   ///  What the tolerance display shows.
   /// </summary>
   [Flags]
   public enum ToleranceDisplayStyle : int
   {
      None = 0,

      ActualValues = 1 << 0,

      FailCounters = 1 << 1,

      ProductionCounters = 1 << 2,

      Actual = ActualValues | ProductionCounters,

      Counter = FailCounters | ProductionCounters,
   }
}
