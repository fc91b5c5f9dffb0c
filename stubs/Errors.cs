// Stand-in for the maker's error types, which are not to be had: an error code, an error value
// (code and message) and the exception that carries a code. Only the members this library calls.
using System;

namespace NationalInstruments.VeriStand
{
    /// <summary>
    /// Error codes. Any other code is taken by cast, e.g. (ErrorCode)(-307676).
    /// </summary>
    public enum ErrorCode
    {
        TreeAddDuplicateItem = -307677
    }

    /// <summary>
    /// An error code with its message.
    /// </summary>
    public class Error
    {
        public static readonly Error NoError = new Error((ErrorCode)0, string.Empty);

        public Error(ErrorCode code, string message)
        {
            Code = code;
            Message = message;
        }

        public ErrorCode Code { get; private set; }

        public string Message { get; private set; }
    }

    /// <summary>
    /// An exception that carries an error code.
    /// </summary>
    public class VeriStandException : Exception
    {
        public VeriStandException(ErrorCode code, string message) : base(message)
        {
            Code = code;
        }

        public ErrorCode Code { get; private set; }
    }
}
