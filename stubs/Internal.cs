// Stand-in for the maker's internal helper assembly, which is not to be had: the machine's common
// folders, a file's MD5 and natural string order. Only the members this library calls.
using System;
using System.IO;
using System.Security.Cryptography;

namespace NationalInstruments.VeriStand.Internal
{
    public static class DirectoryUtilities
    {
        /// <summary>
        /// The machine's common application-data folder.
        /// </summary>
        public static string CommonApplicationData
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
        }

        /// <summary>
        /// The machine's common documents folder; where the system has none (Linux), the
        /// Documents folder inside the common application-data folder.
        /// </summary>
        public static string CommmonDocuments
        {
            get
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                return folder.Length > 0 ? folder : Path.Combine(CommonApplicationData, "Documents");
            }
        }
    }

    public static class MD5Utilities
    {
        /// <summary>
        /// The file's MD5 as upper-case hex. Throws when the file cannot be read.
        /// </summary>
        public static string getMD5ForFile(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            using (var md5 = MD5.Create())
            {
                return Convert.ToHexString(md5.ComputeHash(stream));
            }
        }
    }

    public static class NaturalStringComparer
    {
        /// <summary>
        /// Compares two strings with their digit runs taken as numbers, so "channel 2.1" comes
        /// before "channel 10.1". Text between the numbers is compared by the current culture.
        /// </summary>
        public static int Compare2String(string x, string y)
        {
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                bool xDigit = char.IsDigit(x[i]), yDigit = char.IsDigit(y[j]);
                int iEnd = i, jEnd = j;
                while (iEnd < x.Length && char.IsDigit(x[iEnd]) == xDigit) iEnd++;
                while (jEnd < y.Length && char.IsDigit(y[jEnd]) == yDigit) jEnd++;
                string xRun = x.Substring(i, iEnd - i), yRun = y.Substring(j, jEnd - j);
                int result;
                if (xDigit && yDigit)
                {
                    // Numbers of any length: fewer significant digits is smaller, then digit order.
                    string xNumber = xRun.TrimStart('0'), yNumber = yRun.TrimStart('0');
                    result = xNumber.Length != yNumber.Length
                        ? xNumber.Length.CompareTo(yNumber.Length)
                        : string.CompareOrdinal(xNumber, yNumber);
                }
                else
                {
                    result = string.Compare(xRun, yRun, StringComparison.CurrentCulture);
                }
                if (result != 0)
                {
                    return result;
                }
                i = iEnd;
                j = jEnd;
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
