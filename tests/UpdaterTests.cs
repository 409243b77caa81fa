using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the built ZENRELINUpdate.exe under mono in a temporary copy of the install folder.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private readonly string strInstall = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));

        public UpdaterTests()
        {
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"), strInstall);
        }

        public void Dispose()
        {
            Directory.Delete(strInstall, true);
        }

        private static void CopyFolder(string strFrom, string strTo)
        {
            Directory.CreateDirectory(strTo);
            foreach (string strDir in Directory.GetDirectories(strFrom))
            {
                CopyFolder(strDir, Path.Combine(strTo, Path.GetFileName(strDir)));
            }
            foreach (string strFile in Directory.GetFiles(strFrom))
            {
                File.Copy(strFile, Path.Combine(strTo, Path.GetFileName(strFile)));
            }
        }

        private void RunUpdater(string strArgument)
        {
            var objInfo = new ProcessStartInfo("mono", "ZENRELINUpdate.exe " + strArgument)
            {
                WorkingDirectory = strInstall,
                UseShellExecute = false
            };
            objInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process objProcess = Process.Start(objInfo))
            {
                Assert.True(objProcess.WaitForExit(60000));
            }
        }

        private string ReadVersion(string strFile, string strXPath)
        {
            var objDoc = new XmlDocument();
            objDoc.Load(Path.Combine(strInstall, "Config", strFile));
            XmlNode objNode = objDoc.SelectSingleNode(strXPath);
            return objNode.Attributes?["Number"]?.Value ?? objNode.InnerText;
        }

        [Fact]
        public void Download_SavesZipUnderUpdata_UnpacksIt_SkipsClimbingEntry()
        {
            byte[] bytZip;
            using (var objStream = new MemoryStream())
            {
                using (var objZip = new ZipArchive(objStream, ZipArchiveMode.Create, true))
                {
                    using (var objWriter = new StreamWriter(objZip.CreateEntry("v2/app.txt").Open()))
                    {
                        objWriter.Write("new");
                    }
                    using (var objWriter = new StreamWriter(objZip.CreateEntry("../escaped.txt").Open()))
                    {
                        objWriter.Write("out");
                    }
                }
                bytZip = objStream.ToArray();
            }

            var objPort = new TcpListener(IPAddress.Loopback, 0);
            objPort.Start();
            int iPort = ((IPEndPoint)objPort.LocalEndpoint).Port;
            objPort.Stop();
            using (var objListener = new HttpListener())
            {
                objListener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", iPort));
                objListener.Start();
                Task objServe = Task.Run(() =>
                {
                    HttpListenerContext objContext = objListener.GetContext();
                    objContext.Response.OutputStream.Write(bytZip, 0, bytZip.Length);
                    objContext.Response.Close();
                });

                RunUpdater(string.Format("http://127.0.0.1:{0}/update.zip", iPort));
                Assert.True(objServe.Wait(1000));
            }

            Assert.Equal(bytZip, File.ReadAllBytes(Path.Combine(strInstall, "UPDATA", "update.zip")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(strInstall, "UPDATA", "v2", "app.txt")));
            Assert.False(File.Exists(Path.Combine(strInstall, "escaped.txt")));
        }

        [Fact]
        public void CopyFile_DeploysListedFiles_RaisesVersion_StartsMainProcess()
        {
            string strPackage = Path.Combine(strInstall, "UPDATA", "v2");
            Directory.CreateDirectory(strPackage);
            File.WriteAllText(Path.Combine(strPackage, "one.dll"), "1");
            File.WriteAllText(Path.Combine(strPackage, "two.txt"), "2");
            File.WriteAllText(Path.Combine(strPackage, "UpdataConfig.xml"),
                "<root version=\"2.0.0.1\">" +
                "<item name=\"one.dll\" path=\"\" type=\"0\"/>" +
                "<item name=\"two.txt\" path=\"Plugins\\Sub\\two.txt\" type=\"1\"/>" +
                "</root>");

            RunUpdater("CopyFile");

            Assert.Equal("1", File.ReadAllText(Path.Combine(strInstall, "one.dll")));
            Assert.Equal("2", File.ReadAllText(Path.Combine(strInstall, "Plugins", "Sub", "two.txt")));
            Assert.Equal("2.0.0.1", ReadVersion("AboutMe.xml", "/root/ProductVersion"));
            Assert.Equal("2.0.0.1", ReadVersion("SysSetting.xml", "/root/BaseInfo/Version"));
            Assert.Contains("启动主进程", File.ReadAllText(Path.Combine(strInstall, "log.txt")));
        }

        [Fact]
        public void CopyFile_TargetNotWritable_KeepsVersion_StillStartsMainProcess()
        {
            string strPackage = Path.Combine(strInstall, "UPDATA", "v2");
            Directory.CreateDirectory(strPackage);
            File.WriteAllText(Path.Combine(strPackage, "two.txt"), "2");
            File.WriteAllText(Path.Combine(strPackage, "UpdataConfig.xml"),
                "<root version=\"2.0.0.1\"><item name=\"two.txt\" path=\"Plugins\\two.txt\" type=\"1\"/></root>");
            // a file stands where the target's folder should be, so the copy fails
            File.WriteAllText(Path.Combine(strInstall, "Plugins"), "");

            RunUpdater("CopyFile");

            Assert.Equal("1.0.0.1", ReadVersion("AboutMe.xml", "/root/ProductVersion"));
            Assert.Contains("启动主进程", File.ReadAllText(Path.Combine(strInstall, "log.txt")));
        }
    }
}
