/*
 * Represents one log record and can append its text to a file named after the application.
 * ToString picks a tag from Type, and FileLog writes only when that text is non-empty, so an entry
 * left at Invalid, as the default constructor leaves it, is never written.
 */
using System;
using System.IO;

using MzCommon.ApplicationContext;
using MzCommon.ExceptionHandler;

namespace MzCommon.LogHandler
{
  public class Log
  {
    public enum LogMsgTypes
    {
      Info = 0,
      Audit,
      Error,
      Debug,
      Invalid
    }

    public int Id { get; set; }
    public DateTime DateTime { get; set; }
    public LogMsgTypes Type { get; set; }
    public int Severity { get; set; }
    public string Source { get; set; }
    public string User { get; set; }
    public string Message { get; set; }
 
    // Constructors 
    public Log()
    {
      DateTime = DateTime.Now;
      Type = LogMsgTypes.Invalid;
      Severity = 0;
      Source = "";
      User = "";
      Message = "";
    }

    public Log(DateTime dateTime, LogMsgTypes type, int severity, string source, string user, string message)
    {
      // Only this constructor clamps a negative severity to 0; the Severity setter accepts any
      // value.
      if (severity < 0)
        severity = 0;

      DateTime = dateTime;
      Type = type;
      Severity = severity;
      Source = source;
      User = user;
      Message = message;
    }

    public void FileLog(string applicationName)
    {
      string s = ToString();

      // A null applicationName throws NullReferenceException here; an empty one writes nothing.
      if (applicationName.Length <= 0)
        return;

      if (s.Length <= 0)
        return;

      // File.AppendText creates the file if it is absent, and the relative name resolves against
      // the working directory, e.g. "Mz" appends to "Mz.Log" there; the writer is disposed after
      // each line.
      using (StreamWriter sw = File.AppendText(applicationName + ".Log"))
      {
        sw.WriteLine(s);
      }
    }

    public override string ToString()
    {
      string LogString = "";

      switch (Type)
      {
        case LogMsgTypes.Info:
          // DateTime.ToString uses the current culture, so the timestamp format depends on machine
          // settings.
          LogString = DateTime.ToString() + "[INFO, Source=" + Source + ", Severity=" + Severity + ", User=" + User + "][" + Message + "]";
          break;
        case LogMsgTypes.Audit:
          LogString = DateTime.ToString() + "[AUDIT, Source=" + Source + ", Severity=" + Severity + ", User=" + User + "][" + Message + "]";
          break;
        case LogMsgTypes.Error:
          LogString = DateTime.ToString() + "[ERROR, Source=" + Source + ", Severity=" + Severity + ", User=" + User + "][" + Message + "]";
          break;
        case LogMsgTypes.Debug:
          LogString = DateTime.ToString() + "[DEBUG, Source=" + Source + ", Severity=" + Severity + ", User=" + User + "][" + Message + "]";
          break;
      }
      return LogString;
    }
  }
}
