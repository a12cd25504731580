/*
 * Pairs a message text with a level. Empty is one shared instance with level None, and
 * ErrorMessage fills both fields with level Error.
 */
namespace ZalriTra.TrendCurve.Util {
    public class MessageWithLevel {
        public string Message;
        public MessageLevel Level { get; set; }

        public MessageWithLevel() {
        }

        public static readonly MessageWithLevel Empty = new MessageWithLevel() { Level = MessageLevel.None };
    }

    public class ErrorMessage : MessageWithLevel {
        public ErrorMessage(string message) {
            Level = MessageLevel.Error;
            Message = message;
        }
    }
}
