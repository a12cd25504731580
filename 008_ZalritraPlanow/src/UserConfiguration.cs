/*
 * Holds one user's settings, such as id, password and timeout, and can render all of them as a
 * single line of text.
 */
namespace Zalritra.Planow {
    using System;
    using System.Text;

    [Serializable]
    public class UserConfiguration {

        public string UserId { get; set; }
        public string Pwd { get; set; }
        public int Timeout { get; set; }

        public bool ViewUserId { get; set; }

        /// <summary>
        /// Appends each property after its label in declaration order; for example, UserId "a"
        /// yields text that begins with UserId = 'a'.
        /// </summary>
        public override string ToString() {
            return new StringBuilder()
                .Append("UserId = '").Append(this.UserId)
                .Append("', Pwd = '").Append(this.Pwd)
                .Append("', TimeOut = ").Append(this.Timeout)
                .Append("', ViewUserId = ").Append(this.ViewUserId)
                .ToString();
        }
    }
}
