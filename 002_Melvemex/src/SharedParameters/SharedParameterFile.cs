/*
 * Lazily builds a single instance that hands out a temporary file holding the text returned by
 * SharedParameterFileContent. GetFile and GetSharedParameterFile return the same cached FileInfo
 * until that file is gone from disk, then write a new temp file. Cleanup deletes the last file
 * handed out and ignores any error.
 */
using System.IO;

namespace SharedParameters
{
    public class SharedParameterFile
    {
        private static SharedParameterFile instance;

        private System.IO.FileInfo file;

        public static SharedParameterFile GetInstance()
        {
            if (instance == null)
            {
                instance = new SharedParameterFile();
            }
            return instance;
        }

        public System.IO.FileInfo GetFile()
        {
            // Checking the disk as well as the field means a file removed by Cleanup or by
            // anything else gets replaced with a new temp path.
            if (file == null || !System.IO.File.Exists(file.FullName))
            {
                file = CreateFile();
            }
            return file;
        }

        private SharedParameterFile()
        {
        }

        public System.IO.FileInfo GetSharedParameterFile()
        {
            return GetFile();
        }

        public void Cleanup()
        {
            DeleteFile(file);
        }

        private System.IO.FileInfo CreateFile()
        {
            // GetTempFileName makes an empty uniquely named file, which CreateText then
            // overwrites.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.IO.Path.GetTempFileName());
            using (System.IO.StreamWriter streamWriter = System.IO.File.CreateText(fileInfo.FullName))
            {
                streamWriter.Write(Melvemex.MiriNor.Shared.Revit.BL.General.Properties.Resources.SharedParameterFileContent());
                streamWriter.Close();
            }
            return fileInfo;
        }

        private void DeleteFile(System.IO.FileInfo fileToDelete)
        {
            if (fileToDelete != null && fileToDelete.Exists)
            {
                try
                {
                    fileToDelete.Delete();
                }
                catch
                {
                }
            }
        }
    }
}
