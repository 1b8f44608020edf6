/*
 * Provides Base64 encoding of ASCII text under the names Encrypt and Decrypt, which reverse each
 * other, plus a regular-expression check of e-mail address syntax.
 */
using System;
using System.Text;

using System.Text.RegularExpressions;

namespace AlveVia
{
    class Utility
    {
        public static string Encrypt(string clearText)
        {
            if (clearText == null)
                return null;
            // Encoding.ASCII turns non-ASCII characters into '?', so such text does not come back
            // unchanged.
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(clearText));
        }

        public static string Decrypt(string cryptText)
        {
            if (cryptText == null)
                return null;
            // Input that is not valid Base64 makes FromBase64String throw a FormatException.
            byte[] bytes = Convert.FromBase64String(cryptText);
            return Encoding.ASCII.GetString(bytes);
        }

        public static bool ValidEmailAddress(string emailAddress)
        {
            string pattern = @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";
            Regex reg = new Regex(pattern);
            bool isMatch = reg.IsMatch(emailAddress);
            return isMatch;
        }
    }
}
