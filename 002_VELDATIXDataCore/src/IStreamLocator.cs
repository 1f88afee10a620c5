/*
 * Opens readers and writers by path and checks whether a path exists.
 */
using System.IO;

namespace VELDATIX.Data.Core
{
	public interface IStreamLocator
	{
        StreamWriter Write(string path, bool append=false);

		StreamReader Read(string path);

		bool IsExists(string path);
	}
}
