/*
 * Carries the exception behind a named-pipe error event to its handlers through the read-only
 * Error property, which is fixed at construction.
 */
using System;

namespace ZaltaVan.Core.External.GrpcDotNetNamedPipes
{
    /// <summary>
    /// Provides data for a named pipe error event.
    /// </summary>
    public class NamedPipeErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NamedPipeErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        public NamedPipeErrorEventArgs(Exception error)
        {
            // The exception is stored as passed with no null check, so Error can be null.
            Error = error;
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        public Exception Error { get; }
    }
}
