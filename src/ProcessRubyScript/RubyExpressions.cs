/*
 * Lists the method definitions in a Ruby source file by building a Ruby script, piping it to a
 * Ruby interpreter and splitting what it prints on byte 3. From a marker line onward, the script
 * grows a buffer line by line until Ruby accepts it as a complete expression. When that buffer
 * starts with def, the script prints one record for it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
namespace ProcessRubyScript
{
    class RubyExpressions
    {
        public static List<string> GetScriptExpressions(string ruby_file)
        {
            List<string> ret = new List<string>();
            // Forward slashes and escaped single quotes let the path sit inside the single-quoted
            // Ruby literal built below.
            string file = ruby_file.Replace('\\', '/').Replace("'", "\\'");
            // The BEGIN block throws before any statement runs, so eval only parses str; a
            // SyntaxError or a trailing comma or backslash means the expression is still open.
            string script = "def CompleteExpression?(str, b)\n" +
                             "old_verbose = $VERBOSE\n" +
                             "$VERBOSE = nil\n" +
                             "catch(:valid) do\n" +
                               "eval(\"BEGIN{throw :valid}\\n#{str}\", b)\n" +
                             "end\n" +
                             "str !~ /[,\\\\]\\s*\\z/\n" +
                             "rescue SyntaxError => error\n" +
                             "false\n" +
                             "ensure\n" +
                               "$VERBOSE = old_verbose\n" +
                             "end\n";
            // Gives eval a scope whose only local is param, hiding the script's own variables.
            script += "def get_binding(param)\n" +
                         "return binding\n" +
                             "end\n";
            script += "file = '" + file + "'\n";
            // Read as raw bytes, so a method holding non-ASCII text can be joined with byte 254 below.
            script += "fileStr = IO.read(file).force_encoding('ASCII-8BIT')\n";
            script += "fileStrBinding = get_binding(fileStr)\n";
            script += "str = \"\"\n";
            script += "lnStart = 0\n";
            script += "lnCnt = 1\n";
            script += "start = false\n";
            script += "fileStr.each_line do |line|\n";
            // Nothing is collected before a line reading exactly $\="\x03\n".
            script += "start = true if (line =~ /\\A\\$\\\\=\"\\\\x03\\\\n\"\\Z/)\n";
            script += "if (start)\n" +
                        "if ( (line =~ /\\A[ \\t]*#/) == nil )\n";
            // Comment lines are skipped but still counted; lnStart keeps the 1-based line where
            // the buffer began.
            script += "lnStart = lnCnt if (lnStart == 0)\n" +
                        "str += line\n";
            script += "if (CompleteExpression?(str, fileStrBinding))\n";
            script += "if (str =~ /\\A[ \\t]*def[ \\t]+(\\w+)/)\n";
            script += "print \"#{$1}:#{lnStart} #{lnCnt}#{254.chr}#{str.gsub(/\\s+/,'')}\\n\"\n" +
                      "print \"\\x03\\n\"\n" +
                    "end\n";
            // Every complete expression resets the buffer, def or not.
            script += "lnStart = 0\n" +
                        "str = \"\"\n" +
                    "end\n" +
                    "end\n" +
                    "end\n" +
                "lnCnt += 1\n" +
            "end\n";
            using Process process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = Environment.GetEnvironmentVariable("RUBY_EXE") ?? "c:\\ruby\\bin\\rubyw.exe";
            // Byte 254 separates each record's line numbers from its body; in code page 1252 it reads as 'þ'.
            process.StartInfo.StandardOutputEncoding = System.Text.Encoding.GetEncoding(1252);
            process.Start();
            process.StandardInput.Write(script);
            process.StandardInput.Flush();
            // Ruby only sees end of file, and runs the script, once input is closed.
            process.StandardInput.Close();
            // Reading to the end before WaitForExit keeps a full output pipe from stalling both
            // processes.
            string result = process.StandardOutput.ReadToEnd();
            foreach(string item in result.Split('\x03'))
            {
                // Empty pieces, such as the one after the last byte 3, are dropped.
                string str = item.Trim();
                if(str.Length > 0)
                {
                    ret.Add(str);
                }
                
            }
            process.WaitForExit();
            return ret;
        }
    }
}
