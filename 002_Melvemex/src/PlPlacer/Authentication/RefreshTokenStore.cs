/*
 * Keeps one refresh token in memory and mirrors it to a one-line text file in a subfolder of the
 * user's local application data folder. The getter loads the file lazily on first read. The setter
 * writes the file only when the value changes. File errors are swallowed when reading and when
 * writing.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using PlPlacer.Runtime;
using PlPlacer.Authentication.Storage;
namespace PlPlacer.Authentication
{
    internal class RefreshTokenStore : IRefreshTokenStore, TokenStorage.IRefreshTokenStorage
    {
        private readonly string _fileName;
        private bool _isLoaded;
        /// <summary>
        /// Starts as string.Empty and is replaced only by a successful Load or by the setter.
        /// </summary>
        private string _refreshToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshTokenStore"/> class.
        /// </summary>
        /// <param name="fileName">نام فایل ذخیره‌سازی.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RefreshTokenStore(string fileName)
        {
            RuntimeGuard.Initialize();
            _refreshToken = string.Empty;
            // Null and empty names both throw ArgumentNullException, so _fileName is never empty.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(EncodedStrings.Get(218442));
            }
            _fileName = fileName;
        }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        public string RefreshToken 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!_isLoaded)
                {
                    Load();
                }

                return _refreshToken;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(EncodedStrings.Get(218462));
                }
                
                // The comparison is against the in-memory value, which may not have been loaded
                // yet. Before any read it is string.Empty, so setting "" first writes nothing,
                // while any other value is saved.
                if (!value.Equals(_refreshToken, StringComparison.CurrentCulture))
                {
                    _refreshToken = value;
                    Save();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFilePath()
        {
            // Recomputed on every Load and Save. The directory is created here when missing, so
            // Save can open the file directly.
            var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), EncodedStrings.Get(1658));
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return Path.Combine(directory, _fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Load()
        {
            var filePath = GetFilePath();
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader streamReader = new StreamReader(filePath))
                    {
                        // ReadLine returns only the first line, and null for an empty file, in
                        // which case the getter returns null.
                        _refreshToken = streamReader.ReadLine();
                    }
                }
                catch
                {
                }
            }

            // Set outside the try, so a missing or unreadable file is not retried on later reads.
            _isLoaded = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Save()
        {
            var filePath = GetFilePath();
            try
            {
                using (StreamWriter streamWriter = new StreamWriter(filePath))
                {
                    streamWriter.WriteLine(_refreshToken);
                }
            }
            catch
            {
            }
        }
    }
} 
