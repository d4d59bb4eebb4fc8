#:project ../src/Dalletix.Control.Common/Dalletix.Control.Common.csproj
using System.Diagnostics;
using Buttercup.Control.Common.IO;

// Sends Trace output, which Logger writes to, to the console.
Trace.Listeners.Add(new ConsoleTraceListener());
using (var zip = File.OpenRead(args[0]))
{
    ZipUtils.UnzipFiles(zip, new Folder(args[1]));
}

/// <summary>
/// One type serves as both directory and file, so GetFile can reuse GetSubdirectory.
/// </summary>
class Folder : IDirectory, IFile
{
    public string FullName { get; }

    public Folder(string path)
    {
        FullName = path;
    }

    public void Create()
    {
        Directory.CreateDirectory(FullName);
    }

    Stream IFile.Create()
    {
        // Creates parent folders first, so File.Create can make a file in a folder that doesn't
        // exist yet.
        Directory.CreateDirectory(Path.GetDirectoryName(FullName)!);
        return File.Create(FullName);
    }

    public IFile GetFile(string path)
    {
        // Always succeeds, because GetSubdirectory returns a Folder.
        return (IFile)GetSubdirectory(path);
    }

    public IDirectory GetSubdirectory(string path)
    {
        return new Folder(Path.Combine(FullName, path));
    }
}
