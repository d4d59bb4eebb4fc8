// Stand-in for Xceed Zip for .NET, which no registry serves: reads a zip's items in order through ZipArchive.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Xceed.Zip.ReaderWriter
{
    public class ZipReader
    {
        private readonly IEnumerator<ZipArchiveEntry> entries;
        private Stream current;

        public ZipReader(Stream stream)
        {
            entries = new ZipArchive(stream, ZipArchiveMode.Read).Entries.GetEnumerator();
        }

        public ZipItemLocalHeader ReadItemLocalHeader()
        {
            current?.Dispose();
            if (!entries.MoveNext())
                return null;
            var name = entries.Current.FullName;
            var folder = name.EndsWith("/");
            current = folder ? Stream.Null : entries.Current.Open();
            return new ZipItemLocalHeader { FileName = name, IsFolder = folder };
        }

        public int ReadItemData(byte[] buffer, int offset, int count)
        {
            return current.Read(buffer, offset, count);
        }
    }

    public class ZipItemLocalHeader
    {
        public string FileName { get; set; }
        public bool IsFolder { get; set; }
    }
}

namespace Xceed.FileSystem
{
}

namespace Xceed.Utils
{
}
