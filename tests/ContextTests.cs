/*
 * Checks the single ApplicationContext through ApplicationContextHelper. Most tests rewrite
 * App.Config through TestFiles and rerun the initializer. They then check configuration, language,
 * version, user, licensed enterprise, threads and counters. The instance is shared by every test,
 * so tests that add threads or counters remove them before they end.
 */
using System;
using System.IO;

using MzCommon.ApplicationContext;
using Xunit;

namespace MzCommon.Tests
{
  public class ContextTests
  {
    /// <summary>
    /// The initializer reloads this same instance, so one reference read once sees each test's new
    /// settings.
    /// </summary>
    static readonly ApplicationContext.ApplicationContext Context = ApplicationContext.ApplicationContext.Instance;

    [Fact]
    public void InitializerLoadsEveryPartFromTheConfiguration()
    {
      // The initializer was given version 1, 2, 3, which shows as "1.2.3".
      TestFiles.Start("Debug=On", "LanguageCode=es-es", "LicensedEnterpriseName=Acme", "LicensedEnterpriseEIN=99");

      Assert.True(Context.DebugContext.IsDebugOn());
      Assert.Equal("App", ApplicationContextHelper.GetApplicationName());
      Assert.Equal(TestFiles.Path, ApplicationContextHelper.GetApplicationPath());
      Assert.Equal("es-es", ApplicationContextHelper.GetCurrentLanguageCode());
      Assert.Equal("Hola", Context.InternationalizationContext.GetMessage("Hello"));
      Assert.Equal("1.2.3", Context.VersionContext.ToString());
      // With no user set, the user is the application name.
      Assert.Equal("App", ApplicationContextHelper.GetApplicationUser());
      Assert.Equal("Acme", Context.LicensedEnterpriseContext.GetName());
      Assert.Equal("99", ApplicationContextHelper.GetLicensedEnterpriseEIN());
    }

    [Fact]
    public void InitializerDefaultsDebugOffAndLanguageEnglish()
    {
      // Lower-case "on" leaves debug off. With no LanguageCode the language is en-us, and with no
      // enterprise name the name is null.
      TestFiles.Start("Debug=on");

      Assert.False(Context.DebugContext.IsDebugOn());
      Assert.Equal("en-us", ApplicationContextHelper.GetCurrentLanguageCode());
      Assert.Null(Context.LicensedEnterpriseContext.GetName());
    }

    [Fact]
    public void InitializerThrowsForMissingFilesUnlessLanguageLoadingIsNotForced()
    {
      // No Missing.Config exists, so this throws and leaves the configuration unloaded.
      Assert.ThrowsAny<IOException>(() => ApplicationContextHelper.Initializer("Missing", TestFiles.Path, 1, 0, 0));
      Assert.False(Context.ConfigContext.IsConfigured());

      TestFiles.Write("App.Config", "<App><parameter name=\"LanguageCode\">fr-fr</parameter></App>");
      // The configuration names fr-fr, but no fr-fr resource files exist, so initialization fails.
      Assert.Throws<FileNotFoundException>(() => ApplicationContextHelper.Initializer("App", TestFiles.Path, 1, 0, 0));

      // The extra false lets initialization finish without the language files, and lookups then
      // give the not-found text.
      ApplicationContextHelper.Initializer("App", TestFiles.Path, 1, 0, 0, false);
      Assert.Equal("fr-fr", ApplicationContextHelper.GetCurrentLanguageCode());
      Assert.StartsWith("Can´t show message for this display. Message key Hello not found", Context.InternationalizationContext.GetMessage("Hello"));
    }

    [Fact]
    public void ContextStringShowsRunTimeChanges()
    {
      TestFiles.Start("Debug=On", "LanguageCode=en-us", "LicensedEnterpriseName=Acme", "LicensedEnterpriseEIN=99");
      ApplicationContextHelper.SetApplicationUser("bob");
      ApplicationContextHelper.SetLicensedEnterpriseNameAndEIN("Other", "42");
      ApplicationContextHelper.AddThread("Report", ThreadItem.ThreadContextStateTypes.Idle);
      ApplicationContextHelper.AddCounter("Reported");
      ApplicationContextHelper.IncrementCounter("Reported", 5);

      string context = ApplicationContextHelper.GetContextString();
      // These are removed at once so later tests find the registries empty.
      ApplicationContextHelper.RemoveThread("Report");
      ApplicationContextHelper.RemoveCounter("Reported");

      // The string starts with the path, a backslash and the application name, with one part per
      // line.
      Assert.StartsWith(TestFiles.Path + "\\App\n", context);
      // The enterprise shows as EIN, a colon and then the name, using the values set at run time
      // over the configured ones.
      foreach (string part in new[] { "Version:1.2.3\n", "Configuration:\nDebug: On\nLanguageCode: en-us\n", "Language: en-us\n", "LicensedEnterprise: 42:Other\n", "User: bob\n", "Debug: True\n", "Threads: Report: Idle\n", "Counters: Reported: 5\n" })
        Assert.Contains(part, context);
    }

    [Fact]
    public void ConfigurationLookUp()
    {
      TestFiles.Start("LanguageCode=en-us", "Key=Value");

      Assert.True(Context.ConfigContext.IsConfigured());
      Assert.Equal("Value", ApplicationContextHelper.GetParameter("Key"));
      Assert.Null(ApplicationContextHelper.GetParameter("Absent"));
      // Exactly the two configured parameters are loaded.
      Assert.Equal(2, Context.ConfigContext.GetParameterList().Count);

      // A root element other than the application name loads no parameters.
      TestFiles.StartUnder("Other", "Key=Value");
      Assert.Empty(Context.ConfigContext.GetParameterList());
    }

    [Fact]
    public void LanguageChangeKeepsTheOldCodeWhenFilesAreMissing()
    {
      TestFiles.Start("LanguageCode=en-us");

      ApplicationContextHelper.ChangeApplicationLanguage("es-es");
      Assert.Equal("es-es", ApplicationContextHelper.GetCurrentLanguageCode());
      // The about page content follows the current language code.
      Assert.Equal("es-es", ApplicationContextHelper.GetAboutPageContent());
      Assert.Equal("Hola", Context.InternationalizationContext.GetMessage("Hello"));

      // de-de has no files, so the change throws and the es-es code and messages stay in place.
      Assert.Throws<FileNotFoundException>(() => ApplicationContextHelper.ChangeApplicationLanguage("de-de"));
      Assert.Equal("es-es", ApplicationContextHelper.GetCurrentLanguageCode());
      Assert.Equal("Hola", Context.InternationalizationContext.GetMessage("Hello"));
    }

    [Fact]
    public void ThreadRegistry()
    {
      ApplicationContextHelper.AddThread("Worker", ThreadItem.ThreadContextStateTypes.StartingUp);
      ApplicationContextHelper.AddThread("Reader", ThreadItem.ThreadContextStateTypes.Running);
      // A name may be registered only once.
      Assert.Throws<ArgumentException>(() => ApplicationContextHelper.AddThread("Worker", ThreadItem.ThreadContextStateTypes.Idle));

      ApplicationContextHelper.SetThreadState("Worker", ThreadItem.ThreadContextStateTypes.Running);
      Assert.Equal(ThreadItem.ThreadContextStateTypes.Running, ApplicationContextHelper.GetThreadState("Worker"));
      // An unknown name reads as Inconsistent rather than throwing.
      Assert.Equal(ThreadItem.ThreadContextStateTypes.Inconsistent, ApplicationContextHelper.GetThreadState("Unknown"));
      Assert.Equal(2, ApplicationContextHelper.GetThreadCount());
      Assert.True(ApplicationContextHelper.AreAllThreadsInState(ThreadItem.ThreadContextStateTypes.Running));

      // Another thread adds and removes a thread while the states are read.
      var other = new System.Threading.Thread(() => { for (int i = 0; i < 200000; i++) { ApplicationContextHelper.AddThread("Other", ThreadItem.ThreadContextStateTypes.Running); ApplicationContextHelper.RemoveThread("Other"); } });
      other.Start();
      // The check must keep giving true while the registry changes under it, since every added
      // entry is also Running.
      while (other.IsAlive)
        Assert.True(ApplicationContextHelper.AreAllThreadsInState(ThreadItem.ThreadContextStateTypes.Running));

      ApplicationContextHelper.SetThreadState("Reader", ThreadItem.ThreadContextStateTypes.Error);
      Assert.False(ApplicationContextHelper.AreAllThreadsInState(ThreadItem.ThreadContextStateTypes.Running));
      // Every registered thread is set to Stopped.
      ApplicationContextHelper.StopAllThreads();
      Assert.True(ApplicationContextHelper.AreAllThreadsInState(ThreadItem.ThreadContextStateTypes.Stopped));

      ApplicationContextHelper.RemoveThread("Worker");
      ApplicationContextHelper.RemoveThread("Reader");
      Assert.Equal(0, ApplicationContextHelper.GetThreadCount());
    }

    [Fact]
    public void Counters()
    {
      ApplicationContextHelper.AddCounter("Hits");
      Assert.Throws<ArgumentException>(() => ApplicationContextHelper.AddCounter("Hits"));

      ApplicationContextHelper.IncrementCounter("Hits", 2);
      ApplicationContextHelper.IncrementCounter("Hits", 3);
      // Incrementing an unknown counter does nothing, and reading one gives -1.
      ApplicationContextHelper.IncrementCounter("Unknown", 1);
      Assert.Equal(5, Context.CounterContext.GetCounterValue("Hits"));
      Assert.Equal(-1, Context.CounterContext.GetCounterValue("Unknown"));

      // SetCounter replaces the value rather than adding to it.
      Context.CounterContext.SetCounter("Hits", 9);
      Assert.Equal(9, Context.CounterContext.GetCounterValue("Hits"));

      ApplicationContextHelper.RemoveCounter("Hits");
      Assert.Equal(-1, Context.CounterContext.GetCounterValue("Hits"));
    }
  }
}
