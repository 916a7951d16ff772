/*
 * Packs a site folder into an archive while leaving out listed folders and files, unpacks that
 * archive for a target folder, then moves the unpacked tree over the target. The assertions show
 * that unpacking puts the tree in a temprar folder under the target. FileMove then merges that
 * tree into the target and removes temprar. Files the archive lacks stay in place.
 */
using Galdalia.PublishWF.Biz;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Galdalia.PublishWF.Tests
{
    public class FileCommonHelperTests
    {
        [Fact]
        public void PackLeavesOutExclusionsAndUnpackThenMoveReplacesTheTarget()
        {
            // Each run gets its own folder from TestUtil.NewDir, so the site, target and archive
            // paths never clash with another test.
            string root = TestUtil.NewDir();
            string site = Path.Combine(root, "site");
            TestUtil.Write(Path.Combine(site, "index.html"), "new");
            TestUtil.Write(Path.Combine(site, "sub", "page.html"), "page");
            TestUtil.Write(Path.Combine(site, "sub", "cache", "c.tmp"), "cache");
            TestUtil.Write(Path.Combine(site, "bin", "app.dll"), "dll");
            TestUtil.Write(Path.Combine(site, "secret.txt"), "secret");
            string target = Path.Combine(root, "target");
            TestUtil.Write(Path.Combine(target, "index.html"), "old");
            TestUtil.Write(Path.Combine(target, "keep.txt"), "keep");
            string zip = Path.Combine(root, "site.zip");
            // A file already sits at the archive path, so the later unpack succeeds only if
            // packing writes over it.
            File.WriteAllText(zip, "an older archive");

            // The bin entry is written as FilePublishFm writes it: backslashes and a trailing separator.
            var dirs = new List<string> { Path.Combine(site, "sub", "cache"), site + "\\bin\\" };
            // Folder exclusions and file exclusions are passed as separate lists. The two folders
            // use different path forms, so both forms must match during packing.
            FileCommonHelper.CondenseRarOrZip(site, zip, true, "", dirs, new List<string> { Path.Combine(site, "secret.txt") });
            FileCommonHelper.UnRarOrZip(target, zip, true, "");
            // The destination ends with a separator, and the source is the temprar folder that the
            // unpack step filled.
            FileCommonHelper.FileMove(Path.Combine(target, "temprar"), target + Path.DirectorySeparatorChar);

            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "index.html")));
            Assert.Equal("page", File.ReadAllText(Path.Combine(target, "sub", "page.html")));
            // keep.txt is not in the archive but survives, so the move merges into the target
            // instead of clearing it first.
            Assert.True(File.Exists(Path.Combine(target, "keep.txt")));
            Assert.False(Directory.Exists(Path.Combine(target, "sub", "cache")));
            Assert.False(Directory.Exists(Path.Combine(target, "bin")));
            Assert.False(File.Exists(Path.Combine(target, "secret.txt")));
            Assert.False(Directory.Exists(Path.Combine(target, "temprar")));
        }
    }
}
