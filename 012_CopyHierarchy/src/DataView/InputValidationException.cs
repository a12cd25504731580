using System;
using System.Collections.Generic;
using System.Linq;
using CopyHierarchy.Document;

namespace CopyHierarchy.DataView
{
    /// <summary>A value a row item refuses; the message may hold a {0} for the value.</summary>
    public class InputValidationException : Exception
    {
        private readonly object value;

        public InputValidationException(string message, object value)
            : base(message)
        {
            this.value = value;
        }

        /// <summary>Throws nothing for an empty list, the exception for one, one with all messages for more.</summary>
        public static void ThrowsIfAny(List<InputValidationException> exceptions)
        {
            if (exceptions.Count == 1)
            {
                throw exceptions[0];
            }
            if (exceptions.Count > 1)
            {
                throw new InputValidationException(string.Join(Environment.NewLine, exceptions.Select(e => e.GetFormattedMessage(null))), null);
            }
        }

        /// <summary>The message to show; a duration value is given in the document's display unit.</summary>
        public string GetFormattedMessage(UranDocument doc)
        {
            if (value == null)
            {
                return Message;
            }
            object shown = value is int && doc != null ? (object)((double)(int)value / doc.DurationDisplayUnit) : value;
            return string.Format(Message, shown);
        }
    }
}
