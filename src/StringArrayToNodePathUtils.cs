using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Converts between a node path string and its names. Names are joined with '/'; a '/' inside
    /// a name is written doubled, which is why NodeNameValidator refuses a name that starts or
    /// ends with '/'.
    /// </summary>
    internal static class StringArrayToNodePathUtils
    {
        internal static string PathArrayToString(string[] pathArray)
        {
            var path = new StringBuilder();
            for (int i = 0; i < pathArray.Length; i++)
            {
                if (i > 0)
                {
                    path.Append('/');
                }
                path.Append(pathArray[i].Replace("/", "//"));
            }
            return path.ToString();
        }

        internal static string[] NodePathToStringArray(string nodePath)
        {
            var names = new List<string>();
            if (string.IsNullOrEmpty(nodePath))
            {
                return names.ToArray();
            }

            var name = new StringBuilder();
            for (int i = 0; i < nodePath.Length; i++)
            {
                if (nodePath[i] != '/')
                {
                    name.Append(nodePath[i]);
                }
                else if (i + 1 < nodePath.Length && nodePath[i + 1] == '/')
                {
                    // A doubled '/' is a '/' inside the name.
                    name.Append('/');
                    i++;
                }
                else
                {
                    names.Add(name.ToString());
                    name.Clear();
                }
            }
            names.Add(name.ToString());
            return names.ToArray();
        }
    }
}
