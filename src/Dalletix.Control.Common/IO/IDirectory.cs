namespace Buttercup.Control.Common.IO
{
    /// <summary>
    /// A folder that hands out files and subfolders by path.
    /// </summary>
    public interface IDirectory
    {
        void Create();
        IFile GetFile(string path);
        IDirectory GetSubdirectory(string path);
    }
}
