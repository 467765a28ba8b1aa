/*
 * Disposable scope built from a file path and group name.
 */
using System;

namespace SharedParameters
{
    public class SharedParameterScope : IDisposable
    {
        public SharedParameterScope(string filePath, string groupName)
        {
        }

        public void Dispose()
        {
        }
    }
}
