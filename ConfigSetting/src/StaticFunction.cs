using System;
using System.IO;

namespace ConfigSetting{
    /// <summary>
    /// 公共函数类
    /// </summary>
    public class StaticFunction{
        #region methords

        #region public
        /// <summary>
        /// 记录运行日志
        /// </summary>
        /// <param name="strMessage"></param>
        public static void WriteRunLog(string strMessage){
            // Appends one "time--message" line to log.txt in the start path. Any I/O error is
            // swallowed, so logging never throws into the caller.
            try{
                string strFileName = Path.Combine(ConstObject.strApplicationStartPath, "log.txt");
                using(StreamWriter objSW = File.AppendText(strFileName)){
                    objSW.WriteLine(string.Format("{0}--{1}", DateTime.Now.ToString(), strMessage));
                }
            }catch(Exception){
            }
        }
        #endregion

        #endregion
    }
}
