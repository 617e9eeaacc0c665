/*
 * Prints CodeSoft labels: the constructor starts the LabelManager2 application, and PrintLabel
 * opens a template, fills its form variables from a Hashtable, prints the requested copies, then
 * quits that application.
 */
using System;
using System.Linq;
using System.Collections;

namespace MesService
{
    class CodeSoftPrint
    {
        LabelManager2.ApplicationClass lbl = null;
        LabelManager2.Document doc = null;
        private Util util = new Util();
        public CodeSoftPrint()
        {
                if (lbl == null)
                {
                    doc = null;
                    lbl = new LabelManager2.ApplicationClass();
                }
        }

        /// <summary>
        /// 调用codesoft接口，执行打印动作
        /// </summary>
        /// <param name="lblPath">模板</param>
        /// <param name="hTable">变量名,值</param>
        /// <param name="PrintQty">打印份数</param>
        public bool PrintLabel(string lblPath, Hashtable hTable, int PrintQty)
        {
            try
            {
                if (string.IsNullOrEmpty(lblPath))
                    return false;

                // A null or empty table returns false before any template is opened.
                if (hTable == null || hTable.Count <= 0)
                    return false;

                lbl.Documents.Open(lblPath, false);
                doc = lbl.ActiveDocument;

                foreach (string key in hTable.Keys)
                {
                    try
                    {
                        // Each Hashtable key must name a form variable in the template, and its
                        // value passes through Util.ConvertToString.
                        doc.Variables.FormVariables.Item(key).Value = util.ConvertToString(hTable[key]);
                    }
                    catch(Exception ex)
                    {
                        throw new Exception("key:" + key + "," + ex.Message + ",此错误通常都是模板没有此变量:" + key + "造成！");
                    }
                }
                
                doc.PrintDocument(PrintQty);
            }
            catch (Exception ex)
            {
                // Only the message text is kept, so the key name added above reaches the caller
                // inside that message.
                throw new Exception(ex.Message);
            }
            finally
            {
        
                // Runs on success, refusal and failure alike, closing the label application.
                lbl.Quit();
            }

            // True means PrintDocument returned without throwing, while refused input gives false
            // and failures throw.
            return true;
        }
    }
}
