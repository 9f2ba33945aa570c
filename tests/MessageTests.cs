/*
 * Checks message lookups against the resource files TestFiles writes, along with localized file
 * names and the exception report.
 */
using System;

using MzCommon.ExceptionHandler;
using MzCommon.MessageHandler;
using Xunit;

namespace MzCommon.Tests
{
  public class MessageTests
  {
    static readonly ApplicationContext.Internationalization Language = ApplicationContext.ApplicationContext.Instance.InternationalizationContext;

    /// <summary>
    /// Runs before each test, so every test starts in en-us.
    /// </summary>
    public MessageTests()
    {
      TestFiles.Start("LanguageCode=en-us");
    }

    [Fact]
    public void MessagesFollowTheResourceFileRules()
    {
      // Of the lines holding Hello, only "Hello ; Hello" gives a match, and the spaces around the
      // key and value are trimmed.
      Assert.Equal("Hello", MessageGetter.GetMessage("Hello"));
      Assert.Equal("It failed", MessageGetter.GetErrorMessage("Failed"));
      // The extra text is appended after " - ".
      Assert.Equal("Hello - greeting", Language.GetMessage("Hello", "greeting"));
      Assert.Equal("It failed - disk", Language.GetErrorMessage("Failed", "disk"));

      // "Two;a;b" has three fields and loads no key. The not-found text names the language code
      // and ends with an empty extra.
      Assert.Equal("Can´t show message for this display. Message key Two not found in display message dictionary. InternationalCode = en-us - ", MessageGetter.GetMessage("Two"));
      // Error keys and display keys are looked up in separate dictionaries.
      Assert.Equal("Can´t show message for this error. Message key Hello not found in error message dictionary. InternationalCode = en-us - note", Language.GetErrorMessage("Hello", "note"));
    }

    [Fact]
    public void LocalizedFileNames()
    {
      // The language code goes before the last extension; with no extension it is appended.
      Assert.Equal("report.en-us.pdf", Language.GetLocalizedFileName("report.pdf"));
      Assert.Equal("year.end.en-us.pdf", Language.GetLocalizedFileName("year.end.pdf"));
      Assert.Equal("report.en-us", Language.GetLocalizedFileName("report"));
    }

    [Fact]
    public void ExceptionReportListsTheInnerChain()
    {
      Exception exception;
      try
      {
        // The exception is thrown so that its stack trace names this test method.
        throw new MzException("Outer", new InvalidOperationException("Inner"));
      }
      catch (MzException e)
      {
        exception = e;
      }

      string report = ExceptionMessageParser.GetFormattedString(exception);

      // The report opens with the ExceptionThrown message and then the outer message, and the
      // inner message comes after it.
      Assert.StartsWith("An exception was thrown\n\nOuter\n", report);
      Assert.Contains("ExceptionReportListsTheInnerChain", report);
      Assert.True(report.IndexOf("Inner") > report.IndexOf("Outer"));
    }
  }
}
