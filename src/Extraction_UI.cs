using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Runtime.InteropServices;

using iTextSharp;
using iTextSharp.text.pdf;

using Microsoft.Office.Interop.Excel;


namespace pdf_to_excel
{
    public partial class Extraction_UI : Form
    {
        string debugString = string.Empty;

        /// <summary>
        /// Matches field names such as "page1[0].Name[0]". The pattern is anchored at the end but
        /// not the start, so "form1[0].page1[0].Name[0]" matches from "page1[0]" on and the leading
        /// part is dropped.
        /// </summary>
        string nameFieldPrefix = "(page)" +
                                 "\\d+\\[[0-9]+\\]" +
                                 "\\..+\\[[0-9]+\\]$";

        /// <summary>
        /// Removes the "pageN[n]." prefix and every "[n]" index, so "page1[0].Name[0]" becomes
        /// "Name" and "page1[0].Sub[0].Name[0]" becomes "Sub.Name".
        /// </summary>
        string replaceNameChars = "((page)\\d+\\[[0-9]+\\])(\\.)" +
                                  "|" +
                                  "(\\[\\d+\\])";

        /// <summary>
        /// Captures "=value" to the end of the entry, line breaks included; the value may be
        /// empty.
        /// </summary>
        string fieldTextPrefix = "(?s)=.*";

        /// <summary>
        /// Strips the leading "=" from a captured value, so any "=" or line break inside the value
        /// itself stays.
        /// </summary>
        string replaceFieldChars = "^=";


        Regex nameFieldRegex;
        Regex nameFieldReplace;
        Regex fieldTextRegex;
        Regex fieldTextReplace;

        SaveFileDialog pdfSaveDialog;

        // helper objects
        string targetFilter;
        const string excelTargetFilter = "Excel Files (*.xls; *.xlsx; *.xlsm)|*.xls; *.xlsx; *.xlsm";
        const string csvTargetFilter = "Comma Separated Values (*.csv)|*.csv";

        // scalar working objects
        Microsoft.Office.Interop.Excel.Application excelApp;
        Workbooks workbooksAnchor;
        Workbook thisWorkbook;
        Worksheet thisWorksheet;
       
        PdfReader activeReader;
        export_type exportedType;
        save_mode saveMode;

        string fullFilePath; // name of the pdf file only

        List<string> filePathList;

        // path strings
        string currentWorkingDirectory;  // src PDF directory
        /// <summary>
        /// Empty means no save target was chosen, and writeTargetFile tests for string.Empty to
        /// report a cancelled save.
        /// </summary>
        string targetFile;              // file created by this process

        // optional standard messages
        const string FREEWARE_NOTICE = "This software is offered  as freeware but may not be "
                                     + "fully compatible with your actual pdf forms. To ensure "
                                     +"full compatibility and quality pdf forms please "
                                     +"visit our website: www.vendorsite.example";

        const string TERMS_OF_SERVICE = "By using this application, the user acknowledges that "
                                      + "no warranties have been given, either written or implied, "
                                      + "regarding the any facet of this software and the user accepts it "
                                      + "\"as is\".  While every effort has been made to ensure "
                                      + "stability and security, neither can be guaranteed and the "
                                      + "user shall not hold the developer or distributor (selrovel) "
                                      + "responsible for any consequences of use.\n\n"
                                      + "This application is distributed as freeware and may be "
                                      + "redistributed but shall not be used, in its current "
                                      + "form or modified, for commercial purposes.";

        // accounting
        enum export_type
        {
            NONE_SELECTED = 0,
            CSV = 1,
            XLS = 2
        }

        /// <summary>
        /// NEW writes a header row plus a data row, while APPEND writes only the data row under an
        /// existing header.
        /// </summary>
        enum save_mode
        {
            NONE_SELECTED = 0,
            NEW = 1,
            APPEND = 2
        }


        public Extraction_UI()
        {
            InitializeComponent();

            fullFilePath = string.Empty;

            currentWorkingDirectory = string.Empty;
            targetFile = string.Empty;
            // CSV matches the radio button checked by default, so the type is valid before any
            // click.
            exportedType = export_type.CSV;
            saveMode = save_mode.NEW;


            // IgnoreCase lets a "Page" or "PAGE" prefix match the literal "page".
            nameFieldRegex = new Regex(nameFieldPrefix, RegexOptions.IgnoreCase);
            nameFieldReplace = new Regex(replaceNameChars, RegexOptions.IgnoreCase);
            fieldTextRegex = new Regex(fieldTextPrefix, RegexOptions.IgnoreCase);
            fieldTextReplace = new Regex(replaceFieldChars, RegexOptions.IgnoreCase);

        }

        public static bool isNumberType(object value)
        {

            return value is sbyte
                    || value is byte
                    || value is short
                    || value is ushort
                    || value is int
                    || value is uint
                    || value is long
                    || value is ulong
                    || value is float
                    || value is double
                    || value is decimal;
        }


        private void Extraction_UI_Load(object sender, EventArgs e)
        {
            pdfSaveDialog = new SaveFileDialog();

            filePathList = new List<string>();

            // Only the first 22 characters of the label text act as the link.
            FormularioLink.Links.Add(0, 22, "www.vendorsite.example");

            
            pdfSaveDialog.DefaultExt = ".xlsx";
            pdfSaveDialog.AddExtension = true;
            pdfSaveDialog.Filter = csvTargetFilter;
            // An existing file is replaced without asking, since the result is written with
            // File.WriteAllText.
            pdfSaveDialog.OverwritePrompt = false;
            // The dialog puts the current directory back, where the temp files and
            // working_directory.log are kept.
            pdfSaveDialog.RestoreDirectory = true;
            // This later assignment is the extension added when none is typed, and it replaces the
            // ".xlsx" set above.
            pdfSaveDialog.DefaultExt = ".csv";
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            this.ExtractionList.Clear();
            filePathList.Clear();
        }

        private void ExcelButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise CheckedChanged on a switch. Acting only when checked keeps
            // the unchecking event from overwriting the choice.
            if (ExcelButton.Checked)
            {
                this.exportedType = export_type.XLS;
            }
        }

        private void CSVButton_CheckedChanged(object sender, EventArgs e)
        {
           if(CSVButton.Checked)
                this.exportedType = export_type.CSV;
        }

        private void TermsLabel_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Extraction_UI.TERMS_OF_SERVICE, "Terms of Use");
        }

        private void ExtractionButton_Click(object sender, EventArgs e)
        {
            if (exportedType != export_type.NONE_SELECTED && this.filePathList.Count > 0)
            {
                if (this.exportedType == export_type.XLS)
                {
                    this.targetFilter = excelTargetFilter;

                    this.parseToXls();
                }
                else
                {
                    this.targetFilter = csvTargetFilter;

                    this.parseToCsv();
                }
            }
            else if (exportedType == export_type.NONE_SELECTED)
            {
                MessageBox.Show("You must select an export type");
            }
            else
            {
                MessageBox.Show("You must select at least one .pdf file");
            } 

            // The list is emptied after every attempt, including errors and a cancelled save, so
            // files must be dropped again.
            ExtractionList.Clear();
            filePathList.Clear();
            
        }

        private void DragAndDropPanel_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void DragAndDropPanel_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {

                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                for (int i = 0; i < files.Length; ++i)
                {
                    if (File.Exists(files[i]))
                    {
                        // The ".pdf" extension is compared regardless of case, and folders are
                        // skipped. A file dropped twice is listed and extracted twice.
                        if (string.Equals(System.IO.Path.GetExtension(files[i]), ".pdf", StringComparison.OrdinalIgnoreCase))
                        {
                            this.filePathList.Add(files[i]); 
                            ExtractionList.Text += ">>> " + files[i] + Environment.NewLine;
                        }
                    }
                }

            }
        }

        private void Extraction_UI_FormClosing(object sender, FormClosingEventArgs e)
        {
            cleanExcelArtifacts();
        }


        /// <summary>
        /// Releases child objects before their parents and nulls each field, so a second call does
        /// nothing. Quit must come before the last reference to the application is released.
        /// </summary>
        private void cleanExcelArtifacts()
        {

            ReleaseExcelObject(this.thisWorksheet);
            this.thisWorksheet = null;

            ReleaseExcelObject(this.thisWorkbook);
            this.thisWorkbook = null;

            ReleaseExcelObject(this.workbooksAnchor);
            this.workbooksAnchor = null;

            if (this.excelApp != null)
                this.excelApp.Quit();
            ReleaseExcelObject(this.excelApp);
            this.excelApp = null;

        }

        /// <summary>
        /// Null and non-COM arguments are ignored, but the collections always run. Collecting,
        /// waiting for finalizers, then collecting again frees COM wrappers whose finalizers ran in
        /// the first pass.
        /// </summary>
        public static void ReleaseExcelObject(object obj)
        {
            if (obj != null && Marshal.IsComObject(obj))
                Marshal.ReleaseComObject(obj);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Returns parallel arrays where keys[i] is the cleaned name and fields[i] the cleaned
        /// value of the same field. Both come from the same Fields dictionary, so they enumerate in
        /// the same order.
        /// </summary>
        private void extractPdfFields(AcroFields thisFieldTable, out string[] keys, out string[] fields)
        {

            IDictionary<string, AcroFields.Item> thisItemCollection = thisFieldTable.Fields;
            string[] tempFields = thisFieldTable.Fields.Keys.ToArray<string>();
            // Builds one "name=value" entry per field, so a value with line breaks stays whole.
            string[] tempEntries = (from x in thisItemCollection
                                    select (x.Key + "="
                                        + thisFieldTable.GetField(x.Key))).ToArray<string>();

            keys = new string[tempFields.Length];
            fields = new string[tempEntries.Length];

            for (int i = 0; i < tempFields.Length; ++i)
            {
                string nameField = string.Empty;
                string textField = string.Empty;
                string nameSubstr;
                string fieldSubstr;

                MatchCollection tempMatch = nameFieldRegex.Matches(tempFields[i]);
                MatchCollection tempFieldReg = fieldTextRegex.Matches(tempEntries[i]);

                // Names in the pageN[n]...[n] form keep only the matched part. Any other name is
                // kept whole and only loses its "[n]" indexes below.
                if (tempMatch.Count == 1)
                {
                    foreach (Match m in tempMatch)
                    {

                        nameField = m.Value;

                    }
                }
                else
                {
                    nameField = tempFields[i];
                }

                // An entry without a "=value" match is cleaned as a whole.
                if (tempFieldReg.Count == 1)
                {
                    foreach (Match m in tempFieldReg)
                    {

                        textField = m.Value;

                    }
                }
                else
                {
                    textField = tempEntries[i];
                }
                
                nameSubstr = nameFieldReplace.Replace(nameField, string.Empty);
                fieldSubstr = fieldTextReplace.Replace(textField, string.Empty);

                keys[i] = nameSubstr;
                fields[i] = fieldSubstr;
            }

        }

        /// <summary>
        /// Groups the dropped PDFs by field list, one row per PDF. Each distinct header gets its
        /// own temporary file (tempCsv1.csv, tempCsv2.csv, ...) in the current directory, and these
        /// are joined into the chosen target at the end.
        /// </summary>
        private void parseToCsv()
        {
            // step 1 create csv for FIRST file

            AcroFields thisFieldTable;

            String[] keys;
            String[] fields;

            // Stays false only when some table's header agreed with every key.
            bool mismatchFound = false;
            bool generationFailed = false;

            int tempCtr = 1;

            List<string> csvList = new List<string>();


            for (int i = 0; i < filePathList.Count; ++i)
            {
                activeReader = new PdfReader(filePathList[i]);
                thisFieldTable = activeReader.AcroFields;
                extractPdfFields(thisFieldTable, out keys, out fields);
                activeReader.Close();

                // Every PDF starts as a new table, and APPEND is set only when an existing header
                // matches.
                saveMode = save_mode.NEW;
                string newTempName = string.Empty;

                // The first PDF always opens tempCsv1.csv, so later PDFs have a table to compare
                // against.
                if (i == 0)
                {
                    newTempName = "tempCsv" + tempCtr + ".csv";
                   
                    csvList.Add(newTempName);
                }
                else
                {
                    // go to file list
                    // Tables are tried in creation order and the first matching header wins.
                    for (int j = 0; j < csvList.Count; ++j)
                    {
                        // get entries of each file
                        string fileContent = File.ReadAllText(csvList[j]);
                       
                        // match entries
                        string[] fileLines = fileContent.Split('\n');

                        // The first line is the header. It still carries the quotes and the
                        // trailing "\r" written with it, which are stripped before comparing.
                        string[] fileFields = fileLines[0].Split(',');

                        mismatchFound = false;

                        for(int k = 0; k < keys.Length; ++k)
                        {
                            // A PDF with more fields than the header has columns counts as a
                            // mismatch, which also keeps k inside fileFields.
                            if (k >= fileFields.Length)
                            {
                                mismatchFound = true;
                                break;
                            }

                            fileFields[k] = fileFields[k].Replace("\"", string.Empty);
                            fileFields[k] = fileFields[k].Replace("\r", string.Empty);

                            if(fileFields[k] != keys[k])
                            {
                                mismatchFound = true;
                                break;
                            }

                        }
                        // if one field fails, go to next csv file
                        if (!mismatchFound)
                        {
                            // append if match found
                            newTempName = csvList[j];
                            saveMode = save_mode.APPEND;

                            break;
                        }
                    }
                }

                // if last file fails, create a new file entry in csv list
                if (mismatchFound)
                {
                    // Reached when the last table tried did not match, so this PDF starts the next
                    // numbered table.
                    ++tempCtr;

                    newTempName = "tempCsv" + tempCtr + ".csv";
                    csvList.Add(newTempName);
                    saveMode = save_mode.NEW;
                    
                }

                // prepare to save into csv format
                // An opening quote, "\",\"" between items and a closing quote wrap every value,
                // so keys {"A","B"} become "A","B" and a PDF without fields gives "". A quote
                // inside a value is doubled.
                string opKeys = '\"' + string.Join("\",\"", keys) + '\"';
                string opFields = '\"' + string.Join("\",\"", fields.Select(field => field.Replace("\"", "\"\""))) + '\"';

                string opString = opKeys + Environment.NewLine + opFields + Environment.NewLine;


                if (saveMode == save_mode.NEW)
                {
                    try
                    {
                        // WriteAllText replaces any leftover temp file of the same name.
                        File.WriteAllText(newTempName, opString);
                    }
                    catch (IOException exO)
                    {

                        MessageBox.Show("Could not complete new file operation.");
                        generationFailed = true;
                        // After a write error the remaining PDFs are not processed, and the temp
                        // files are deleted below.
                        break;
                    }
                }
                else
                {
                    try
                    {
                        File.AppendAllText(newTempName, opFields + Environment.NewLine);
                    }
                    catch (IOException exO)
                    {
                        MessageBox.Show("Could not append file");
                        generationFailed = true;
                        break;
                    }
                }

                // step 2 for every file, match csv fields in last created files
                // step 3 create new csv if necessary

                //step 4 repeat

            }

             // combine temporary file into one .csv for the end result file
            if (!generationFailed)
            {

                string sourceContent = string.Empty;

                chooseTargetFile(".csv");

                // Temp files are read and deleted whether or not a target was chosen, so a
                // cancelled save discards this run's data. Each table gets an extra blank line,
                // e.g. two tables give header, rows, blank, header, rows, blank.
                for (int i = 0; i < csvList.Count; ++i)
                {
                    // courtesy line break
                    sourceContent += File.ReadAllText(csvList[i]) + Environment.NewLine;

                    File.Delete(csvList[i]);
                }

                writeTargetFile(delegate { File.WriteAllText(targetFile, sourceContent); }, ".csv");
                
            }
            else
            {
                // if there is an error detected, release all file handles and
                // delete any potential tempfiles, then display appropriate error messages
                for (int i = 0; i < csvList.Count; ++i)
                {
                    // Partial tables are discarded and nothing is written to a target file.
                    File.Delete(csvList[i]);
                    MessageBox.Show("An error occurred and not all files could be extracted");
                }
            }

        }

        /// <summary>
        /// Asks for the save target with the filter of the chosen export, and sets targetFile to
        /// it, or to string.Empty when the save is cancelled.
        /// </summary>
        private void chooseTargetFile(string extension)
        {
            this.pdfSaveDialog.Filter = this.targetFilter;
            this.pdfSaveDialog.DefaultExt = extension;

            // This is a relative path, so it resolves against the current directory like the
            // temp files. It remembers the last save folder, which is used only if that folder
            // still exists.
            if (File.Exists("working_directory.log"))
            {
                string altPath = File.ReadAllText("working_directory.log");

                if (Directory.Exists(altPath))
                    this.pdfSaveDialog.InitialDirectory = altPath;
            }

            if (pdfSaveDialog.ShowDialog() == DialogResult.OK)
            {
                this.targetFile = this.pdfSaveDialog.FileName;

                string strPath = System.IO.Path.GetDirectoryName(this.targetFile);

                // Written only after a save location is confirmed.
                File.WriteAllText("working_directory.log", strPath);
            }
            else
            {
                this.targetFile = string.Empty;
            }
        }

        /// <summary>
        /// Writes the result with writeTarget unless the save was cancelled, and reports the
        /// outcome.
        /// </summary>
        private void writeTargetFile(Action writeTarget, string extension)
        {
            string resultMsg = string.Empty;

            if (this.targetFile != string.Empty)
            {
                try
                {
                    writeTarget();
                    resultMsg = "Extraction successful for all files: \n";

                    // Lists every dropped file, since reaching here means no write failed.
                    foreach (string extractedFile in this.filePathList)
                    {
                        resultMsg += extractedFile + Environment.NewLine;
                    }
                }
                catch (Exception ex)
                {
                    resultMsg = "A file error occurred while writing the " + extension + " file.";
                }
            }
            else
                resultMsg = "File save was cancelled";

            MessageBox.Show(resultMsg);
        }

        /// <summary>
        /// Groups the dropped PDFs by field list with the rule of parseToCsv, one row per PDF, and
        /// writes the tables one after another on one Excel sheet as the .csv result lays them
        /// out: header row, data rows, empty row.
        /// </summary>
        private void parseToXls()
        {
            AcroFields thisFieldTable;

            String[] keys;
            String[] fields;

            // Each table holds its header first, then one row per PDF.
            List<List<string[]>> tableList = new List<List<string[]>>();

            for (int i = 0; i < filePathList.Count; ++i)
            {
                activeReader = new PdfReader(filePathList[i]);
                thisFieldTable = activeReader.AcroFields;
                extractPdfFields(thisFieldTable, out keys, out fields);
                activeReader.Close();

                saveMode = save_mode.NEW;

                // Tables are tried in creation order and the first header that agrees with every
                // key wins. A PDF with more fields than the header has columns is a mismatch.
                foreach (List<string[]> table in tableList)
                {
                    bool mismatch = keys.Length > table[0].Length;

                    for (int k = 0; k < keys.Length && !mismatch; ++k)
                        mismatch = table[0][k] != keys[k];

                    if (!mismatch)
                    {
                        table.Add(fields);
                        saveMode = save_mode.APPEND;
                        break;
                    }
                }

                if (saveMode == save_mode.NEW)
                    tableList.Add(new List<string[]> { keys, fields });
            }

            try
            {
                excelApp = new Microsoft.Office.Interop.Excel.Application();
                workbooksAnchor = excelApp.Workbooks;
                thisWorkbook = workbooksAnchor.Add();
                thisWorksheet = (Worksheet)thisWorkbook.ActiveSheet;

                int row = 1;

                foreach (List<string[]> table in tableList)
                {
                    foreach (string[] line in table)
                    {
                        for (int col = 0; col < line.Length; ++col)
                            thisWorksheet.Cells[row, col + 1] = line[col];

                        ++row;
                    }

                    // an empty row after each table, as in the .csv result
                    ++row;
                }

                chooseTargetFile(".xlsx");
                writeTargetFile(delegate { thisWorkbook.SaveAs(targetFile); }, ".xlsx");
            }
            finally
            {
                // The workbook is closed unsaved, so Quit does not ask about it after a cancel.
                if (thisWorkbook != null)
                    thisWorkbook.Close(false);

                cleanExcelArtifacts();
            }
        }

        private void FormularioLink_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("www.vendorsite.example");
        }

    }
}
