using System;

/// <summary>
/// Thrown by a switch that meets a value it has no case for.
/// </summary>
public sealed class UnknownCaseException : Exception
{
}
