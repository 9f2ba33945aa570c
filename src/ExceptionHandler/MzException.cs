/*
 * Application exception type with the standard constructors, so callers can catch it apart from
 * framework exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace MzCommon.ExceptionHandler
{
  [Serializable]
  public class MzException : Exception
  {
    public MzException()
      : base() {}

    public MzException(string message)
      : base(message) {}

    public MzException(string message, Exception inner)
      : base(message, inner) {}

    /// <summary>
    /// Needed so the [Serializable] exception can be rebuilt when it is deserialized.
    /// </summary>
    protected MzException(SerializationInfo info, StreamingContext context) :
      base(info, context) {}
  }
}
