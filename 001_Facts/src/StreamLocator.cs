/*
 * Maps each IStreamLocator call onto a direct file-system operation on the given path.
 */
using System.IO;
using VELDATIX.Data.Core;

namespace Facts
{
    public class StreamLocator : IStreamLocator
    {
        public StreamLocator()
        {
        }

        #region IStreamLocator implementation

        public bool IsExists(string path)
        {
            return File.Exists(path);
        }

        public StreamWriter Write(string path, bool append = false)
        {
            return new StreamWriter(path, append);
        }

        public StreamReader Read(string path)
        {
            // Because of OpenOrCreate, reading a path that does not exist creates an empty file
            // instead of throwing.
            return new StreamReader(File.Open(path, FileMode.OpenOrCreate));
        }

        #endregion
    }
}
