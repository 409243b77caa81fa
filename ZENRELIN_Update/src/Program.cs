/*
 * Downloads an update package and later deploys it, depending on the first command-line argument.
 * With a URL argument, the package is saved into the UPDATA folder under the application base
 * directory and extracted there after a pause. With "CopyFile", the main processes are killed, and
 * each UPDATA subfolder's UpdataConfig.xml is read to build a copy list. Those files are copied
 * into the application directory, the version from the package is written into two XML config
 * files, and the main program is restarted. All methods share static state: the start path set
 * first in Main, the zip path and the new version, so GetUpdataFileList must run before
 * UpdataVersionNumber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace ZENRELIN_Update
{   
    class Program
    {
        /// <summary>
        /// Describes one file to deploy: strBasePath is the copy inside a package folder under
        /// UPDATA, strDesPath is where it goes under the application base directory.
        /// </summary>
        private struct UpdataFileInfo
        {
            public string strFileName;      //文件名
            public string strType;          //0-DLL;1-App.config;2-可执行文件
            public string strBasePath;      //替换文件存放地址
            public string strDesPath;       //文件替换地址     
        }

        /// <summary>
        /// Assigned at the start of Main, and every path the program builds is combined from it,
        /// including the log file path.
        /// </summary>
        private static string strApplicationStartPath = string.Empty;
        private static string strURL = string.Empty;                //升级文件下载地址
        /// <summary>
        /// Set by DownloadFileByURL and read afterwards as the archive to extract.
        /// </summary>
        private static string strZipPath = string.Empty;            //升级包存放地址
        /// <summary>
        /// Filled by GetUpdataFileList from the version attribute of a package's root element;
        /// while it stays empty, UpdataVersionNumber changes nothing.
        /// </summary>
        private static string strNewVersion = string.Empty;         //升级包版本号

        #region Function

        public static void Main(string[] args)
        {           
            strApplicationStartPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            // With no arguments the program exits without doing anything.
            if(args.Length>0)
            {
                if(args[0]=="CopyFile")
                {
                    WriteRunLog("开始升级部署操作："+System.DateTime.Now.ToString());

                    // Processes are killed before copying so that files they hold open can be
                    // overwritten.
                    StopCurrentMainProcess();                                   //停止主程序

                    // Copying and version update share one try block, so any copy failure skips
                    // the version update.
                    try
                    {
                        WriteRunLog("开始部署文件：" + System.DateTime.Now.ToString()); 
                        // Must run before UpdataVersionNumber, because building this list is what
                        // sets strNewVersion.
                        List<UpdataFileInfo> objFileList = GetUpdataFileList();     //获取需要复制的程序集列表
                        CopyUpdataFile(objFileList);                                //复制程序集                    
                        WriteRunLog("完成部署文件：" + System.DateTime.Now.ToString());

                        WriteRunLog("开始升级版本号：" + System.DateTime.Now.ToString());
                        UpdataVersionNumber();                                      //升级版本号
                        WriteRunLog("完成升级版本号：" + System.DateTime.Now.ToString());
                    }
                    catch (Exception ex)
                    {
                        //部署失败时不升级版本号，主程序仍然重新启动
                        WriteRunLog("升级部署【异常】：" + ex.Message);
                    }

                    WriteRunLog("启动主进程：" + System.DateTime.Now.ToString());
                    string strMainProcess = Path.Combine(strApplicationStartPath, "ZENRELIN.exe");   //启动主程序            
                    // Reached whether deployment succeeded or failed, so the main program is
                    // restarted in both cases, with the argument "updata".
                    System.Diagnostics.Process.Start(strMainProcess, "updata");
                    
                }
                else
                {
                    // Any first argument other than "CopyFile" is treated as the package download
                    // URL.
                    WriteRunLog("升级进程：" + args[0]);

                    strURL = args[0];
                    if(!string.IsNullOrEmpty(strURL))
                    {
                        DownloadFileByURL();                                        //依据URL下载升级文件
                    }
                }
            }
        }

        /// <summary>
        /// 升级版本号
        /// </summary>
        private static void UpdataVersionNumber()
        {
            if(!string.IsNullOrEmpty(strNewVersion))
            {
                //AboutMe.xml ProductVersion
                string strConfigFilePath = System.IO.Path.Combine(strApplicationStartPath, "Config\\AboutMe.xml");
                // In AboutMe.xml the version is the element text of ProductVersion.
                UpdataXMLFile(strConfigFilePath, "/root/ProductVersion", strNewVersion,false,"");

                //SysSetting.xml Version Number
                strConfigFilePath = System.IO.Path.Combine(strApplicationStartPath, "Config\\SysSetting.xml");
                // In SysSetting.xml the version goes into the Number attribute of the Version
                // element instead of its text.
                UpdataXMLFile(strConfigFilePath, "/root/BaseInfo/Version", strNewVersion, true, "Number"); 
            }
        }

        /// <summary>
        /// 修改xml文件
        /// </summary>
        private static void UpdataXMLFile(string strFilePath,string strNodePath,string strValue,bool IsAttrebute,string strAttributeName)
        {
            // Loads the file, changes the first node matching the XPath, and saves it back to the
            // same path; a missing node or attribute throws, which propagates to the catch in
            // Main.
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(strFilePath);

            XmlNode node = xDoc.SelectSingleNode(strNodePath);
            if(IsAttrebute)
            {
                node.Attributes[strAttributeName].Value = strValue;
            }
            else
            {
                node.InnerText = strValue;
            }    
               
           xDoc.Save(strFilePath);

        }

        /// <summary>
        /// 拷贝文件，替换原始文件
        /// </summary>
        private static void CopyUpdataFile(List<UpdataFileInfo> objFileList)
        {            
            // A null list is ignored and an empty one copies nothing.
            if(objFileList!=null)
            {
                string strFilePath = string.Empty;
                foreach(UpdataFileInfo objInfo in objFileList)
                {
                    // The destination folder is created first, because File.Copy fails when the
                    // target directory does not exist.
                    strFilePath = Path.GetDirectoryName(objInfo.strDesPath);
                    CheckDirectory(strFilePath);
                    // Overwrite is true, so existing files are replaced; an exception here ends
                    // the loop, and files copied before it stay replaced.
                    System.IO.File.Copy(objInfo.strBasePath, objInfo.strDesPath, true);
                }

            }
        }

        /// <summary>
        /// 检查文件夹
        /// </summary>
        /// <param name="strPath"></param>
        private static void CheckDirectory(string strPath)
        {
            // Creation errors are logged and swallowed, so a folder that could not be created
            // makes the following File.Copy fail instead; after a successful creation there is a
            // one-second pause.
            if (!System.IO.Directory.Exists(strPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(strPath);
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
                }
                catch (Exception ex)
                {
                    WriteRunLog(string.Format("升级[Dir异常]：{0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// 获取需要复制的文件列表
        /// </summary>
        /// <returns></returns>
        private static List<UpdataFileInfo> GetUpdataFileList()
        {
            List<UpdataFileInfo> objFileList = new List<UpdataFileInfo>();

            // Expected layout is UPDATA, then one subfolder per package holding UpdataConfig.xml
            // and the files it lists.
            string strUpdataDicPath = Path.Combine(strApplicationStartPath, "UPDATA");          //需要复制的文件目录

            if(Directory.Exists(strUpdataDicPath))
            {
                DirectoryInfo objParent = new DirectoryInfo(strUpdataDicPath);
                // Only immediate subfolders are scanned; files lying directly in UPDATA are not
                // considered.
                DirectoryInfo[] objFileDic = objParent.GetDirectories();
                if(objFileDic.Length>0)
                {
                    foreach(DirectoryInfo objInfo in objFileDic)
                    {
                        //判断是否存在config文件
                        string strUpdataConfigPath = Path.Combine(strUpdataDicPath, objInfo.ToString() + "\\UpdataConfig.xml");
                        // Subfolders without a config file are skipped.
                        if(System.IO.File.Exists(strUpdataConfigPath))
                        {
                            XmlDocument objXML = new XmlDocument();
                            objXML.Load(strUpdataConfigPath);

                            XmlNode objRoot = objXML.SelectSingleNode("/root");
                            if(objRoot!=null)
                            {
                                // Each package folder overwrites the value, so with several
                                // folders the version of the last one processed wins; a root
                                // without a version attribute throws.
                                strNewVersion = objRoot.Attributes["version"].Value;                             
                            }

                            XmlNodeList objNodeList = objXML.SelectNodes("/root/item");
                            if(objNodeList!=null)
                            {
                                foreach(XmlNode objNode in objNodeList)
                                {
                                    UpdataFileInfo objItem = new UpdataFileInfo();
                                    // The name, path and type attributes must all be present on an
                                    // item, otherwise reading Value throws.
                                    objItem.strFileName = objNode.Attributes["name"].Value;
                                    string strPath = objNode.Attributes["path"].Value;
                                    objItem.strType = objNode.Attributes["type"].Value;
                                    objItem.strBasePath = Path.Combine(objInfo.FullName, objItem.strFileName);
                                    // Example: name "a.dll" with empty path goes to the base
                                    // directory as "a.dll"; name "b.dll" with path "bin\b.dll"
                                    // goes to "bin\b.dll" under the base directory, while the
                                    // source is always the package folder plus the name.
                                    objItem.strDesPath = string.IsNullOrEmpty(strPath) ? Path.Combine(strApplicationStartPath, objItem.strFileName) : Path.Combine(strApplicationStartPath, strPath);
                                    // Items whose source file is not present in the package folder
                                    // are silently left out.
                                    if (System.IO.File.Exists(objItem.strBasePath))
                                    {
                                        objFileList.Add(objItem);
                                    }    
                                }
                            }
                        }
                    }
                }
            }
            return objFileList;
        }

        /// <summary>
        /// 关闭当前主进程
        /// </summary>
        private static void StopCurrentMainProcess()
        {
            // Every running process with either name is killed, not just the first one found.
            string[] strProcessArray = { "ZENRELIN", "sysguard" };
            foreach(string strProcessName in strProcessArray)
            {                
                Process[] objProcessArray = System.Diagnostics.Process.GetProcessesByName(strProcessName);
                if (objProcessArray.Length > 0)
                {
                    foreach (Process objProcess in objProcessArray)
                    {
                        objProcess.Kill();
                    }
                    WriteRunLog(string.Format("关闭进程{0}：{1}",strProcessName,System.DateTime.Now.ToString()));
                    
                }
            }
            // The three-second pause happens even when no process was found.
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(3));
        }

        /// <summary>
        /// 依据下载地址下载升级包
        /// </summary>
        private static void DownloadFileByURL()
        {
            if (!string.IsNullOrEmpty(strURL))
            {
                try
                {
                    // The saved file takes the last segment of the URL, so a URL ending in
                    // "/v2.zip" is stored as UPDATA\v2.zip under the base directory.
                    string strFileName = Path.GetFileName(strURL);
                    strZipPath = System.IO.Path.Combine(strApplicationStartPath, string.Format("UPDATA\\{0}", strFileName));

                    WebClient objWebClient = new WebClient();
                    WriteRunLog(string.Format("下载升级包[{0}]-开始：", strFileName));
                    // DownloadFile is synchronous and returns only after the file has been written
                    // or an exception has been thrown.
                    objWebClient.DownloadFile(strURL, strZipPath);
                    objWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                }
                catch (Exception ex)
                {
                    // A failed download is logged and the method returns without attempting
                    // extraction.
                    WriteRunLog("下载升级包【异常】：" + ex.Message);
                    return;
                }

                WriteRunLog("下载升级包-完成：");

                // Waits ten seconds before extracting the downloaded archive.
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(10));
                
                // Extracts into UPDATA itself, so folders stored in the archive become the package
                // subfolders that GetUpdataFileList later scans.
                UnZip(strZipPath, Path.GetDirectoryName(strZipPath));
                
            }
        }


        /// <summary>
        /// Performs the same log, ten-second pause and extraction as the end of DownloadFileByURL,
        /// using the shared strZipPath.
        /// </summary>
        private static void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            WriteRunLog("下载升级包-完成：");
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(10));
            UnZip(strZipPath, Path.GetDirectoryName(strZipPath));
        }

        /// <summary>
        /// Each message becomes one line of local time, "--" and the text in log.txt, creating the
        /// file on first use; every error is swallowed so logging can never interrupt an update.
        /// </summary>
        public static void WriteRunLog(string strMessage)
        {
            try
            {
                string strPathFile = Path.Combine(strApplicationStartPath, "log.txt");
                if (!System.IO.File.Exists(strPathFile))
                {
                    StreamWriter objSW = new StreamWriter(strPathFile);
                    objSW.WriteLine(string.Format("{0}--{1}", DateTime.Now.ToString(), strMessage));
                    objSW.Flush();
                    objSW.Close();
                }
                else
                {
                    FileStream fs = new FileStream(strPathFile, FileMode.Append, System.IO.FileAccess.Write);
                    StreamWriter objSW = new StreamWriter(fs);
                    objSW.WriteLine(string.Format("{0}--{1}", DateTime.Now.ToString(), strMessage));
                    objSW.Flush();
                    objSW.Close();
                    fs.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        #region 文件打包与解压缩

        /// <summary>
        /// 文件打包
        /// </summary>        
        public static void DoZip(List<System.IO.FileInfo> filenames, string ZipFileName, int CompressionLevel, int SleepTimer)
        {
            // Adds each file as an entry named only by its file name, so folder structure is lost,
            // then deletes the file from disk; Finish and Close run in finally even when adding
            // fails.
            ZipOutputStream OutputStream = new ZipOutputStream(System.IO.File.Create(ZipFileName));
            try
            {
                OutputStream.SetLevel(CompressionLevel);
                foreach (System.IO.FileInfo value in filenames)
                {
                    System.IO.FileStream fs = null;
                    try
                    {
                        // Files that cannot be opened for read-write, for example because they are
                        // locked, are skipped and not deleted.
                        fs = value.Open(System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
                    }
                    catch
                    {
                        continue;
                    }

                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(value.Name));
                    // The entry time is the earlier of creation and last write, e.g. created 10:00
                    // and last written 09:00 gives 09:00.
                    entry.DateTime = value.CreationTime > value.LastWriteTime ? value.LastWriteTime : value.CreationTime;
                    OutputStream.PutNextEntry(entry);
                    OutputStream.Write(buffer, 0, buffer.Length);
                    fs.Close();
                    value.Delete();
                    // Values of 10 ms or less mean no pause; 50 pauses 50 ms after each file.
                    if (SleepTimer > 10) System.Threading.Thread.Sleep(SleepTimer);
                }
            }
            finally
            {
                OutputStream.Finish();
                OutputStream.Close();
            }
        }
        /// <summary>
        /// 文件打包
        /// </summary>        
        public static void DoZip(List<string> filenames, string ZipFileName, int CompressionLevel, int SleepTimer)
        {
            // Same steps as the FileInfo overload, but each entry is given as a path string.
            ZipOutputStream OutputStream = new ZipOutputStream(System.IO.File.Create(ZipFileName));
            try
            {
                OutputStream.SetLevel(CompressionLevel);
                foreach (string fv in filenames)
                {
                    System.IO.FileInfo value = new System.IO.FileInfo(fv);
                    System.IO.FileStream fs = null;
                    try
                    {
                        fs = value.Open(System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
                    }
                    catch
                    {
                        continue;
                    }

                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(value.Name));
                    entry.DateTime = value.CreationTime > value.LastWriteTime ? value.LastWriteTime : value.CreationTime;
                    OutputStream.PutNextEntry(entry);
                    OutputStream.Write(buffer, 0, buffer.Length);
                    fs.Close();
                    value.Delete();
                    if (SleepTimer > 10) System.Threading.Thread.Sleep(SleepTimer);
                }
            }
            finally
            {
                OutputStream.Finish();
                OutputStream.Close();
            }
        }

        /// <summary>
        /// 文件解压压缩
        /// </summary>        
        public static void UnZip(string ZipFileName, string dPath)
        {
            ZipInputStream s = null;
            try
            {
                s = new ZipInputStream(System.IO.File.OpenRead(ZipFileName));
                // Normalises the target to end with one separator, e.g. "C:\x" becomes "C:\x\".
                string strUnZipDir = Path.GetDirectoryName(dPath + "\\") + "\\";
                if (!Directory.Exists(strUnZipDir))
                {
                    Directory.CreateDirectory(strUnZipDir);
                }
                string strFullRoot = Path.GetFullPath(strUnZipDir);
                byte[] data = new byte[2048];
                int size = 2048;
                ZipEntry theEntry = null;
                FileStream streamWriter = null;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    try
                    {
                        string strPath = Path.GetFullPath(strUnZipDir + theEntry.Name.Replace('/', '\\'));
                        // Entries whose resolved path falls outside the target folder, such as a
                        // name starting with "..\", are skipped.
                        if (!strPath.StartsWith(strFullRoot, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // The parent folder is created first, since archives may list files before
                        // their folders.
                        if (!Directory.Exists(Path.GetDirectoryName(strPath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                        if (theEntry.IsDirectory)
                        {
                            if (!Directory.Exists(strPath))
                                Directory.CreateDirectory(strPath);
                        }
                        else if (theEntry.Name != String.Empty)
                        {
                            streamWriter = System.IO.File.Create(strPath);
                            while (true)
                            {
                                // Copies the current entry in 2048-byte chunks until Read returns
                                // 0 at the end of that entry.
                                size = s.Read(data, 0, data.Length);//读库data的大小
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }

                            }
                            streamWriter.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error on one entry is logged, its file is closed, and extraction
                        // continues with the next entry.
                        WriteRunLog("升级包解压缩【异常-内】：" + ex.Message);
                        if (streamWriter != null) streamWriter.Close();
                    }
                }
                s.Close();
            }
            catch (Exception ex)
            {
                // Errors opening the archive or reading entry headers end the whole extraction
                // after logging.
                WriteRunLog("升级包解压缩【异常】：" + ex.Message);
                if (s != null) s.Close();
            }
        }

        #endregion

        #endregion
  
    }
}
