using GN_Admin.Common_methods;
using System.Text.RegularExpressions;

namespace GN_Admin.ImportCSV.Methods
{

    partial class CSVParser
    {
        [GeneratedRegex("\t|\n|\r")]
        private static partial Regex LineBreaksPattern { get; }

        /// <summary>
        /// It removes tabs and line breaks inside each row of the file
        /// (it's done for each row, the file is split by lineSeparator).
        /// </summary>
        /// <param name="pathToFile">Path to file</param>
        /// <param name="encoding">Encoding of file</param>
        /// <param name="lineSeparator">OS line separator (\r\n or \n)</param>
        public static string ConvertToLineBreak(string pathToFile, string encoding, string lineSeparator)
        {
            string result = "";

            using (StreamReader sr = FileTools.ReadWithEncoding(pathToFile, encoding))
            {
                sr.DiscardBufferedData();
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                // Split drops only the separator, so the last piece is empty when the file ends with
                // lineSeparator; only then is it discarded, so a last row without one is kept.
                string[] lines = sr.ReadToEnd().Split(new string[] { lineSeparator }, StringSplitOptions.None);
                lines = lines.Take(lines[^1] == "" ? ..^1 : ..).ToArray();
                foreach (string i in lines)
                {
                    // Each row is rebuilt with Environment.NewLine, so the file's original
                    // lineSeparator is replaced by the platform one on write.
                    result += LineBreaksPattern.Replace(i, "") + Environment.NewLine;
                }
            }

            FileTools.WriteWithEncocding(pathToFile, result, encoding);

            return pathToFile;
        }

        /// <summary>
        /// Reads CSV file (text file with table) and checks whether rows end with a column separator.
        /// If the file has no header row, it adds one with default column names.
        /// </summary>
        /// <param name="pathToFile">Path to CSV file</param>
        /// <param name="fileHasHeaderColumns">Do the columns have names</param>
        public static Tuple<string, bool> ReadCSVFile(string pathToFile, string encoding, string columnSeparator, bool fileHasHeaderColumns, string defaultColumnName)
        {
            string pathToFileContent;
            bool endsWithAColumnSeparator = true;

            using (StreamReader sr = FileTools.ReadWithEncoding(pathToFile, encoding))
            {
                pathToFileContent = sr.ReadToEnd();
                sr.DiscardBufferedData();
                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                if (fileHasHeaderColumns == false)
                {
                    //first row is used, because it is definned as talbe header
                    int numberOfColumns = File.ReadLines(pathToFile).First().NumberOfOccurences(columnSeparator, true);
                    string headers = "";
                    for (int i = 0; i < numberOfColumns; i++)
                    {
                        headers += $"{defaultColumnName} {i + 1}{columnSeparator}";
                    }
                    // sr is disposed at the end of this block, so it is not read again after it; the
                    // content was captured earlier.
                    using (sr)
                    {
                        string? line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            //if not every line of the file ends with columnSeparator, it signals that
                            //there is one column more than we defined - it needs correction
                            if (!line.EndsWith(columnSeparator))
                            {
                                endsWithAColumnSeparator = false;
                                break;
                            }
                        }
                    }
                    //correction of incorrect column count
                    if (!endsWithAColumnSeparator)
                    {
                        // Without a trailing separator, rows hold one more field than separators,
                        // so one more header is added, e.g. 3 separators give 4 columns.
                        headers += $"{defaultColumnName} {numberOfColumns + 1}";
                    }

                    // The content was read before the scan, so the original rows are kept and the
                    // new header goes above them.
                    pathToFileContent = headers + Environment.NewLine + pathToFileContent;
                }
                else
                {
                    // With headers present, only the first row decides whether rows end with the
                    // separator.
                    var firstRow = sr.ReadLine();
                    if (!firstRow.EndsWith(columnSeparator))
                    {
                        endsWithAColumnSeparator = false;
                    }
                }
            }

            FileTools.WriteWithEncocding(pathToFile, pathToFileContent, encoding);

            return Tuple.Create(pathToFile, endsWithAColumnSeparator);
        }

        public static void FixIncorrectLineBreaks(string pathToFile, string encoding, string columnSeparator)
        {
            using (StreamReader sr = FileTools.ReadWithEncoding(pathToFile, encoding))
            {
                sr.DiscardBufferedData();
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                string firstRow = sr.ReadLine();
                int numberOfColumns = firstRow.NumberOfOccurences(columnSeparator, true);
                string result = firstRow + Environment.NewLine;
                string? line;
                while ((line = sr.ReadLine()) != null)
                {
                    // A row is continued on the next lines while it has fewer separators than the
                    // header; following lines are appended until the count is reached.
                    while (line.NumberOfOccurences(columnSeparator, true) < numberOfColumns && line != null)
                    {
                        string lineOneBelow = sr.ReadLine();
                        // Tabs and line breaks are stripped only from the accumulated part; the
                        // appended line is added as read.
                        line = LineBreaksPattern.Replace(line, "") + lineOneBelow;
                        //if no line below is blank, break the cycle to avoid an endless loop
                        if (String.IsNullOrEmpty(lineOneBelow))
                        {
                            break;
                        }

                    }
                    result += line + Environment.NewLine;
                }

                // The result goes to a new file with "2" appended to the path, so the input file
                // stays unchanged.
                FileTools.WriteWithEncocding(pathToFile + "2", result, encoding);
            }
        }

        /// <summary>
        /// Inserts data from CSV file to datagridview
        /// </summary>
        /// <param name="dataGridView">User control</param>
        public static void ParseDataToDataGridView(DataGridView dataGridView, string pathToFile, string encoding, string columnSeparator, bool endsWithAColumnSeparator)
        {
            using StreamReader sr = FileTools.ReadWithEncoding(pathToFile, encoding);

            string line = sr.ReadLine();
            if (endsWithAColumnSeparator)
            {
                // Removes the trailing separator so Split yields no empty last column; this
                // assumes the separator is one character.
                line = line[..^1];
            }
            string[] headers = line.Split(new string[] { columnSeparator }, StringSplitOptions.None);
            foreach (var i in headers)
            {
                var columnIndex = dataGridView.Columns.Add(i, i);
                dataGridView.Columns[columnIndex].Width = 100; //default width is (probably) too narrow, so it needs an adjustment
            }
            line = sr.ReadLine();
            // Reading stops at the first empty line, so rows after a blank line are never loaded.
            while (line != null && line.Length > 0)
            {
                if (endsWithAColumnSeparator)
                {
                    line = line[..^1];
                }
                string[] row = line.Split(new string[] { columnSeparator }, StringSplitOptions.None);
                var cellIndex = 0;
                // Rows.Add() creates cells for every column; a row with more fields than headers
                // would index past the last cell.
                var rowIndex = dataGridView.Rows.Add();
                foreach (string i in row)
                {
                    // Empty fields are stored as null, so the grid shows an empty cell rather than
                    // an empty string.
                    if (i == "")
                    {
                        dataGridView.Rows[rowIndex].Cells[cellIndex].Value = null;
                    }
                    else
                    {
                        dataGridView.Rows[rowIndex].Cells[cellIndex].Value = i;
                    }
                    cellIndex++;
                }
                line = sr.ReadLine();
            }
        }
    }
}
