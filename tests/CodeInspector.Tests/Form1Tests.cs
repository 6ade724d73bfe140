/*
 * Tests drive the form only through its constructor and read its private fields by reflection to
 * check the report it writes. Bad arguments must leave the file name and document info unset.
 * Printing must split a long report over several pages the same way on every run. Two sample files
 * check the faulty and clean reports.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CodeInspector;
using Xunit;

namespace CodeInspector.Tests
{
    public class Form1Tests
    {
        static T Field<T>(Form1 form, string name)
        {
            // The field is private, so reflection is needed; a misspelled name makes GetField
            // return null and this call throw.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static string Inspect(string file)
        {
            // The path is built from the test binary's folder, so the sample files are found
            // whatever the working directory is.
            Form1 form = new Form1(new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file) });
            return Field<RichTextBox>(form, "outText").Text;
        }

        [Fact]
        public void CommandLineErrorsAreShownAndNothingIsInspected()
        {
            // Each argument list is paired with text its error message must contain: three
            // arguments, a second argument other than SciTE, and a name not in document format.
            var cases = new[]
            {
                (new[] { "abcd1234.rb", "SciTE", "x" }, "incorrect number of command line arguments"),
                (new[] { "abcd1234.rb", "vim" }, "was not \"SciTE\""),
                (new[] { "notadoc.rb" }, "File name format does not follow document name format"),
            };
            foreach (var (args, error) in cases)
            {
                Form1 form = new Form1(args);
                Assert.Contains(error, Field<RichTextBox>(form, "outText").Text);
                Assert.Null(Field<string>(form, "fname"));
                Assert.Null(Field<Form1.Data>(form, "doc_info"));
            }
        }

        [Fact]
        public void PrintSpreadsALongReportOverPagesAndStartsAgainEachTime()
        {
            Form1 form = new Form1(new string[0]);
            // Two hundred short lines are enough to need more than one printed page.
            Field<RichTextBox>(form, "outText").Text = string.Concat(Enumerable.Repeat("line\n", 200));
            PrintDocument doc = Field<PrintDocument>(form, "printDocument1");
            int[] pages = new int[2];
            // Printing twice checks that page state resets between jobs, because the second run
            // must give as many pages as the first.
            for (int i = 0; i < 2; i++)
            {
                // A preview controller renders pages in memory, so no printer is needed and the
                // page count can be read afterwards.
                var controller = new PreviewPrintController();
                doc.PrintController = controller;
                doc.Print();
                pages[i] = controller.GetPreviewPageInfo().Length;
            }
            Assert.True(pages[0] > 1);
            Assert.Equal(pages[0], pages[1]);
        }

        // The faulty file also holds non-ASCII text in a method, which must not cost the method list.
        [Fact]
        public void DocumentFileFaultsAreReported()
        {
            string text = Inspect("abcd1234.rb");
            Assert.Contains("box9_9 - Line Numbers: 8", text);
            Assert.Contains("print'box1_1',box1_2\nLine Number:7", text);
            Assert.Contains("no end of dataflow comment", text);
            Assert.Contains("Check Box Control code is an old version", text);
            Assert.Contains("total - 'def' Line Numbers: 11, 14", text);
            Assert.Contains("name_block - 'def' Line Number: 17", text);
            Assert.Contains("Black Box Converter from\nSuperBoxing to check for conversion errors:\n\n20\n", text);
            Assert.DoesNotContain("Not Detected", text);
        }

        // The clean file also names a box only in a comment and closes its profile's dataflow.
        [Fact]
        public void CleanDocumentFileHasNoIssues()
        {
            Assert.Equal("Code Inspector Has Not Detected Any Issues.", Inspect("wxyz5678.RBW"));
        }
    }
}
