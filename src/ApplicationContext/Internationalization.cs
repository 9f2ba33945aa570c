using System;
using System.Collections.Generic;
using System.Linq;

using MzCommon.ApplicationContext;
using System.IO;

namespace MzCommon.ApplicationContext
{
  /// <summary>
  /// Loads two key;value resource files per language, one for error messages and one for display
  /// messages.
  /// </summary>
  public class Internationalization
  {
    const string RESOURCE_FILES_SUBPATH = "resources\\";
    const string RESOURCE_FILE_EXTENSION = "mzresource";
    const string ERROR_MESSAGE_FILE = "errormessage";
    const string MESSAGE_FILE = "message";
    const char DEFAULT_SEPARATOR = ';';
    const string COMMENT_STRING_1 = "//";
    const string COMMENT_STRING_2 = "!";
    const string COMMENT_OPENER_STRING = "/*";
    const string COMMENT_CLOSER_STRING = "*/";

    private Dictionary<string, string> ErrorMessageDictionary = new Dictionary<string, string>();
    private Dictionary<string, string> MessageDictionary = new Dictionary<string, string>();
    private string InternationalCode = "us-en";

    /// <summary>
    /// Converts to string.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return InternationalCode;
    }

    /// <summary>
    /// Sets the internationalization language code. If file(s) do not exist and loading is forced, an exception is generated. 
    /// </summary>
    /// <param name="applicationName"></param>
    /// <param name="applicationPath"></param>
    /// <param name="languageCode">The language code.</param>
    /// <param name="forceLoading">optional</param>
    public void SetInternationalizationLanguageCode(string applicationName, string applicationPath, string languageCode, bool forceLoading = true)
    {
      // Example: path "C:\App", name "Tool", code "fr-fr" gives
      // "C:\App\Tool.resources\fr-fr.errormessage.mzresource" and "...fr-fr.message.mzresource".
      string fileNamePrefix = applicationPath + "\\" + applicationName + ".resources\\";
      string errorMessageFileName = fileNamePrefix + languageCode + "." + ERROR_MESSAGE_FILE + "." + RESOURCE_FILE_EXTENSION;
      string messageFileName = fileNamePrefix + languageCode + "." + MESSAGE_FILE + "." + RESOURCE_FILE_EXTENSION;

      // the files load into new dictionaries

      Dictionary<string, string> newErrorMessageDictionary = new Dictionary<string, string>();
      Dictionary<string, string> newMessageDictionary = new Dictionary<string, string>();

      // if resource files exists, load them in our dictionaries

      if (File.Exists(errorMessageFileName))
      {
        // The dictionaries and the language code are replaced only after both files are handled,
        // so a throw keeps the previous language.
        newErrorMessageDictionary = ProcessResourceFileToMessageDictionary(errorMessageFileName);
      }
      else
      {
        // Without forced loading a missing file leaves that dictionary empty, and lookups return
        // the "not found" text.
        if (forceLoading) throw new FileNotFoundException(errorMessageFileName);
      }

      if (File.Exists(messageFileName))
      {
        newMessageDictionary = ProcessResourceFileToMessageDictionary(messageFileName);
      }
      else
      {
        if (forceLoading) throw new FileNotFoundException(messageFileName);
      }

      ErrorMessageDictionary = newErrorMessageDictionary;
      MessageDictionary = newMessageDictionary;
      InternationalCode = languageCode;
    }

    /// <summary>
    /// Gets the message from error message dictionary.
    /// </summary>
    /// <param name="messageCode">The message code.</param>
    /// <param name="comment">The comment.</param>
    /// <returns></returns>
    public string GetErrorMessage(string messageCode, string comment = "")
    {
      string returnMessage;

      // A missing key returns a readable explanation instead of throwing, so callers always get a
      // string.
      if (ErrorMessageDictionary.TryGetValue(messageCode, out returnMessage))
      {
        if (comment != "") return returnMessage + " - " + comment;
        else return returnMessage;
      }
      else
        return "Can´t show message for this error. Message key " + messageCode + " not found in error message dictionary. InternationalCode = " + InternationalCode + " - " + comment;
    }

    /// <summary>
    /// Gets the message from display message dictionary.
    /// </summary>
    /// <param name="messageCode">The message code.</param>
    /// <param name="comment">The comment.</param>
    /// <returns></returns>
    public string GetMessage(string messageCode, string comment = "")
    {
      string returnMessage;

      if (MessageDictionary.TryGetValue(messageCode, out returnMessage))
      {
        if (comment != "") return returnMessage + " - " + comment;
        else return returnMessage;
      }
      else
      {
        return "Can´t show message for this display. Message key " + messageCode + " not found in display message dictionary. InternationalCode = " + InternationalCode + " - " + comment;
      }
    }

    /// <summary>
    /// Gets the current language code.
    /// </summary>
    /// <returns></returns>
    public string GetCurrentLanguageCode()
    {
      return InternationalCode;
    }

    /// <summary>
    /// Gets the name of the localized file.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <returns></returns>
    public string GetLocalizedFileName(string filename)
    {
      string[] fileparts = filename.Split('.');

      // Split always returns at least one element, so this branch is never taken.
      if (fileparts.Count() <= 0)
        return string.Empty;

      if (fileparts.Count() == 1)
        return fileparts[0] + "." + InternationalCode;

      string outfilename = string.Empty;
      for (int i = 0; i < fileparts.Count(); ++i)
      {
        if (i == (fileparts.Count() - 1))
          outfilename += "." + InternationalCode + "." + fileparts[i];
        else
          outfilename += (i > 0 ? "." : "") + fileparts[i];
      }

      return outfilename;
    }


    private Dictionary<string, string> ProcessResourceFileToMessageDictionary(string fileName)
    {
      string[] lines = File.ReadAllLines(fileName);

      bool isComment = false;
      Dictionary<string, string> newMessageDictionary = new Dictionary<string, string>();

      foreach (string line in lines)
      {
        string cleanString = line.Trim();

        if ((cleanString.Length >= COMMENT_STRING_1.Length && cleanString.Substring(0, COMMENT_STRING_1.Length) == COMMENT_STRING_1) ||
            (cleanString.Length >= COMMENT_STRING_2.Length && cleanString.Substring(0, COMMENT_STRING_2.Length) == COMMENT_STRING_2))
          continue;

        if (cleanString.Length >= COMMENT_OPENER_STRING.Length && cleanString.Substring(0, COMMENT_OPENER_STRING.Length) == COMMENT_OPENER_STRING)
          isComment = true;

        // The closer line itself is not treated as a comment, so it goes on to be parsed like any
        // other line.
        if (cleanString.Length >= COMMENT_CLOSER_STRING.Length && cleanString.Substring(0, COMMENT_CLOSER_STRING.Length) == COMMENT_CLOSER_STRING)
          isComment = false;

        if (isComment)
        {
          // A comment line that ends with the closer, such as a one-line "/* ... */", ends the block.
          if (cleanString.EndsWith(COMMENT_CLOSER_STRING))
            isComment = false;
          continue;
        }

        string[] split = cleanString.Split(DEFAULT_SEPARATOR);

        // Lines with no separator or more than one ";" are ignored, so values cannot contain ";".
        if (split.Length == 2)
          if (split[0] != null)
            if (split[1] != null)
            {
              string key = split[0].Trim();
              string value = split[1].Trim();

              // A repeated key throws ArgumentException and aborts loading the whole file.
              newMessageDictionary.Add(key, value);
            }
      }
      return newMessageDictionary;
    }
  }
}
