/*
 * Exception that carries an error code alongside its message; its ErrorMessage turns known codes
 * into localized resource text.
 */
using System;

namespace ZalriTra.UranKey
{
    class ProtectKeyException : Exception
    {
        public object ErrorCode { get; private set; }

        public ProtectKeyException(object code, string message)
            : base(message)
        {
            this.ErrorCode = code;
        }

        public string ErrorMessage
        {
            get
            {
                // Compares the code's string form, so an int 401 and the string "401" pick the
                // same text; any other code falls back to the message given to the constructor.
                switch (this.ErrorCode.ToString())
                {
                    case "401":
                        return Properties.Resources.Error401;
                    case "402":
                        return Properties.Resources.Error402;
                    case "403":
                        return Properties.Resources.Error403;
                    case "411":
                        return Properties.Resources.Error411;
                    case "412":
                        return Properties.Resources.Error412;
                    default:
                        return base.Message;
                }
            }
        }
    }
}
