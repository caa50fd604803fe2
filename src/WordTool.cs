/*
 * Drives Word through COM: CreateWord starts one Word instance and adds a blank document, keeping
 * both in static fields, SaveWordAs writes a document to a timestamped .doc file, and CloseWord
 * closes it, quits Word and clears the fields. CloseWord needs CreateWord to have run first,
 * because it quits the instance held in wordapp.
 */
using System;
using Microsoft.Office.Interop.Word;
using System.Reflection;

namespace RalreRio
{
    class WordTool
    {
        /// <summary>
        /// Passed by ref so that Word uses its default for each optional COM argument.
        /// </summary>
        public static object omissing = Missing.Value;
        public static ApplicationClass wordapp = null;
        public static _Document doc = null;
        /// <summary>
        /// 创建一个word
        /// </summary>
        public static _Document CreateWord()
        {
            wordapp = new ApplicationClass();
            //添加一个空白文档
            doc = wordapp.Documents.Add(ref omissing, ref omissing, ref omissing, ref omissing);
            return doc;
        }
        /// <summary>
        /// 另存为
        /// </summary>
        public static object SaveWordAs(_Document doc, string savePath)
        {
            // The file is named by the current time to the second, so two saves within one second
            // get the same name.
            string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".doc";
            // A blank or whitespace-only savePath keeps the desktop folder.
            if (savePath.Trim().Length > 0)
            {
                filePath = savePath.Trim() + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".doc";
            }
            object saveFilePath = filePath;
            doc.SaveAs(ref saveFilePath,
                ref omissing, ref omissing, ref omissing, ref omissing, ref omissing,
                ref omissing, ref omissing, ref omissing, ref omissing, ref omissing,
                ref omissing, ref omissing, ref omissing, ref omissing, ref omissing);
            // Returns the full path used, not a result from SaveAs.
            return saveFilePath;
        }
        /// <summary>
        /// 关闭文档
        /// </summary>
        /// <param name="doc"></param>
        public static void CloseWord(_Document doc)
        {
            doc.Close(ref omissing, ref omissing, ref omissing);
            // Quits the shared wordapp whatever document was passed in.
            wordapp.Quit(ref omissing, ref omissing, ref omissing);
            WordTool.doc = null;
            wordapp = null;
            GC.Collect();//垃圾回收，强制回收
        }
    }
}
