/*
 * Checks the text form of a Log entry and its appending to a log file named after the application.
 */
using System;
using System.IO;

using MzCommon.LogHandler;
using Xunit;

namespace MzCommon.Tests
{
  public class LogTests
  {
    /// <summary>
    /// A fixed time lets each expected line be built by joining it to the text.
    /// </summary>
    static readonly DateTime When = new DateTime(2014, 1, 2, 3, 4, 5);

    [Fact]
    public void EntriesAreFormattedByType()
    {
      Assert.Equal(When + "[INFO, Source=Svc, Severity=2, User=bob][Started]", new Log(When, Log.LogMsgTypes.Info, 2, "Svc", "bob", "Started").ToString());
      // Severity -3 shows as 0, so negative severities are raised to zero.
      Assert.Equal(When + "[AUDIT, Source=Svc, Severity=0, User=bob][Seen]", new Log(When, Log.LogMsgTypes.Audit, -3, "Svc", "bob", "Seen").ToString());
      Assert.StartsWith(When + "[ERROR,", new Log(When, Log.LogMsgTypes.Error, 1, "", "", "").ToString());
      Assert.StartsWith(When + "[DEBUG,", new Log(When, Log.LogMsgTypes.Debug, 1, "", "", "").ToString());
      // An Invalid entry formats as an empty string.
      Assert.Equal("", new Log(When, Log.LogMsgTypes.Invalid, 1, "Svc", "bob", "Lost").ToString());
    }

    [Fact]
    public void FileLogAppendsToTheApplicationLogInTheCurrentDirectory()
    {
      string previous = Directory.GetCurrentDirectory();
      // FileLog writes "<name>.Log" in the current directory, so the test moves to the temporary
      // folder and moves back in finally.
      Directory.SetCurrentDirectory(TestFiles.Path);
      try
      {
        new Log(When, Log.LogMsgTypes.Info, 1, "Svc", "bob", "First").FileLog("Service");
        // A default entry adds no line, so only two lines are found.
        new Log().FileLog("Service");
        new Log(When, Log.LogMsgTypes.Error, 1, "Svc", "bob", "Second").FileLog("Service");

        string[] lines = File.ReadAllLines("Service.Log");
        Assert.Equal(2, lines.Length);
        Assert.EndsWith("[First]", lines[0]);
        Assert.EndsWith("[Second]", lines[1]);
      }
      finally
      {
        Directory.SetCurrentDirectory(previous);
      }
    }
  }
}
