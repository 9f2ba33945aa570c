/*
 * Keeps a registry of thread names and their reported states; it is a lookup table only, not the
 * threads themselves. Most methods lock the dictionary so that callers on different threads see
 * consistent entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MzCommon.ApplicationContext
{
  public class ThreadItem
  {
    /// <summary>
    /// Stopped is 0, so it is also the enum's default value.
    /// </summary>
    public enum ThreadContextStateTypes
    {
      Stopped = 0,
      Running,
      StartingUp,
      ShuttingDown,
      Idle,
      Error,
      Inconsistent
    }

    private Dictionary<string, ThreadContextStateTypes> ThreadList = new Dictionary<string, ThreadContextStateTypes>();

    public override string ToString()
    {
      string outString = "";

      lock (ThreadList)
      {
        foreach (KeyValuePair<string, ThreadContextStateTypes> record in ThreadList)
          outString += record.Key + ": " + record.Value.ToString() + "\n";
      }
      return outString;
    }

    public void Add(string threadname, ThreadContextStateTypes state)
    {
      lock (ThreadList)
      {
        // Throws ArgumentException for a name already present; names are case-sensitive.
        ThreadList.Add(threadname, state);
      }
    }

    public void Remove(string threadname)
    {
      lock (ThreadList)
      {
        ThreadList.Remove(threadname);
      }
    }

    public void SetState(string threadname, ThreadContextStateTypes state)
    {
      lock (ThreadList)
      {
        if (ThreadList.ContainsKey(threadname))
          ThreadList[threadname] = state;
      }
    }

    public int GetCount()
    {
      int count;

      lock (ThreadList)
      {
        count = ThreadList.Count();
      }

      return count;
    }

    public ThreadContextStateTypes GetState(string threadname)
    {
      lock (ThreadList)
      {
        if (ThreadList.ContainsKey(threadname))
          return ThreadList[threadname];
      }

      // Also returned for unknown names, so a caller can't tell a missing thread from one in the
      // Inconsistent state.
      return ThreadContextStateTypes.Inconsistent;
    }

    public void ThreadContextListSetAllStates(ThreadContextStateTypes state)
    {
      lock (ThreadList)
      {
        // The keys are copied to a list first, because assigning through the indexer while
        // enumerating the dictionary's own key collection can throw InvalidOperationException.
        foreach (string key in ThreadList.Keys.ToList())
          ThreadList[key] = state;
      }
    }

    public int ThreadContextListCountThreads()
    {
      return ThreadList.Count;
    }

    public bool AreAllThreadsInState(ThreadContextStateTypes state)
    {
      lock (ThreadList)
      {
        // Any looks for an entry with a different state, and negating it makes an empty list count
        // as all in the given state, e.g. with no threads registered this returns true for
        // Stopped.
        return !(ThreadList.Any(record => record.Value != state));
      }
    }
  }
}
