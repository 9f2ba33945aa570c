/*
 * Runs MzCommon once from a console, in an order it needs. It starts the application context on a
 * resources folder, then registers a thread and a counter, reads messages in two languages and
 * appends a log entry. Last, it starts persistence from the loaded configuration. Any exception on
 * the way is printed as a formatted report.
 */
using System;
using System.IO;

using MzCommon.ApplicationContext;
using MzCommon.ExceptionHandler;
using MzCommon.LogHandler;
using MzCommon.MessageHandler;
using MzCommon.PersistanceHandler;

namespace Example
{
  /// <summary>
  /// Uses MzCommon as a calling application does. The first argument, when given, is the folder
  /// that holds Example.resources; else the folder beside this program.
  /// </summary>
  static class Program
  {
    static void Main(string[] args)
    {
      // BaseDirectory ends with a separator; trimming it gives the same form as a folder passed as
      // an argument.
      string path = args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

      try
      {
        // The last three numbers form the version, reported as 1.0.0.
        ApplicationContextHelper.Initializer("Example", path, 1, 0, 0);

        ApplicationContextHelper.AddThread("Worker", ThreadItem.ThreadContextStateTypes.Running);
        ApplicationContextHelper.AddCounter("Greetings");
        ApplicationContextHelper.IncrementCounter("Greetings", 1);
        // A new counter starts at zero, so one increment of 1 prints 1.
        Console.WriteLine("Threads: " + ApplicationContextHelper.GetThreadCount() + ", Greetings: " + ApplicationContext.Instance.CounterContext.GetCounterValue("Greetings"));

        Console.WriteLine("Message: " + MessageGetter.GetMessage("Welcome"));
        Console.WriteLine("Error message: " + MessageGetter.GetErrorMessage("DatabaseError"));

        Log log = new Log(DateTime.Now, Log.LogMsgTypes.Info, 1, "Example", ApplicationContextHelper.GetApplicationUser(), "Started");
        log.FileLog("Example");
        Console.WriteLine("Logged to Example.Log: " + log);

        Console.WriteLine(ApplicationContextHelper.GetContextString());

        ApplicationContextHelper.ChangeApplicationLanguage("es-es");
        Console.WriteLine(ApplicationContextHelper.GetCurrentLanguageCode() + ": " + MessageGetter.GetMessage("Welcome"));

        // Reads DatabaseType and the other database parameters from the configuration loaded
        // above, so it must follow the context initializer; it throws MzException when that
        // configuration or type is missing or unsupported.
        PersistanceHandlerHelper.Initializer();
        Console.WriteLine("Database started: " + ApplicationContextHelper.GetParameter("DatabaseType"));
        Console.WriteLine(PersistanceFactory<Log>.GetPersistanceObject() != null ? "Got a data-access object for Log." : "Got no data-access object.");
      }
      catch (Exception e)
      {
        // The report begins with the ExceptionThrown message of the current language.
        Console.WriteLine(ExceptionMessageParser.GetFormattedString(e));
      }
    }
  }
}
