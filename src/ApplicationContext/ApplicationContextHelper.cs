/*
 * Static facade over the shared context singleton. Initializer fills the sub-contexts in a fixed
 * order from the configuration file, and the other methods each forward one read or write to a
 * single sub-context. Initializer has to run first, because the parameters, name and path it
 * stores feed later calls such as ChangeApplicationLanguage. GetContextString gathers every
 * sub-context's text form into one multi-line report.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MzCommon.ApplicationContext
{
  public static class ApplicationContextHelper
  {
    /// <summary>
    /// Fallback used when the configuration has no LanguageCode parameter or an empty one.
    /// </summary>
    const string DefaultLanguage = "en-us";

    public static void Initializer(string ApplicationName, string ApplicationPath, int majorVersion, int minorVersion, int buildVersion, bool forceLoadingResourceFiles = true)
    {
      // The configuration loads before anything else because every later step reads its
      // parameters; a missing or malformed file makes XDocument.Load throw and nothing else gets
      // set.
      ApplicationContext.Instance.ConfigContext.LoadConfigurationFromFile(ApplicationName, ApplicationPath);

      string debugValue = ApplicationContext.Instance.ConfigContext.GetParameter("Debug");

      // The match is exact and case-sensitive: only "On" enables debug mode; "on", a missing
      // parameter or any other value turns it off.
      if (debugValue == "On")
      {
        ApplicationContext.Instance.DebugContext.DebugOn();
      }
      else
      {
        ApplicationContext.Instance.DebugContext.DebugOff();
      }

      // Name and path are kept so ChangeApplicationLanguage can rebuild resource file paths later;
      // the user is also set to this name until SetApplicationUser replaces it.
      ApplicationContext.Instance.NameContext.SetNameAndPath(ApplicationName, ApplicationPath);

      // Language context
      string languageCode = ApplicationContext.Instance.ConfigContext.GetParameter("LanguageCode");
      // Either branch throws FileNotFoundException when forceLoadingResourceFiles is true and a
      // resource file for the chosen code is missing, which stops initialization before version,
      // user and licensee are set.
      if (!string.IsNullOrEmpty(languageCode))
      {
        ApplicationContext.Instance.InternationalizationContext.SetInternationalizationLanguageCode(ApplicationName, ApplicationPath, languageCode, forceLoadingResourceFiles);
      }
      else
      {
        ApplicationContext.Instance.InternationalizationContext.SetInternationalizationLanguageCode(ApplicationName, ApplicationPath, DefaultLanguage, forceLoadingResourceFiles);
      }

      // Version context
      ApplicationContext.Instance.VersionContext.SetVersion(majorVersion, minorVersion, buildVersion);

      // User context
      ApplicationContext.Instance.UserContext.SetUser(ApplicationContext.Instance.NameContext.GetName());

      // Licensed enterprise context
      var licensedEnterpriseName = GetParameter("LicensedEnterpriseName");
      // GetParameter returns null for an absent key, so the licensee name and EIN can end up null
      // rather than the empty strings LicensedEnterprise starts with.
      ApplicationContext.Instance.LicensedEnterpriseContext.SetName(licensedEnterpriseName);

      var licensedEnterpriseEIN = GetParameter("LicensedEnterpriseEIN");
      ApplicationContext.Instance.LicensedEnterpriseContext.SetEIN(licensedEnterpriseEIN);
    }

    public static string GetContextString()
    {
      string outstring = string.Empty;
      outstring += ApplicationContext.Instance.NameContext.ToString() + "\n";
      outstring += "(C) 2012-2014 Cyvoza - www.cyvoza.example\n";
      outstring += "Version:" + ApplicationContext.Instance.VersionContext.ToString() + "\n";
      outstring += "Configuration:\n";
      outstring += ApplicationContext.Instance.ConfigContext.ToString() + "\n";
      outstring += "Language: " + ApplicationContext.Instance.InternationalizationContext.ToString() + "\n";
      outstring += "LicensedEnterprise: " + ApplicationContext.Instance.LicensedEnterpriseContext.ToString() + "\n";
      outstring += "User: " + ApplicationContext.Instance.UserContext.ToString() + "\n";
      outstring += "Debug: " + ApplicationContext.Instance.DebugContext.ToString() + "\n";
      outstring += "Threads: " + ApplicationContext.Instance.ThreadContext.ToString() + "\n";
      outstring += "Counters: " + ApplicationContext.Instance.CounterContext.ToString() + "\n";

      return outstring;
    }

    public static string GetApplicationName()
    {
      return ApplicationContext.Instance.NameContext.GetName();
    }

    public static string GetApplicationPath()
    {
      return ApplicationContext.Instance.NameContext.GetPath();
    }

    public static string GetApplicationUser()
    {
      return ApplicationContext.Instance.UserContext.GetUser();
    }

    public static void SetApplicationUser(string userName)
    {
      ApplicationContext.Instance.UserContext.SetUser(userName);
    }

    public static string GetCurrentLanguageCode()
    {
      return ApplicationContext.Instance.InternationalizationContext.GetCurrentLanguageCode();
    }

    public static string GetAboutPageContent()
    {
      return ApplicationContext.Instance.InternationalizationContext.GetCurrentLanguageCode();
    }

    public static void StopAllThreads()
    {
      // Only the recorded states change; nothing here interrupts a running thread.
      ApplicationContext.Instance.ThreadContext.ThreadContextListSetAllStates(ThreadItem.ThreadContextStateTypes.Stopped);
    }

    public static bool AreAllThreadsInState(ThreadItem.ThreadContextStateTypes state)
    {
      // With no later state change, this returns true for Stopped after StopAllThreads; with no
      // threads registered it returns true for any state.
      return ApplicationContext.Instance.ThreadContext.AreAllThreadsInState(state);
    }

    /// <summary>
    /// Resource files must exist for the new code, otherwise FileNotFoundException is thrown and
    /// the old code and its messages stay current.
    /// </summary>
    public static void ChangeApplicationLanguage(string languageCode)
    {
      // Uses the name and path saved by Initializer; before that both are empty and the files are
      // looked for under "\.resources\".
      ApplicationContext.Instance.InternationalizationContext.SetInternationalizationLanguageCode(GetApplicationName(), GetApplicationPath(), languageCode);
    }

    /// <summary>
    /// Gets configuration parameter from global configuration
    /// null if not found.
    /// </summary>
    /// <param name="parameterKey"></param>
    /// <returns></returns>
    public static string GetParameter(string parameterKey)
    {
      // Reads the parameters from the last LoadConfigurationFromFile call; keys match
      // case-sensitively.
      return ApplicationContext.Instance.ConfigContext.GetParameter(parameterKey);
    }

    /// <summary>
    /// Sets the licensed enterprise  name and ein.
    /// </summary>
    /// <param name="licensedEnterpriseName">Name of the licensed enterprise.</param>
    /// <param name="licensedEnterpriseEIN">The licensed enterprise ein.</param>
    public static void SetLicensedEnterpriseNameAndEIN(string licensedEnterpriseName, string licensedEnterpriseEIN)
    {
      // Overrides the values Initializer read from configuration; a later Initializer call would
      // replace them again.
      ApplicationContext.Instance.LicensedEnterpriseContext.SetName(licensedEnterpriseName);
      ApplicationContext.Instance.LicensedEnterpriseContext.SetEIN(licensedEnterpriseEIN);
    }

    /// <summary>
    /// Gets the licensed enterprise ein.
    /// </summary>
    /// <returns></returns>
    public static string GetLicensedEnterpriseEIN()
    {
      return ApplicationContext.Instance.LicensedEnterpriseContext.GetEIN();
    }

    public static int GetMajorVersion()
    {
      return ApplicationContext.Instance.VersionContext.GetMajorVersion();
    }

    public static int GetMinorVersion()
    {
      return ApplicationContext.Instance.VersionContext.GetMinorVersion();
    }

    public static ThreadItem.ThreadContextStateTypes GetThreadState(string threadName)
    {
      return ApplicationContext.Instance.ThreadContext.GetState(threadName);
    }

    public static void SetThreadState(string threadName, ThreadItem.ThreadContextStateTypes state)
    {
      // Names that were never added are ignored rather than added.
      ApplicationContext.Instance.ThreadContext.SetState(threadName, state);
    }

    public static int GetThreadCount()
    {
      return ApplicationContext.Instance.ThreadContext.GetCount();
    }

    public static void AddThread(string name, ThreadItem.ThreadContextStateTypes state)
    {
      ApplicationContext.Instance.ThreadContext.Add(name, state);
    }
    public static void RemoveThread(string name)
    {
      // Removing an unknown name does nothing.
      ApplicationContext.Instance.ThreadContext.Remove(name);
    }

    public static void AddCounter(string counterName)
    {
      ApplicationContext.Instance.CounterContext.AddCounter(counterName);
    }

    public static void RemoveCounter(string counterName)
    {
      ApplicationContext.Instance.CounterContext.RemoveCounter(counterName);
    }

    public static void IncrementCounter(string counterName, int value)
    {
      // Unknown counter names are ignored, so a misspelled name counts nothing; a negative value
      // decrements.
      ApplicationContext.Instance.CounterContext.IncrementCounter(counterName, value);
    }
  }
}
