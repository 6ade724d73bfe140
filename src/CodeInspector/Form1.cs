using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Printing;

namespace CodeInspector
{
    public partial class Form1 : Form
    {
        #region These variables are global and belong to the CLASS.

        private bool no_comments = true;  // True indicates to leave out comments from processing. 
        private string cur_dir = @"C:\temp\work";
        private bool fromEditor;
        private string fname;
        private Data doc_info;
        private List<string> methList;
        private int linesPrinted;
        private string[] lines;

        #endregion

        #region ****** CLASS - Form1 ******
        /// <summary>
        /// Creates the form and inspects the file given on the command line, if any.
        /// </summary>

        public Form1(string[] args)
        {
            InitializeComponent();

            // Without arguments the form opens empty and waits for File>Open.
            if (args.Length > 0)
            {
                fname = ProcessArgs(args);

                if (!string.IsNullOrEmpty(fname))
                {
                    doc_info = GetData(fname, no_comments);
                    if (doc_info != null)
                    {
                        ProcessData(doc_info);
                    }
                }
            }
        }
        #endregion

        public class Data
        {
            public bool dupMethName;
            public bool no_eodf_comment;    // A profile is instantiated but there is no end of dataflow comment.
            public bool chk_box_ctrl_flag;  // Old version of Check Box Control detected.

            public List<string> doc_box_list = new List<string>();    // The fields on the document.
            public List<string> code_box_list = new List<string>();   // The fields mentioned in the ruby code associated with the document.

            public List<string> unbal_print = new List<string>();     // print statements with unbalanced boxes
            public List<int> evalList = new List<int>();              // Lines with eval usage, to be checked for Black Box issues.
            public Dictionary<string, List<int>> code_box_lines = new Dictionary<string, List<int>>();

            public List<string> methUpdate = new List<string>(); // Any methods that need to be updated.
            public List<string> methAddMstr = new List<string>();// Methods with a master that need to be added.

            public Dictionary<string, List<string>> methNames = new Dictionary<string, List<string>>();
            
        }

        // This function displays messages in the outText rich textbox.
        public void DisplayErrorMsg(string msg, string type)
        {
            outText.SelectionColor = (type == "ERR" ? Color.White : Color.White);
            outText.SelectionBackColor = Color.Black;
            outText.AppendText(msg);
            outText.SelectionColor = Color.Black;
            outText.SelectionBackColor = Color.White;
        }

        // This method processes the command-line arguments to CodeInspector. It only expects 1 or 2 arguments.
        // If there is 1 argument it just returns that argument.
        // If there are 2 arguments then the first must be the Ruby program name and the last SciTE.
        public string ProcessArgs(string[] vars)
        {
            string rby_name = null;
            string returnValue = null;
            string error = null;
         
            switch (vars.Length)
            {
                case 2:
                    // With two arguments the second must be "scite" in any case, which marks a start
                    // from the editor; it then falls through to the one-argument check of the first.
                    if (vars[1].ToLower() != "scite")
                    {
                        error = "ERROR! Second command line argument to Code Inspector was not \"SciTE\".";
                        break;
                    }
                    fromEditor = true;
                    goto case 1;

                case 1:
                    try
                    {
                        rby_name = Path.GetFileName(vars[0]);
                    }
                    catch (ArgumentException e)
                    {
                        MessageBox.Show(Convert.ToString(e), "Path parameter has invalid characters/is empty/contains only white spaces.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    if (string.IsNullOrEmpty(rby_name))
                    {
                        error = "ERROR! Could not retrieve Ruby code file name from command line argument.";
                    }
                    else if (!Regex.IsMatch(rby_name.ToLower(), @"^[a-z]{4}\d{4}\.(rb|rbw)$"))
                    {
                        error = "ERROR! Code Inspector only inspects Ruby code files from a document. " +
                                "File name format does not follow document name format: Either 'XXXX9999.RBW' or 'XXXX9999.RB', " +
                                "where 'X' is any lower or upper case alpha character and '9' is any digit. " +
                                "The file extension may be upper or lower case.";
                    }
                    break;

                default:
                    error = "ERROR! Code Inspector was started with the incorrect number of command line arguments.";
                    break;
            }

            // Update app title and display Inspecting ...
            fileName.Text = "Inspecting: " + (fromEditor ? vars[0] : string.Join(" ", vars));
            this.Text = "Code Inspector 2.1" + (fromEditor ? " - Started From A Code Editor" : "");

            if (string.IsNullOrEmpty(error))
            {
                // Only a valid name is returned; on error null is returned and the constructor
                // skips inspection.
                returnValue = vars[0];

                try
                {
                    // cur_dir becomes the starting folder of the next File>Open dialog.
                    cur_dir = Path.GetDirectoryName(vars[0]);
                }
                catch (ArgumentException e)
                {
                    MessageBox.Show(Convert.ToString(e), "Path parameter has invalid characters/is empty/contains only white spaces.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (PathTooLongException e)
                {
                    MessageBox.Show(Convert.ToString(e), "The path parameter is longer than the system-defined maximum length.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                DisplayErrorMsg(error, "ERR");
            }

            return (returnValue);
        }

        // This function is invoked by the File>Open selection from the user.
        // It displays a file selection window and returns the chosen file.
        public string GetFileName()
        {
            string rby_name = null;

            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = cur_dir;
            fd.Filter = "Ruby|*.rb|Ruby|*.rbw";

            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Update app title and display Inspecting ...
                rby_name = fd.FileName;
                fileName.Text = "Inspecting: " + fd.FileName;
                outText.Clear();

                // Validate the file name against the document naming conventions.

                string error;
                try
                {
                    // A name that fails the pattern is reported and null is returned, but cur_dir
                    // is still updated below.
                    if (!Regex.IsMatch(Path.GetFileName(rby_name).ToLower(), @"^[a-z]{4}\d{4}\.(rb|rbw)$"))
                    {
                        error = "ERROR! Code Inspector only inspects Ruby code files from a document. " +
                                "File name format does not follow document name format: Either 'XXXX9999.RBW' or 'XXXX9999.RB', " +
                                "where 'X' is any lower or upper case alpha character and '9' is any digit. " + 
                                "The file extension may be upper or lower case.";
                        DisplayErrorMsg(error, "ERR");
                        rby_name = null;
                    }
                }
                catch (ArgumentException e)
                {
                    MessageBox.Show(Convert.ToString(e), "Path parameter has invalid characters/is empty/contains only white spaces.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                // Update the current directory environment variable for use in
                // the next OpenFileDialog window.
                try
                {
                    cur_dir = Path.GetDirectoryName(fd.FileName);
                }
                catch (ArgumentException e)
                {
                    MessageBox.Show(Convert.ToString(e), "Path parameter has invalid characters/is empty/contains only white spaces.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (PathTooLongException e)
                {
                    MessageBox.Show(Convert.ToString(e), "The path parameter is longer than the system-defined maximum length.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return (rby_name);
        }

        // This function reads in the Ruby code for the chosen document and pulls out all sorts
        // of interesting data which is then collected in the Data class defined above.
        // The returned data is then processed by ProcessData(...); on a read error null is returned.
        public Data GetData(string fname, bool no_comments)
        {
            string line;
            string section = null;
            int startLine, endLine;
            string[] methParts;

            int lineNum = 0;
            bool hasEODF = false;
            bool hasProfile = false;
            bool CheckBoxCtrlFound = false;
            bool CheckBoxCtrlSSnFound = false;

            Data doc_info = new Data();
            // Methods are gathered first because the eval check below needs methList; when they
            // cannot be, null is returned and nothing is reported.
            ProcessMethods(ref doc_info);
            if (methList == null)
            {
                return (null);
            }

            try
            {
                using (StreamReader sr = new StreamReader(fname))  // The document's rb file
                {
                    // Read through the file one line at a time processing certain lines only which match
                    // the regular expressions below.
                    while ((line = sr.ReadLine()) != null)
                    {
                        lineNum++;
                        // Lowercasing and stripping every space, tab and line break first lets
                        // each pattern below be written without spacing or case, e.g. "print
                        // 'BOX1_2', box1_3" becomes "print'box1_2',box1_3".
                        line = Regex.Replace(line.ToLower(), @"[\n\r\t ]", String.Empty);

                        // Section markers switch the parse mode: the field data banner starts
                        // collecting document boxes, the calculations banner stops it, and the
                        // output separator assignment starts the code section that runs to end of
                        // file.
                        if (Regex.IsMatch(line, @"^#\*+fielddata\*+$"))
                        {
                            section = "DOC_BOXES";
                        }
                        else if (Regex.IsMatch(line, @"^#\*+calculations\*+$"))
                        {
                            section = null;
                        }
                        else if (Regex.IsMatch(line, @"\$\\=""\\x03\\n"""))
                        {
                            section = "CODE_BOXES";
                        }
                        else
                        {
                            switch (section)
                            {
                                case "DOC_BOXES":
                                    // Only a box name at the very start of a line counts as a
                                    // document field, so at most one is taken per line.
                                    foreach (Match s in Regex.Matches(line, @"^(box\d+_\d+)"))
                                    {
                                        doc_info.doc_box_list.Add(s.Value);
                                    }
                                    break;

                                case "CODE_BOXES":
                                    if (!hasEODF)
                                    {
                                        // Once set, the flag stays true; later lines are not
                                        // tested again.
                                        hasEODF = Regex.IsMatch(line, @"^#[~#]*(((stop|end(of)?)dataflow)|(dataflow(end|stop)))");
                                    }

                                    if (!hasProfile)
                                    {
                                        hasProfile = Regex.IsMatch(line, @"^((individual=individual\.new)|(entity=entity\.new)" +
                                                                                 @"|(preparer=preparer\.new)|(fiduciary=fiduciary\.new)" +
                                                                                 @"|(equifax=equifax\.new))$");
                                    }

                                    // Remove comments from line so comments are not viewed as code.
                                    if (no_comments && (line.IndexOf("#") == 0))
                                    {
                                        line = "";
                                    }

                                    // eval statements are reported so the black box conversion can be checked
                                    // with the Black Box Converter.
                                    if (Regex.IsMatch(line, @"eval\(.+\)"))
                                    {
                                        // See if eval found within CheckBoxCtrl lines; they're fine.
                                        bool inCheckBoxCtrl = false;

                                        // methList entries are split on ':' and the part after it
                                        // on 'þ' and spaces; the first two numbers are taken as a
                                        // start and end line, and an eval inside any CheckBoxCtrl
                                        // range is not reported. An entry with fewer than two
                                        // numbers there throws, which the outer catch reports as a
                                        // read error.
                                        foreach (string meth in methList)
                                        {
                                            methParts = meth.Split(':');
                                            if (methParts[0] == "CheckBoxCtrl")
                                            {
                                                string[] lineRange = methParts[1].Split('þ')[0].Split(' ');
                                                if (int.TryParse(lineRange[0], out startLine) &&
                                                    int.TryParse(lineRange[1], out endLine) &&
                                                    lineNum >= startLine && lineNum <= endLine)
                                                {
                                                    inCheckBoxCtrl = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (!inCheckBoxCtrl)
                                        {
                                            doc_info.evalList.Add(lineNum);
                                        }
                                    }

                                    // The following two detect the old Check Box Control code.
                                    if (!CheckBoxCtrlFound)
                                    {
                                        CheckBoxCtrlFound = Regex.IsMatch(line, @"^chk_list=\[\[");
                                    }
                                    else if (!CheckBoxCtrlSSnFound)
                                    {
                                        if (Regex.IsMatch(line, @"^box\d+_\d+=state_list\.join\("",""\)"))
                                        {
                                            CheckBoxCtrlSSnFound = true;
                                        }
                                    }

                                    if (Regex.IsMatch(line, @"box\d+_\d+"))
                                    {
                                        // Detect unbalanced print statements ...
                                        if (Regex.IsMatch(line, @"^print'box\d+_\d+',box\d+_\d+$"))
                                        {
                                            MatchCollection colls = Regex.Matches(line, @"box\d+_\d+");

                                            if (colls[0].ToString() != colls[1].ToString())
                                            {
                                                doc_info.unbal_print.Add(line + "\nLine Number:" + lineNum);
                                            }
                                        }

                                        // Collect all data referring to boxes declared in the Code referred to
                                        // by a document. 
                                        foreach (Match s in Regex.Matches(line, @"(box\d+_\d+)"))
                                        {
                                            // code_box_list keeps first-seen order without
                                            // duplicates; code_box_lines records each line number
                                            // once per box even if the box appears twice on that
                                            // line.
                                            if (!doc_info.code_box_list.Contains(s.Value))
                                            {
                                                doc_info.code_box_list.Add(s.Value);
                                            }


                                            if (doc_info.code_box_lines.ContainsKey(s.Value))
                                            {
                                                if (!doc_info.code_box_lines[s.Value].Contains(lineNum))
                                                {
                                                    doc_info.code_box_lines[s.Value].Add(lineNum);
                                                }
                                            }
                                            else
                                            {
                                                doc_info.code_box_lines.Add(s.Value, new List<int> { lineNum });
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // A missing end-of-dataflow comment is reported only when a profile was
                    // created in the code section.
                    if (hasProfile && !hasEODF)
                    {
                        doc_info.no_eodf_comment = true;
                    }

                    doc_info.chk_box_ctrl_flag = CheckBoxCtrlFound && CheckBoxCtrlSSnFound;
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(Convert.ToString(e), "Error reading file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (null);
            }

            return (doc_info);
        }

        // This method dissects the data collected from the document's rb file and reports it in the outText
        // control. It reports if: there are codeboxes which do not exist as document boxes, there are print
        // statements that are unbalanced, a profile lacks an end of dataflow comment, old Check Box Control
        // code is present, there are duplicate method names, name_block() or eval() is used, and finishes by
        // indicating whether no issues were found.
        public void ProcessData(Data doc_info)
        {
            bool balanced = true;
            outText.Clear();
            string msg;

            // List<string> code_box_list -> The fields mentioned in the ruby code associated with the document.
            List<string> codeBoxOnly = doc_info.code_box_list.Except(doc_info.doc_box_list).ToList();
            if (codeBoxOnly.Count > 0)
            {
                balanced = false;
                msg = "ERROR! The Ruby Code references these boxes which are not on the document:\n";
                DisplayErrorMsg(msg, "ERR");
                foreach (string item in codeBoxOnly)
                {
                    outText.AppendText($"\n{item} - Line Numbers: ");
                    if (doc_info.code_box_lines.ContainsKey(item))
                    {
                        outText.AppendText(string.Join(", ", doc_info.code_box_lines[item].ToArray()));
                    }
                }
                outText.AppendText("\n\n");
            }

            if (doc_info.unbal_print.Count > 0)
            {
                balanced = false;
                msg = "ERROR! The following print statements have non-matching boxes:\n\n";
                DisplayErrorMsg(msg, "ERR");
                foreach (string item in doc_info.unbal_print)
                {
                    outText.AppendText($"{item}\n\n");
                }
            }

            if (doc_info.no_eodf_comment)
            {
                balanced = false;
                msg = "WARNING! A profile has been instantiated but there is no end of dataflow comment.\n\n";
                DisplayErrorMsg(msg, "WAR");
            }

            if (doc_info.chk_box_ctrl_flag)
            {
                balanced = false;
                msg = "ERROR! The Check Box Control code is an old version. Please replace with the current " +
                       "version if Check Box Control is still required, else delete the code.\n\n";
                DisplayErrorMsg(msg, "ERR");
            }

            if (doc_info.dupMethName)
            {
                balanced = false;
                msg = "WARNING! Duplicate method names have been detected:\n";
                DisplayErrorMsg(msg, "WAR");
                foreach (var kvp in doc_info.methNames)
                {
                    if (kvp.Value.Count > 1)
                    {
                        outText.AppendText($"\n{kvp.Key} - 'def' Line Numbers: {string.Join(", ", kvp.Value.ToArray())}");
                    }
                }
                outText.AppendText("\n\n");
            }

            // Any method named name_block is reported, and its 'def' line numbers are listed.
            if (doc_info.methNames.ContainsKey("name_block"))
            {
                balanced = false;
                msg = "WARNING! The name_block() method has been detected:\n";
                DisplayErrorMsg(msg, "WAR");
                foreach (var kvp in doc_info.methNames)
                {
                    if (kvp.Key == "name_block")
                    {
                        outText.AppendText($"\n{kvp.Key} - 'def' Line Number: {string.Join(", ", kvp.Value.ToArray())}\n");
                    }
                }
                outText.AppendText("\n");
            }

            if (doc_info.evalList.Count > 0)
            {
                balanced = false;
                msg = "WARNING! eval() usage has been detected on the following line(s) - Run the Black Box Converter from\nSuperBoxing to check for conversion errors:\n";
                DisplayErrorMsg(msg, "WAR");
                outText.AppendText($"\n{ string.Join(", ", doc_info.evalList)}\n\n");
            }
            
            if (balanced)
            {
                outText.AppendText("Code Inspector Has Not Detected Any Issues.");
            }
        }

        /// <summary>
        /// Builds methNames from entries of the form "name:rest", keeping the first space-separated
        /// token of rest as the 'def' line. A name seen twice sets dupMethName and gains a second
        /// entry. It reads the field fname, not a parameter, so fname must be set before GetData is
        /// called.
        /// </summary>
        public void ProcessMethods(ref Data doc_data)
        {
            try
            {
                methList = ProcessRubyScript.RubyExpressions.GetScriptExpressions(fname);

                foreach (string expr in methList)
                {
                    string[] item = expr.Split(':');

                    // An entry with no ':' has no item[1] and throws; the catch shows the error
                    // and clears methList, so GetData inspects nothing.
                    if (doc_data.methNames.TryGetValue(item[0], out List<string> defLines))
                    {
                        doc_data.dupMethName = true;
                        defLines.Add(item[1].Split(' ')[0]);
                    }
                    else
                    {
                        defLines = new List<string>();
                        defLines.Add(item[1].Split(' ')[0]);
                        doc_data.methNames.Add(item[0], defLines);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Convert.ToString(e), "ProcessMethods( ) Error...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                methList = null;
            }
        }

        // ***** Menu Event Code *****

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fname = GetFileName();

            if (!string.IsNullOrEmpty(fname))
            {
                doc_info = GetData(fname, no_comments);
                if (doc_info != null)
                {
                    ProcessData(doc_info);
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    printDocument1.Print();
                }
                catch (Exception er)
                {
                    MessageBox.Show(Convert.ToString(er), "Error logging to printer.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            char[] param = { '\n' };

            // Printing the selection only uses the highlighted text when the dialog allows
            // selection and the user chose it.
            if (printDialog1.PrinterSettings.PrintRange == PrintRange.Selection)
            {
                lines = outText.SelectedText.Split(param);
            }
            else
            {
                lines = outText.Text.Split(param);
            }

            // Remove any carriage returns left at the end of the lines by Windows line endings.
            int i = 0;
            char[] trimParam = new char[] { '\r' };
            foreach (string s in lines)
            {
                lines[i++] = s.TrimEnd(trimParam);
            }
        }

        /// <summary>
        /// Called once per page. linesPrinted carries over between pages and is reset to 0 only
        /// after the last line, so the next print job starts at the top.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            int x = e.MarginBounds.Left;    // X position of text
            int y = e.MarginBounds.Top;    // Y position of text

            using Brush brush = new SolidBrush(outText.ForeColor);

            while (linesPrinted < lines.Length)  // lines array is global
            {
                e.Graphics.DrawString(lines[linesPrinted++], outText.Font, brush, x, y);
                // A fixed 15 units per line, whatever the font height.
                y += 15;

                // The line that crosses the bottom margin has already been drawn; the next page
                // starts with the following line.
                if (y >= e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
            }
            linesPrinted = 0;
            e.HasMorePages = false;
        }

        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                if (!string.IsNullOrEmpty(fname))
                {
                    sfd.InitialDirectory = Path.GetDirectoryName(fname);
                }
                sfd.Title = "Save to Log File as Plain Text";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Write output to a file.
                        outText.SaveFile(sfd.FileName, RichTextBoxStreamType.PlainText);
                    }
                    catch (IOException er)
                    {
                        MessageBox.Show(Convert.ToString(er), "Error writing to log file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        // ***** Common Functions *****
        private static ulong md5(byte[] Source)
        {
            // An empty input returns 0 without hashing.
            if (Source.Length == 0)
                return 0;

            HashAlgorithm hashAlgorithm = GetHashAlgorithm("MD5");

            byte[] ResultBytes = hashAlgorithm.ComputeHash(Source);
            // Keeps only the first 8 bytes of the 16-byte digest, read in machine byte order.
            ulong ShortHash = BitConverter.ToUInt64(ResultBytes, 0);

            return ShortHash;
        }

        private static HashAlgorithm GetHashAlgorithm(string HashAlgorithmName)
        {
            switch (HashAlgorithmName.ToUpperInvariant())
            {
                case "MD5":
                    return MD5.Create();

                case "SHA1":
                    return SHA1.Create();

                case "SHA256":
                    return SHA256.Create();
            }

            // Only MD5, SHA1 and SHA256 are known, in any letter case.
            throw new ArgumentOutOfRangeException("HashType", "Don't know how to create a '" + HashAlgorithmName + "' hash.");
        }
    }
}
