/*
 * Appends timestamped lines to log.txt in the application start folder and ignores any error while
 * writing.
 */
using System;
using System.IO;

namespace ElviRia.Comm
{
    public class WriteRunLog
    {
        /// <summary>
        /// 日志记录
        /// </summary>
        /// <param name="strMessage"></param>
        public static void WriteLog(string strMessage)
        {
            // Any exception, such as a missing folder or a locked file, is swallowed, so a logging
            // failure does not reach the caller.
            try
            {
                string strFileName = Path.Combine(ConstObject.strApplicationStartPath, "log.txt");

                StreamWriter objSwFile;
                //判断文件是否存在
                if (!File.Exists(strFileName))
                {
                    // Creating the writer creates the file; each line is the local time, three
                    // dashes, then the message.
                    objSwFile = new StreamWriter(strFileName);
                    objSwFile.WriteLine(string.Format("{0}---{1}", DateTime.Now.ToString(), strMessage));
                    objSwFile.Flush();
                    objSwFile.Close();
                }
                else
                {
                    // FileMode.Append opens the existing file at its end, so earlier lines are
                    // kept.
                    var objFs = new FileStream(strFileName, FileMode.Append, FileAccess.Write);
                    objSwFile = new StreamWriter(objFs);
                    objSwFile.WriteLine(string.Format("{0}---{1}", DateTime.Now.ToString(), strMessage));
                    objSwFile.Flush();
                    objSwFile.Close();
                    objFs.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
