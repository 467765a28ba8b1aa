/*
 * Moves secrets between plain strings, SecureString and protected Base64 text. ToProtectedString
 * takes the UTF-16 bytes of a SecureString through ToBytes, encrypts them with ProtectedData in
 * CurrentUser scope using the shared Entropy bytes, and Base64-encodes the result.
 * FromProtectedString reverses each step and rebuilds a SecureString with ToSecureString. The text
 * can only be read back under the same Windows user and with the same entropy. Each method that
 * copies a SecureString into an unmanaged BSTR zeroes and frees it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Bootstrap;
using Localization;

namespace Credentials
{
    public static class SecureStringExtensions
    {
        /// <summary>
        /// Entropy is set once in the static constructor and is needed for both Protect and
        /// Unprotect. If it changes, text stored earlier can no longer be decrypted.
        /// </summary>
        private static readonly byte[] Entropy;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SecureString FromProtectedString(this string protectedText)
        {
            try
            {
                byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(protectedText), Entropy, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(bytes).ToSecureString();
            }
            catch
            {
                // Any failure, such as invalid Base64, another user's data or different entropy,
                // returns null instead of throwing, so callers must check for null.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToProtectedString(this SecureString value)
        {
            return Convert.ToBase64String(ProtectedData.Protect(value.ToBytes(), Entropy, DataProtectionScope.CurrentUser));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEqualTo(this SecureString first, SecureString second)
        {
            IntPtr ptr = IntPtr.Zero;
            IntPtr ptr2 = IntPtr.Zero;
            // Two null strings count as equal, while exactly one null counts as unequal.
            if (first == null && second == null)
            {
                return true;
            }
            if (first == null || second == null)
            {
                return false;
            }
            try
            {
                ptr = Marshal.SecureStringToBSTR(first);
                ptr2 = Marshal.SecureStringToBSTR(second);
                // The four bytes before a BSTR hold its length in bytes. For "abc" this is 6, so
                // the loop below compares six bytes.
                int length = Marshal.ReadInt32(ptr, -4);
                int length2 = Marshal.ReadInt32(ptr2, -4);
                if (length == length2)
                {
                    for (int i = 0; i < length; i++)
                    {
                        byte b2 = Marshal.ReadByte(ptr, i);
                        byte b3 = Marshal.ReadByte(ptr2, i);
                        if (b2 != b3)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
            finally
            {
                // Each pointer is checked before freeing because the second conversion may not
                // have run. ZeroFreeBSTR clears the unmanaged copy before releasing it.
                if (ptr2 != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(ptr2);
                }
                if (ptr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(ptr);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ToBytes(this SecureString value)
        {
            IntPtr ptr = IntPtr.Zero;
            List<byte> list = new List<byte>();

            // A null or empty SecureString yields an empty array, and no BSTR is allocated.
            if (value != null && value.Length > 0)
            {
                try
                {
                    ptr = Marshal.SecureStringToBSTR(value);
                    // The length is a byte count, so each UTF-16 character adds two bytes,
                    // matching the Encoding.Unicode decoding in FromProtectedString.
                    int length = Marshal.ReadInt32(ptr, -4);

                    for (int i = 0; i < length; i++)
                    {
                        byte item = Marshal.ReadByte(ptr, i);
                        list.Add(item);
                    }
                }
                finally
                {
                    if (ptr != IntPtr.Zero)
                    {
                        Marshal.ZeroFreeBSTR(ptr);
                    }
                }
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SecureString ToSecureString(this string value)
        {
            SecureString secureString = new SecureString();
            string text = value;
            foreach (char c in text)
            {
                secureString.AppendChar(c);
            }
            // The result is made read-only so that callers cannot append to or change the secret
            // after it is built.
            secureString.MakeReadOnly();
            return secureString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToInsecureString(this SecureString value)
        {
            // Null and empty inputs both return null, not an empty string.
            if (value == null || value.Length == 0)
            {
                return null;
            }
            IntPtr intPtr = IntPtr.Zero;
            string result;
            try
            {
                intPtr = Marshal.SecureStringToBSTR(value);
                result = Marshal.PtrToStringBSTR(intPtr);
            }
            finally
            {
                if (intPtr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(intPtr);
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SecureStringExtensions()
        {
            ModuleInitializer.Initialize();
            // The static constructor runs before any method of the class is used, so Entropy is
            // always set before the first Protect or Unprotect call.
            Entropy = Encoding.Unicode.GetBytes(StringTable.Get(68530));
        }
    }
}
