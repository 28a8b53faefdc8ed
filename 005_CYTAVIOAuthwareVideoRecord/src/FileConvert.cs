/*
 * Prepares lecture handouts for display. CopyTo places a time-named copy in a tmpFile folder
 * beside the program. PPT2PDF and Word2PDF drive an installed office suite through late-bound COM
 * to save a file as PDF next to it. PDF2SWF runs pdf2swf.exe to turn the PDF into an swf. The
 * conversions catch every exception and return string.Empty on failure, so callers check each
 * result before the next step.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 讲义转换：复制到临时目录，PowerPoint/Word 转 PDF（通过已安装办公软件的自动化对象），PDF 转 swf（pdf2swf.exe）。
    /// 失败时返回 string.Empty。
    /// </summary>
    public static class FileConvert
    {
        /// <summary>
        /// 把文件复制到程序的临时目录 tmpFile，返回副本路径。
        /// </summary>
        public static string CopyTo(string file)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmpFile");
            Directory.CreateDirectory(folder);
            // The name is the current local time to the millisecond plus the original extension.
            // The overwrite flag lets Copy replace a file already at that path.
            string copy = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(file));
            File.Copy(file, copy, true);
            return copy;
        }

        /// <summary>
        /// PowerPoint 转 PDF，返回 PDF 路径。
        /// </summary>
        public static string PPT2PDF(string file)
        {
            // 32 = ppSaveAsPDF。
            return Office2PDF(file, "KWPP.Application", "PowerPoint.Application", "Presentations", 32);
        }

        /// <summary>
        /// Word 转 PDF，返回 PDF 路径。
        /// </summary>
        public static string Word2PDF(string file)
        {
            // 17 = wdFormatPDF。
            return Office2PDF(file, "KWPS.Application", "Word.Application", "Documents", 17);
        }

        /// <summary>
        /// 用 pdf2swf.exe 把 PDF 转为 swf，返回 swf 路径。
        /// </summary>
        public static string PDF2SWF(string pdf)
        {
            try
            {
                // The swf goes beside the PDF with only the extension changed, so x.pdf becomes
                // x.swf.
                string swf = Path.ChangeExtension(pdf, ".swf");
                ProcessStartInfo info = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdf2swf.exe"), "\"" + pdf + "\" -o \"" + swf + "\"");
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (Process process = Process.Start(info))
                {
                    process.WaitForExit();
                    // Success needs both a zero exit code and the output file on disk; if either
                    // is missing, the result is string.Empty.
                    return process.ExitCode == 0 && File.Exists(swf) ? swf : string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 用 WPS（wpsProgId）或 Office（officeProgId）打开文件另存为 PDF。
        /// </summary>
        private static string Office2PDF(string file, string wpsProgId, string officeProgId, string collection, int pdfFormat)
        {
            try
            {
                // RegistryHelper reports which suite is installed; with none, there is nothing to
                // automate.
                RegistryHelper.IntallOfficeType office = new RegistryHelper().ExistsRegedit();
                if (office == RegistryHelper.IntallOfficeType.None) return string.Empty;
                // The first ProgID is used for the KingSoftWPS value and the second for any other
                // installed suite.
                Type type = Type.GetTypeFromProgID(office == RegistryHelper.IntallOfficeType.KingSoftWPS ? wpsProgId : officeProgId);
                object app = Activator.CreateInstance(type);
                // Every call is late-bound: read the collection property, Open the file, SaveAs
                // with the format code, then Close and Quit.
                object documents = type.InvokeMember(collection, BindingFlags.GetProperty, null, app, null);
                object document = documents.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, new object[] { file });
                string pdf = Path.ChangeExtension(file, ".pdf");
                document.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, document, new object[] { pdf, pdfFormat });
                document.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, document, null);
                type.InvokeMember("Quit", BindingFlags.InvokeMethod, null, app, null);
                return pdf;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
