/*
 * Keeps named integer tallies in one dictionary. Each operation locks that dictionary, so
 * concurrent increments don't lose updates. A counter has to be added before it can be incremented
 * or set.
 */
using System.Collections.Generic;

namespace MzCommon.ApplicationContext
{
  public class Counter
  {
    private Dictionary<string, int> CounterList = new Dictionary<string, int>();

    public override string ToString()
    {
      string outString = "";

      lock (CounterList)
      {
        foreach (KeyValuePair<string, int> record in CounterList)
          outString += record.Key + ": " + record.Value.ToString() + "\n";
      }

      return outString;
    }

    public void AddCounter(string countername)
    {
      lock (CounterList)
      {
        // Throws ArgumentException when the name already exists; a new counter starts at zero.
        CounterList.Add(countername, 0);
      }
    }

    public void RemoveCounter(string countername)
    {
      lock (CounterList)
      {
        if (CounterList.ContainsKey(countername))
          CounterList.Remove(countername);
      }
    }

    public int GetCounterValue(string countername)
    {
      lock (CounterList)
      {
        if (CounterList.ContainsKey(countername))
          return CounterList[countername];
      }
      // -1 marks an unknown name, which a counter set to -1 would also return.
      return -1;
    }

    public void IncrementCounter(string countername, int value)
    {
      lock (CounterList)
      {
        // The sum wraps on overflow unless the build enables checked arithmetic, e.g. int.MaxValue
        // + 1 gives int.MinValue.
        if (CounterList.ContainsKey(countername))
          CounterList[countername] += value;
      }
    }

    public void SetCounter(string countername, int value)
    {
      lock (CounterList)
      {
        if (CounterList.ContainsKey(countername))
          CounterList[countername] = value;
      }
    }

  }
}
