using System;
using System.Collections.Generic;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc
{
    /// <summary>
    /// Turns a server-side exception into the lines of a response's Exception field, which the add-in
    /// shows through GrpcException.ExceptionDetails.
    /// </summary>
    public static class ExceptionHandler
    {
        /// <summary>
        /// One message per exception: those an aggregate holds (flattened), in order, each followed by its
        /// inner exceptions.
        /// </summary>
        public static IEnumerable<string> ExceptionsToList(AggregateException agex)
        {
            var result = new List<string>();
            foreach (var ex in agex.Flatten().InnerExceptions)
            {
                result.AddRange(ExceptionsToList(ex));
            }
            return result;
        }

        /// <summary>
        /// The message of the exception, then the messages of its inner exceptions, outermost first.
        /// </summary>
        public static IEnumerable<string> ExceptionsToList(Exception ex)
        {
            if (ex is AggregateException agex)
            {
                return ExceptionsToList(agex);
            }

            var result = new List<string>();
            for (var current = ex; current != null; current = current.InnerException)
            {
                result.Add(current.Message);
            }
            return result;
        }
    }
}
