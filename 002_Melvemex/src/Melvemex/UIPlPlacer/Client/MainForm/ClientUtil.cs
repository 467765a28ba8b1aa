using System;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melvemex.PlPlacer.Shared.Enums;

namespace Melvemex.PlPlacer.UIClient.UL.Util
{
    /// <summary>Writes handled errors of the client layer to a log file in the add-in's application-data folder.</summary>
    public static class ExceptionToFile
    {
        /// <summary>
        /// Appends the time and the full exception text to the named file under
        /// %AppData%\&lt;assembly name&gt;; a failure to write is swallowed, so logging never
        /// replaces the error being handled.
        /// </summary>
        public static void WriteToFile(string fileName, Exception exception)
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Assembly.GetExecutingAssembly().GetName().Name);
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, fileName), DateTime.Now.ToString("o") + Environment.NewLine + exception + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>Parses a product line's module name; empty input and unknown names give None.</summary>
    public static class ModulesHelper
    {
        public static ModuleEnum ParseModuleString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return ModuleEnum.None;
            }

            return Enum.TryParse(value, true, out ModuleEnum module) ? module : ModuleEnum.None;
        }
    }

    /// <summary>
    /// The user groups of the sign-in server that the main form tells apart. Their names are given
    /// by the server and are not in the tree, so neither is known here (null): no claim matches the
    /// contact role.
    /// </summary>
    public sealed class ValidUserGroups
    {
        public static ValidUserGroups Instance { get; } = new ValidUserGroups();

        private ValidUserGroups()
        {
        }

        public string ContactRole { get; }

        public string UserRole { get; }
    }

    /// <summary>Image helpers of the client layer.</summary>
    public static class ImageSourceExtensions
    {
        /// <summary>
        /// Decodes an image stream (png, jpg, bmp, ico) into a frozen bitmap that any thread may
        /// use; the stream is read completely here.
        /// </summary>
        public static ImageSource ToImageSource(this Stream stream) => global::PlPlacer.Imaging.ImageHelper.LoadImage(stream);
    }
}
