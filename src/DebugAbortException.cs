/*
 * Declares an exception type whose three constructors pass any message and inner exception to
 * Exception unchanged.
 */
using System;

public class DebugAbortException : Exception
{
    public DebugAbortException()
    {
    }

    public DebugAbortException(string message) : base(message)
    {
    }

    public DebugAbortException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
