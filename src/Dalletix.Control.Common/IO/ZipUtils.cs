using System;
using System.IO;

using Xceed.Zip;
using Xceed.FileSystem;
using Xceed.Utils;
using Xceed.Zip.ReaderWriter;

namespace Buttercup.Control.Common.IO
{
    public static class ZipUtils
    {
        public static void UnzipFiles(Stream data, IDirectory targetDirectory)
        {
            var beginTime = DateTime.Now;

            ZipReader zipReader = new ZipReader(data);
            ZipItemLocalHeader zipEntry = null;

            // Seek to beginning of stream
            data.Seek(0, SeekOrigin.Begin);

            while ((zipEntry = zipReader.ReadItemLocalHeader()) != null)
            {
                if (!IsRelativeEntryName(zipEntry.FileName))
                {
                    Logger.Log("Skipping entry {0}", zipEntry.FileName);
                    if (!zipEntry.IsFolder)
                    {
                        byte[] skipBuffer = new byte[65536];
                        while (zipReader.ReadItemData(skipBuffer, 0, skipBuffer.Length) > 0)
                        {
                        }
                    }
                    continue;
                }

                if (zipEntry.IsFolder)
                {
                    IDirectory newDirectory = targetDirectory.GetSubdirectory(zipEntry.FileName); // Chained path: asdf/asdf/asdf
                    newDirectory.Create();
                }
                else
                {
                    IFile newFile = targetDirectory.GetFile(zipEntry.FileName);
                    UnzipFile(zipReader, newFile);
                }
            }

            var endTime = DateTime.Now;
            var duration = endTime.Subtract(beginTime);
            Logger.Log("Unzip complete in {0} seconds", duration.TotalSeconds);
        }

        private static bool IsRelativeEntryName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return true;
            if (name[0] == '/' || name[0] == '\\' || name.IndexOf(':') >= 0)
                return false;
            foreach (string part in name.Split('/', '\\'))
            {
                if (part == "..")
                    return false;
            }
            return true;
        }

        public static void UnzipFile(ZipReader zipReader, IFile newFile)
        {
            Logger.Log("Extracting file to {0}", newFile.FullName);
            
            using (Stream newFileStream = newFile.Create())
            {
                byte[] buffer = new byte[65536];
                while (true)
                {
                    int readCount = zipReader.ReadItemData(buffer, 0, buffer.Length);

                    if (readCount > 0)
                    {
                        newFileStream.Write(buffer, 0, readCount);
                    }
                    else
                        break;
                }
            }
        }
    }
}
