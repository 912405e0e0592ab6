/*
 * Drives the pdf_to_excel windows through their own handlers by finding controls by name, calling
 * their protected On* methods by reflection and dropping file lists on the panel. Each test builds
 * PDFs with iTextSharp form fields in a fresh temporary folder that is also the current directory,
 * and removes that folder afterwards. Tests run one at a time because the current directory, PATH
 * and Application.OpenForms are shared by the whole process. Modal dialogs are answered by a
 * WinForms timer whose ticks run inside the dialog's own message loop while the click that opened
 * it is still blocked. Results are checked in the saved CSV text, in the xlsx read back through
 * OpenXml, and in the form's controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;
using Sheet = DocumentFormat.OpenXml.Spreadsheet;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pdf_to_excel.Tests
{
    // Drives the program's windows as a user does: the designer's wiring raises the handlers, and a
    // timer answers the modal dialogs that they open.
    public class ExtractionTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form gives each test its own folder, so files left by one test never meet
        /// another.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "pdf_to_excel_" + Guid.NewGuid().ToString("N"));
        readonly Extraction_UI form = new Extraction_UI();

        public ExtractionTests()
        {
            Directory.CreateDirectory(folder);
            // working_directory.log and the temporary tables are kept in the current folder.
            Environment.CurrentDirectory = folder;
            // The Save As dialog starts here: Mono's would start in the last folder it showed,
            // which an earlier test deleted.
            File.WriteAllText("working_directory.log", folder);
            // Show rather than ShowDialog, so the test keeps running on this thread and can raise
            // the form's handlers itself.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            // Moves the current directory off the folder before it is deleted, so the process is
            // not left pointing at a missing directory.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Start_ShowsTheNoticeThenTheMainWindowAfterOk()
        {
            List<string> shown = new List<string>();
            // Main blocks in its message loop until its last window closes: the timer first clicks
            // OK on the notice, then closes the new main window (a separate instance, not the
            // field form), which lets Invoke return.
            Answer(openForm =>
            {
                shown.Add(openForm.Name);
                if (openForm is OpenMessage)
                    Get<Button>(openForm, "OKButton").PerformClick();
                else
                    openForm.Close();
            }, () => typeof(Extraction_UI).Assembly.EntryPoint.Invoke(null, null));

            // The order shows that the main window only appears after the notice is accepted.
            Assert.Equal(new[] { "OpenMessage", "Extraction_UI" }, shown);
        }

        [Fact]
        public void VendorLink_AsksTheBrowserForTheVendorSiteOnBothWindows()
        {
            // A browser of the program's name on PATH notes each start.
            string opened = Path.Combine(folder, "opened");
            string browser = Path.Combine(folder, "www.vendorsite.example");
            // The script appends its own path ($0) to the opened file each time it is started, so
            // each launch adds one line.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$0\" >> " + opened + "\n");
            // WaitForExit makes sure the script is executable before any click can try to start
            // it.
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // ':' is the Unix PATH separator; putting the folder first makes this script the one
            // that is found.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                using (OpenMessage notice = new OpenMessage())
                {
                    notice.Show();
                    Raise(Get<LinkLabel>(notice, "FormularioLink"), "OnClick", EventArgs.Empty);
                }
                Raise(Get<LinkLabel>(form, "FormularioLink"), "OnClick", EventArgs.Empty);

                // The browser starts asynchronously, so this polls up to 100 times at 100 ms (10 s
                // in all) until two lines are there.
                for (int wait = 0; wait < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); ++wait)
                    Thread.Sleep(100);
                Assert.Equal(new[] { browser, browser }, File.ReadAllLines(opened));
            }
            finally
            {
                // PATH belongs to the whole process, so it is restored even when the assert fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void TermsOfUse_ShowsTheTermsInAMessageBox()
        {
            // With saveAs null, any Save As dialog would be cancelled; here only the message box
            // is expected.
            List<string> messages = Click("TermsLabel", null);

            Assert.Single(messages);
            Assert.StartsWith("Terms of Use: By using this application", messages[0]);
            Assert.Contains("made to ensure stability and security", messages[0]);
        }

        [Fact]
        public void Drop_ListsExistingPdfFilesWhateverTheCaseOfTheirExtension()
        {
            string lower = MakePdf("a.pdf", "Name", "Alice");
            string upper = MakePdf("B.PDF", "Name", "Bob");
            string text = Path.Combine(folder, "c.txt");
            File.WriteAllText(text, "not a pdf");

            // The text file and the missing path must be skipped, and the two PDFs listed in drop
            // order, each line being ">>> " plus the path and a newline.
            Drop(lower, text, Path.Combine(folder, "missing.pdf"), upper);

            Assert.Equal(">>> " + lower + Environment.NewLine + ">>> " + upper + Environment.NewLine,
                         Get<TextBox>(form, "ExtractionList").Text);
        }

        [Fact]
        public void ClearList_EmptiesTheListAndTheFilesToExtract()
        {
            Drop(MakePdf("a.pdf", "Name", "Alice"));

            Get<Button>(form, "ClearButton").PerformClick();
            List<string> messages = Click("ExtractionButton", null);

            Assert.Equal(string.Empty, Get<TextBox>(form, "ExtractionList").Text);
            // The message box has an empty title, so Click records it as ": " followed by the
            // text.
            Assert.Equal(new[] { ": You must select at least one .pdf file" }, messages);
        }

        [Fact]
        public void ExportChoice_StartsAtCsvAndSwitchesTheSaveTypeBothWays()
        {
            RadioButton excel = Get<RadioButton>(form, "ExcelButton");
            RadioButton csv = Get<RadioButton>(form, "CSVButton");
            Assert.True(csv.Checked);

            excel.PerformClick();
            Drop(MakePdf("a.pdf", "Name", "Alice"));
            // Both answers cancel the Save As dialog; the filter text then shows which save type
            // the radio buttons chose.
            List<string> excelAnswers = Click("ExtractionButton", null);
            csv.PerformClick();
            Drop(MakePdf("a.pdf", "Name", "Alice"));
            List<string> csvAnswers = Click("ExtractionButton", null);

            Assert.False(excel.Checked);
            Assert.Equal(new[] { "Save As: Excel Files (*.xls; *.xlsx; *.xlsm)", ": File save was cancelled" }, excelAnswers);
            Assert.Equal(new[] { "Save As: Comma Separated Values (*.csv)", ": File save was cancelled" }, csvAnswers);
            // After two cancelled saves, only the dropped PDF and the log remain: no output or
            // temporary table files are left behind.
            Assert.Equal(new[] { "a.pdf", "working_directory.log" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
        }

        [Fact]
        public void ExtractToCsv_WritesOneTableForEachFieldListInTheFolderSavedToLast()
        {
            string saved = Directory.CreateDirectory(Path.Combine(folder, "saved")).FullName;
            // Pointing the log at "saved" makes the Save As dialog open there, so the relative
            // name "out.csv" lands in that folder.
            File.WriteAllText("working_directory.log", saved);
            string blank = MakePdf("0.pdf");
            string first = MakePdf("a.pdf", "Name", "Alice", "Note", "x=1", "Age", "30");
            string other = MakePdf("b.pdf", "Title", "The \"Boss\"\nof all");
            string second = MakePdf("c.pdf", "Name", "", "Note", "y", "Age", "41");
            Drop(blank, first, other, second);

            List<string> messages = Click("ExtractionButton", "out.csv");

            string n = Environment.NewLine;
            // The blank PDF gives one table with an empty header and an empty value. a.pdf and
            // c.pdf share Name, Note and Age, so they make one table of two rows, while b.pdf's
            // Title gets its own. Tables follow the order in which their field lists first appear,
            // every cell is quoted, inner quotes are doubled, the newline stays raw, and a blank
            // line follows each table.
            Assert.Equal("\"\"" + n + "\"\"" + n + n
                         + "\"Name\",\"Note\",\"Age\"" + n + "\"Alice\",\"x=1\",\"30\"" + n + "\"\",\"y\",\"41\"" + n + n
                         + "\"Title\"" + n + "\"The \"\"Boss\"\"\nof all\"" + n + n,
                         File.ReadAllText(Path.Combine(saved, "out.csv")));
            // Index 0 is the Save As dialog's filter and index 1 is the closing message, which
            // names each file followed by Environment.NewLine.
            Assert.Equal(new[] { "Save As: Comma Separated Values (*.csv)",
                                 ": Extraction successful for all files: \n" + blank + n + first + n + other + n + second + n }, messages);
            Assert.Equal(string.Empty, Get<TextBox>(form, "ExtractionList").Text);
            // GetFiles lists only files, so the "saved" directory is not counted; the temporary
            // tables must be gone.
            Assert.Equal(new[] { "0.pdf", "a.pdf", "b.pdf", "c.pdf", "working_directory.log" },
                         Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
        }

        [Fact]
        public void ExtractToExcel_WritesTheTablesOnOneSheet()
        {
            string target = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "saved")).FullName, "out.xlsx");
            Drop(MakePdf("a.pdf", "Name", "Alice", "Age", "30"),
                 MakePdf("b.pdf", "Name", "Bob", "Age", "41", "Note", "new"),
                 MakePdf("c.pdf", "Name", "Carol", "Age", "52"));

            Get<RadioButton>(form, "ExcelButton").PerformClick();
            List<string> messages = Click("ExtractionButton", target);

            // messages[0] is the Save As dialog, so the result message is at index 1.
            Assert.StartsWith(": Extraction successful for all files", messages[1]);
            // The log now holds the folder of the saved file, which the next Save As dialog starts
            // in.
            Assert.Equal(Path.GetDirectoryName(target), File.ReadAllText("working_directory.log"));
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(target, false))
            {
                Sheet.Worksheet sheet = document.WorkbookPart.WorksheetParts.Single().Worksheet;
                // a.pdf and c.pdf share Name and Age, so they fill rows 1-3; row 4 is left empty
                // and has no Row element, and Bob's three fields start a new table at row 5.
                // Numbers appear as text because the stub's SaveAs writes only strings.
                Assert.Equal(new[] { "1: Name Age", "2: Alice 30", "3: Carol 52", "5: Name Age Note", "6: Bob 41 new" },
                             sheet.Descendants<Sheet.Row>().Select(row => row.RowIndex + ":" + string.Concat(row.Descendants<Sheet.Text>().Select(text => " " + text.Text))));
            }
        }

        [Fact]
        public void ClosingTheMainWindow_ReleasesTheExcelObjectsStillHeld()
        {
            FieldInfo excelApp = typeof(Extraction_UI).GetField("excelApp", BindingFlags.Instance | BindingFlags.NonPublic);
            // The private field is set directly, since no extraction is run to fill it.
            excelApp.SetValue(form, new Microsoft.Office.Interop.Excel.Application());

            form.Close();

            // The stub's Quit does nothing, so the test can only check that closing the form
            // clears the field.
            Assert.Null(excelApp.GetValue(form));
        }

        /// <summary>
        /// namesAndValues holds name, value pairs, so it must have an even length. Each pair
        /// becomes a filled text field, 30 points below the one before: i=0 spans y 700-720 and i=2
        /// spans 670-690.
        /// </summary>
        string MakePdf(string fileName, params string[] namesAndValues)
        {
            string path = Path.Combine(folder, fileName);
            using (FileStream stream = File.Create(path))
            {
                Document document = new Document();
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                document.Open();
                // The paragraph gives the page content, since iTextSharp will not close a document
                // that has no pages.
                document.Add(new Paragraph(fileName));
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    TextField field = new TextField(writer, new iTextSharp.text.Rectangle(50, 700 - 15 * i, 300, 720 - 15 * i), namesAndValues[i]);
                    field.Text = namesAndValues[i + 1];
                    writer.AddAnnotation(field.GetTextField());
                }
                document.Close();
            }
            return path;
        }

        void Drop(params string[] files)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            // Only OnDragDrop is raised, so the form's drag-enter handling is not exercised.
            Raise(Get<Panel>(form, "DragAndDropPanel"), "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        // Clicks the control and answers each dialog that opens: a Save As dialog is given saveAs,
        // or cancelled when it is null, and a message box is closed. Returns what each showed.
        List<string> Click(string control, string saveAs)
        {
            List<string> shown = new List<string>();
            Answer(dialog =>
            {
                List<Control> controls = Descendants(dialog).ToList();
                // A Save As dialog is recognised by its file-type box (DropDownList); a message
                // box has none. The editable DropDown box is the file-name field.
                ComboBox fileType = controls.OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDownList);
                if (fileType == null)
                {
                    // Reads the text from a private field of Mono's message-box form, so this only
                    // works on Mono's WinForms.
                    shown.Add(dialog.Text + ": " + typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                        .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog));
                    // BeginInvoke defers the close until the Tick handler returns, so the dialog's
                    // own loop closes it rather than a call nested inside the timer.
                    dialog.BeginInvoke((Action)dialog.Close);
                    return;
                }
                shown.Add(dialog.Text + ": " + fileType.Text);
                controls.OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = saveAs;
                dialog.BeginInvoke((Action)controls.OfType<Button>().First(button => button.Text == (saveAs == null ? "Cancel" : "Save")).PerformClick);
            }, () => Raise(Get<Control>(form, control), "OnClick", EventArgs.Empty));
            return shown;
        }

        // Runs action while a timer hands each new window, other than the form under test, to answer.
        void Answer(Action<Form> answer, Action action)
        {
            // Closing is deferred, so a dialog can still be open on the next tick; this set keeps
            // it from being answered twice.
            HashSet<Form> answered = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // The snapshot is needed because answering can close forms and change
                    // OpenForms during the loop.
                    foreach (Form openForm in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Windows that are not yet visible are left for a later tick.
                        if (openForm != form && openForm.Visible && answered.Add(openForm))
                            answer(openForm);
                    }
                };
                timer.Start();
                // Runs on the UI thread; while the action is blocked in a modal dialog, that
                // dialog's message loop delivers the timer's ticks.
                action();
            }
        }

        /// <summary>
        /// Depth-first, with each parent before its children.
        /// </summary>
        static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                    yield return descendant;
            }
        }

        static T Get<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; Single throws when the name is missing or repeated,
            // and the cast throws on a wrong type.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static void Raise(Control control, string handler, EventArgs e)
        {
            // Calls the protected virtual handler, such as OnClick, so the event reaches the
            // handlers the designer attached, as a user action would.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
