/*
 * Maps an encoding name string to a .NET Encoding and uses it either to open a file for reading or
 * to write text to a file, and separately checks whether a file can be opened exclusively. The
 * read and write methods share one dispatch order: the first substring found among "Windows",
 * "UTF", "ISO" and "Domyślne" picks the encoding, and any other name is passed to
 * Encoding.GetEncoding after an error box. The name is not checked beforehand, so a null name
 * throws at the first Contains call.
 */
using lanroVio;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace GN_Admin.Common_methods
{
    class FileTools
    {
        /// <summary>
        /// Returns an open StreamReader that the caller must dispose. The constructor opens the
        /// file, so a missing path throws here and not on the first read.
        /// </summary>
        public static StreamReader ReadWithEncoding(string pathToFile, string encoding)
        {
            if (encoding.Contains("Windows"))
            {
                // Substring(8) drops the first eight characters and parses the rest as a code page
                // number, so "Windows-1250" gives 1250. A shorter name or a non-numeric rest makes
                // Int32.Parse throw.
                return new StreamReader(pathToFile, Encoding.GetEncoding(Int32.Parse(encoding.Substring(8))));
            }
            else if (encoding.Contains("UTF"))
            {
                // Widoczne warianty dla UTF-8 oraz UTF-32
                switch (encoding)
                {
                    case "UTF-8":
                        return new StreamReader(pathToFile, Encoding.UTF8);
                    case "UTF-32":
                        return new StreamReader(pathToFile, Encoding.UTF32);
                    // Other UTF names such as "UTF-16" get an error box and are then still read as
                    // UTF-8. WriteWithEncocding refuses these names instead.
                    default:
                        MessageBox.Show("Nieobsługiwany typ enkodowania UTF. :/", "Odczyt pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return new StreamReader(pathToFile, Encoding.UTF8);
                }
            }
            else if (encoding.Contains("ISO"))
            {
                // The ISO name is passed to GetEncoding unchanged, for example "ISO-8859-2".
                return new StreamReader(pathToFile, Encoding.GetEncoding(encoding));
            }
            else if (encoding.Contains("Domyślne"))
            {
                return new StreamReader(pathToFile, lanroVio.EncodingExtensions.SystemDefault);
            }
            else
            {
                MessageBox.Show("Odczytano niestandardowy typ enkodowania. Program wciąż spróbuje go zinterpretować ale może to przełóżyć się na wiele błędów. Spróbuj wyeksportować plik w obługiwanym typie enkodowania.", "Odczyt pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // GetEncoding throws ArgumentException for a name it does not recognise, so the
                // read can still fail after the box is closed.
                return new StreamReader(pathToFile, Encoding.GetEncoding(encoding));
            }
        }
        /// <summary>
        /// This returns false when the write is skipped for an unsupported UTF variant, and true
        /// otherwise.
        /// </summary>
        public static bool WriteWithEncocding(string pathToFileAndName, string text, string encoding)
        {
            if (encoding.Contains("Windows"))
            {
                // Uses the same code page parsing as ReadWithEncoding, so a name that one method
                // accepts is accepted by the other.
                File.WriteAllText(pathToFileAndName, text, Encoding.GetEncoding(Int32.Parse(encoding.Substring(8))));
            }
            else if (encoding.Contains("UTF"))
            {
                switch (encoding)
                {
                    case "UTF-8":
                        // Passing Encoding.UTF8 makes WriteAllText write a byte order mark before
                        // the text.
                        File.WriteAllText(pathToFileAndName, text, Encoding.UTF8);
                        break;
                    case "UTF-32":
                        File.WriteAllText(pathToFileAndName, text, Encoding.UTF32);
                        break;
                    default:
                        MessageBox.Show("Nieobsługiwany typ enkodowania UTF. :/", "Zapis pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning before any write leaves an existing file at this path
                        // unchanged.
                        return false;
                }
            }
            else if (encoding.Contains("ISO"))
            {
                File.WriteAllText(pathToFileAndName, text, Encoding.GetEncoding(encoding));
            }
            else if (encoding.Contains("Domyślne"))
            {
                File.WriteAllText(pathToFileAndName, text, lanroVio.EncodingExtensions.SystemDefault);
            }
            else
            {
                MessageBox.Show("Odczytano niestandardowy typ enkodowania. Program wciąż spróbuje go zinterpretować ale może to przełóżyć się na wiele błędów. Spróbuj wyeksportować plik w obługiwanym typie enkodowania.", "Zapis pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                File.WriteAllText(pathToFileAndName, text, Encoding.GetEncoding(encoding));
            }
            return true;
        }
        /// <summary>
        /// Opens the file with FileShare.None, so any other open handle on it makes the open fail;
        /// the stream is closed straight away. Every IOException counts as locked,
        /// FileNotFoundException included, so a missing path also returns true. Other exceptions,
        /// such as UnauthorizedAccessException, are passed to the caller.
        /// </summary>
        public static bool IsFileLocked(string filePath)
        {
            FileInfo file = new FileInfo(filePath);

            try
            {
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }

            //file is not locked
            return false;
        }
        /// <summary>
        /// Runs the same exclusive-open check as the path overload, for a FileInfo the caller
        /// already holds.
        /// </summary>
        public static bool IsFileLocked(FileInfo file)
        {
            try
            {
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }

            //file is not locked
            return false;
        }
    }
}
