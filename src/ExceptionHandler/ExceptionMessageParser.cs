/*
 * Turns an exception into display text. It starts with a localized header from the error messages
 * under key ExceptionThrown, then adds a blank line, then the message and stack trace of the
 * exception and of each inner exception.
 */
using System;
using System.Text;

namespace MzCommon.ExceptionHandler
{
  public static class ExceptionMessageParser
  {
    public static string GetFormattedString(Exception exception)
    {
      string outString = string.Empty;

      outString += ApplicationContext.ApplicationContext.Instance.InternationalizationContext.GetErrorMessage("ExceptionThrown") + "\n";
      outString += "\n" + FlattenException(exception);

      return outString;
    }

    private static string FlattenException(Exception exception)
    {
      StringBuilder stringBuilder = new StringBuilder();

      // Walks from the outer exception inward; an exception that was never thrown has a null
      // StackTrace, which AppendLine writes as an empty line.
      for(; exception!=null; exception = exception.InnerException)
      {
        stringBuilder.AppendLine(exception.Message);
        stringBuilder.AppendLine(exception.StackTrace);
      }

      return stringBuilder.ToString();
    }
  }
}
