/*
 * Callback that reports whether an operation succeeded, together with an exception.
 */
using System;
namespace CallbackDelegates;

internal delegate void CompletionCallback(bool success, Exception exception);
