using System.IO;

namespace Buttercup.Control.Common.IO
{
    public interface IFile
    {
        string FullName { get; }
        /// <summary>
        /// Creates the file and returns a stream for its contents.
        /// </summary>
        Stream Create();
    }
}
