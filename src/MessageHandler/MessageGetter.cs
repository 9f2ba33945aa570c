/*
 * Shortcut to the current language's message dictionaries without a comment suffix; an unknown
 * code returns an explanatory not-found text instead of throwing.
 */
namespace MzCommon.MessageHandler
{
  public static class MessageGetter
  {
    public static string GetErrorMessage(string messageCode)
    {
      return ApplicationContext.ApplicationContext.Instance.InternationalizationContext.GetErrorMessage(messageCode);
    }

    public static string GetMessage(string messageCode)
    {
      return ApplicationContext.ApplicationContext.Instance.InternationalizationContext.GetMessage(messageCode);
    }
  }
}
