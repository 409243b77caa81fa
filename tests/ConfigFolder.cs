using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A temporary install folder holding a copy of the shipped Config folder; the settings
    /// library is pointed at it for the test's lifetime.
    /// </summary>
    public abstract class ConfigFolder : IDisposable
    {
        protected readonly string strRoot = Path.Combine(Path.GetTempPath(), "cfg" + Guid.NewGuid().ToString("N"));

        protected ConfigFolder()
        {
            string strSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            Directory.CreateDirectory(Path.Combine(strRoot, "Config"));
            foreach (string strFile in Directory.GetFiles(strSource))
            {
                File.Copy(strFile, Path.Combine(strRoot, "Config", Path.GetFileName(strFile)));
            }
            ConfigSetting.ConstObject.strApplicationStartPath = strRoot;
        }

        public void Dispose()
        {
            Directory.Delete(strRoot, true);
        }
    }
}
