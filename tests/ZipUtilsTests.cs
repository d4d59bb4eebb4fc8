using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Buttercup.Control.Common.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Buttercup.Control.Common.Tests
{
    [TestClass]
    public class ZipUtilsTests
    {
        /// <summary>
        /// Every Create call goes into one list shared by all children, so the test can check
        /// creation order.
        /// </summary>
        private class Target : IDirectory, IFile
        {
            public List<Target> Created = new List<Target>();
            public MemoryStream Data;
            public string FullName { get; set; }

            public void Create()
            {
                Created.Add(this);
            }

            Stream IFile.Create()
            {
                Create();
                return Data = new MemoryStream();
            }

            public IFile GetFile(string path)
            {
                return (IFile)GetSubdirectory(path);
            }

            public IDirectory GetSubdirectory(string path)
            {
                // FullName is the raw entry path, not joined to a parent, so the assertion
                // compares plain entry names.
                return new Target { FullName = path, Created = Created };
            }
        }

        [TestMethod]
        public void UnzipsSafeItemsInOrderAndSkipsUnsafeOnes()
        {
            // Each 70000-byte payload is larger than 65536 bytes, so a buffered copy has to read
            // more than once.
            var big = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
            var zip = new MemoryStream();
            // Leaving the stream open keeps it readable after the archive is disposed.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (var name in new[] { "../x", "a/", "/x", "a/b.txt", "c:x", "big.bin", "a\\..\\x" })
                {
                    using (var stream = archive.CreateEntry(name).Open())
                    {
                        if (!name.EndsWith("/"))
                            stream.Write(big);
                    }
                }
            }

            var target = new Target();
            ZipUtils.UnzipFiles(zip, target);

            // Entries that climb out of the target or use rooted or drive paths are absent; the
            // rest keep archive order.
            Assert.AreEqual("a/ a/b.txt big.bin", string.Join(" ", target.Created.Select(t => t.FullName)));
            // Index 2 is big.bin, the third item created.
            CollectionAssert.AreEqual(big, target.Created[2].Data.ToArray());
        }
    }
}
