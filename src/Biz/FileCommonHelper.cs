using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Galdalia.PublishWF.Biz
{
    /// <summary>
    /// 文件压缩、解压和移动
    /// </summary>
    public static class FileCommonHelper
    {
        /// <summary>
        /// 压缩目录 filesPath 为 zip 文件 rarPathName，排除 excludedir 中的目录和 excludepath 中的文件；
        /// 压缩包内的文件都在顶层目录 temprar 下
        /// </summary>
        public static void CondenseRarOrZip(string filesPath, string rarPathName, bool IsCover, string PassWord, List<string> excludedir, List<string> excludepath)
        {
            if (File.Exists(rarPathName))
            {
                if (!IsCover)
                    return;
                File.Delete(rarPathName);
            }
            string root = FullPath(filesPath);
            List<string> dirs = (excludedir ?? new List<string>()).Select(FullPath).ToList();
            List<string> files = (excludepath ?? new List<string>()).Select(FullPath).ToList();
            using (ZipArchive zip = ZipFile.Open(rarPathName, ZipArchiveMode.Create))
            {
                foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                {
                    if (files.Contains(file) || dirs.Any(d => file.StartsWith(d + Path.DirectorySeparatorChar)))
                        continue;
                    string entryName = "temprar/" + file.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                    zip.CreateEntryFromFile(file, entryName);
                }
            }
        }

        /// <summary>
        /// 解压 rarPathName 到 UnPath，IsCover 时覆盖已有文件
        /// </summary>
        public static void UnRarOrZip(string UnPath, string rarPathName, bool IsCover, string PassWord)
        {
            string root = FullPath(UnPath);
            using (ZipArchive zip = ZipFile.OpenRead(rarPathName))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(root, entry.FullName.Replace('/', Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (entry.Name != "" && (IsCover || !File.Exists(target)))
                        entry.ExtractToFile(target, true);
                }
            }
        }

        /// <summary>
        /// 把 source 下的文件和目录移到 destdir（覆盖已有的），再删除 source
        /// </summary>
        public static void FileMove(string source, string destdir)
        {
            source = FullPath(source);
            destdir = FullPath(destdir);
            Directory.CreateDirectory(destdir);
            foreach (string file in Directory.GetFiles(source))
            {
                string target = Path.Combine(destdir, Path.GetFileName(file));
                if (File.Exists(target))
                    File.Delete(target);
                File.Move(file, target);
            }
            foreach (string dir in Directory.GetDirectories(source))
            {
                FileMove(dir, Path.Combine(destdir, Path.GetFileName(dir)));
            }
            Directory.Delete(source);
        }

        /// <summary>
        /// 完整路径，不带结尾分隔符；"\" 按本机分隔符处理
        /// </summary>
        private static string FullPath(string path)
        {
            return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
