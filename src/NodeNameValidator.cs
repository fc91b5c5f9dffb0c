using System.Text.RegularExpressions;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Provides static methods for validating the format of a new name.
    /// </summary>
    public class NodeNameValidator
    {
        /// <summary>
        /// Matches any control character from U+0000 to U+001F, plus DEL (U+007F).
        /// </summary>
        private static string _invalidRegexExpression = @"\r|\n|[\u0000-\u001F]|\u007F";//Invalid Characters that can't be used in a node name.

        /// <summary>
        /// Checks the name to see if its format is valid. 
        /// </summary>
        /// <param name="newName">the new name</param>
        /// <returns>false if the name has a invalid format</returns>
        public static bool ValidateNameFormat(string newName)
        {
            // A null name throws here; an empty name is rejected.
            if (newName.Length == 0) return false;
            // A leading or trailing '/' is rejected; a '/' in the middle is allowed.
            if (newName[0] == '/' || newName[newName.Length - 1] == '/') return false;

            Regex regex = new Regex(_invalidRegexExpression, RegexOptions.Multiline);
            // Valid only if no forbidden character appears anywhere in the name.
            return !regex.Match(newName).Success;
        }
    }
}
