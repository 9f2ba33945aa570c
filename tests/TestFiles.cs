using System;
using System.IO;
using System.Linq;

using MzCommon.ApplicationContext;
using Xunit;

// ApplicationContext.Instance is shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MzCommon.Tests
{
  /// <summary>
  /// Writes App.resources (configuration and en-us / es-es language files) into a temporary folder
  /// and starts the application context on it.
  /// </summary>
  static class TestFiles
  {
    public const string Name = "App";
    public static readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MzCommonTests" + Guid.NewGuid().ToString("N"));
    static readonly string Resources = System.IO.Path.Combine(Path, Name + ".resources");

    static TestFiles()
    {
      Directory.CreateDirectory(Resources);
      Write("en-us.message.mzresource", "// Hello;comment", "! Hello;comment", "/*", "Hello;block", "*/", "/* Hello;inline */", "Hello ; Hello", "Two;a;b", "NoSeparator");
      Write("en-us.errormessage.mzresource", "ExceptionThrown;An exception was thrown", "Failed;It failed");
      Write("es-es.message.mzresource", "Hello;Hola");
      Write("es-es.errormessage.mzresource", "ExceptionThrown;Se produjo una excepción");
    }

    public static void Write(string file, params string[] lines)
    {
      File.WriteAllLines(System.IO.Path.Combine(Resources, file), lines);
    }

    /// <summary>
    /// Writes App.Config from "name=value" pairs under the given root element, then runs the
    /// initializer as an application would.
    /// </summary>
    public static void StartUnder(string root, params string[] parameters)
    {
      Write(Name + ".Config", "<" + root + ">" + string.Concat(parameters.Select(p => "<parameter name=\"" + p.Split('=')[0] + "\">" + p.Split('=')[1] + "</parameter>")) + "</" + root + ">");
      ApplicationContextHelper.Initializer(Name, Path, 1, 2, 3);
    }

    public static void Start(params string[] parameters)
    {
      StartUnder(Name, parameters);
    }
  }
}
