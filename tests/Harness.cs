using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace 土地确权信息处理解决方案.Tests
{
    /// <summary>Drives the forms through their own handlers and makes and reads the workbooks.</summary>
    static class Harness
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A new .xls or .xlsx whose first sheet holds the rows from row 1: strings as text, numbers as numbers.</summary>
        public static string Book(string folder, string name, params object[][] rows)
        {
            IWorkbook book = name.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet sheet = book.CreateSheet();
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] is string text) (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(text);
                    else if (rows[r][c] != null) (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(Convert.ToDouble(rows[r][c]));
            string path = Path.Combine(folder, name);
            using (var stream = File.Create(path)) book.Write(stream, false);
            return path;
        }

        public static ISheet Sheet(string path)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                return WorkbookFactory.Create(stream).GetSheetAt(0);
        }

        public static ICell Cell(this ISheet sheet, string address)
        {
            var reference = new CellReference(address);
            return sheet.GetRow(reference.Row)?.GetCell(reference.Col);
        }

        /// <summary>The cell's text; null for a blank or missing cell.</summary>
        public static string Text(this ISheet sheet, string address)
        {
            ICell cell = sheet.Cell(address);
            return cell?.CellType == CellType.String ? cell.StringCellValue : null;
        }

        public static IFont Font(this ISheet sheet, string address) { return sheet.Cell(address).CellStyle.GetFont(sheet.Workbook); }

        public static T Get<T>(object owner, string field) { return (T)owner.GetType().GetField(field, Members).GetValue(owner); }

        public static void Set(object owner, string field, object value) { owner.GetType().GetField(field, Members).SetValue(owner, value); }

        /// <summary>As the file dialog leaves it: the path in the form's field and in its text box.</summary>
        public static void Choose(Form form, string field, string textBox, string path)
        {
            Set(form, field, path);
            Get<TextBox>(form, textBox).Text = path;
        }

        /// <summary>
        /// Runs the control's handler, answering each message box it shows (and, given closed, closing each
        /// other form that stays open), and returns the texts of the message boxes.
        /// </summary>
        public static List<string> Click(Control control, string handler, List<Form> closed = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var open = Application.OpenForms.Cast<Form>().Where(f => f != control).ToList();
                    var box = open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box));
                        box.Close();
                    }
                    else if (closed != null)
                        foreach (Form form in open.Where(f => !seen.Add(f)))
                        {
                            closed.Add(form);
                            form.Close();
                        }
                };
                timer.Start();
                MethodInfo method = control.GetType().GetMethod(handler, Members);
                method.Invoke(control, method.GetParameters().Length == 1 ? new object[] { EventArgs.Empty } : new object[] { null, EventArgs.Empty });
            }
            return texts;
        }
    }
}
