namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Security.Permissions;

    /// <summary>
    /// Checks whether a method on the call stack carries a particular attribute.
    /// </summary>
    public class CallerAttributeCheck
    {
        public static bool Enabled;

        // Remembers whether the call stack has been checked (done on first call).
        private static bool isChecked;

        // Stores the check result.
        private static bool checkResult;

        /// <summary>
        /// Checks the call stack once and returns the cached result afterwards.
        /// </summary>
        /// <returns>True when a calling method carries the attribute.</returns>
        public static bool IsCalledFromMarkedMethod()
        {
            // The stack is walked only on the first call; later calls return the stored result
            // even when made from other callers.
            if (!isChecked)
            {
                // Set before the walk, so a call made during the walk, or after an exception in
                // it, sees the stored result and does not walk again.
                isChecked = true;
                StackTrace stackTrace = new StackTrace();
                for (int i = 0; i < stackTrace.FrameCount; i++)
                {
                    // Passing true also collects attributes inherited from base members.
                    foreach (object customAttribute in stackTrace.GetFrame(i).GetMethod().GetCustomAttributes(true))
                    {
                        Attribute attr = customAttribute as Attribute;
                        if (attr is null)
                        {
                            continue;
                        }
                        else
                        {
                            // Matching by full type name finds the attribute even when its type
                            // comes from another assembly.
                            if (attr.GetType().FullName.Equals(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16688)))
                            {
                                checkResult = true;
                                return checkResult;
                            }
                        }
                    }
                }
                // Reached only when no frame carries the attribute.
                checkResult = false;
            }
            return checkResult;
        }
    }
}
