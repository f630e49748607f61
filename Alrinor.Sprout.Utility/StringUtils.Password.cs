namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Text;

    public static partial class StringUtils
    {
        /// <summary>
        /// Hides a password for storing it in the user's settings (not a protection against a reader of the settings);
        /// null stays null. <see cref="NaiveDecryptPassword"/> reverses it.
        /// </summary>
        public static string NaiveEncryptPassword(this string password)
        {
            return password == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
        }

        /// <summary>
        /// The password that <see cref="NaiveEncryptPassword"/> stored; null stays null.
        /// </summary>
        public static string NaiveDecryptPassword(this string encryptedPassword)
        {
            return encryptedPassword == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(encryptedPassword));
        }
    }
}
