// Stand-in for the WiX v3 Burn engine (burn.exe, a native Windows host that is not available here).
// It implements BootstrapperCore's IBootstrapperEngine the way the managed Engine wrapper calls it:
// it keeps string, numeric and version variables, formats [Name] references, and records every
// request (Detect, Plan, Apply, Quit, Elevate, ...) and log line instead of installing anything.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Burn
{
    public sealed class BurnEngine : IBootstrapperEngine
    {
        const int E_NOTFOUND = unchecked((int)0x80070490);
        const int E_MOREDATA = unchecked((int)0x800700EA);
        const int E_INVALIDARG = unchecked((int)0x80070057);

        readonly Dictionary<string, object> _variables = new Dictionary<string, object>();

        /// <summary>Requests in the order made, e.g. "Detect", "Plan(Install)", "Apply", "Quit(1603)".</summary>
        public List<string> Calls { get; } = new List<string>();

        /// <summary>Log lines as "Level: message".</summary>
        public List<string> LogLines { get; } = new List<string>();

        public object this[string name]
        {
            get { object v; return _variables.TryGetValue(name, out v) ? v : null; }
            set { _variables[name] = value; }
        }

        // Burn substitutes [Name] with the variable's value ("" when undefined) and [\c] with c.
        public string Format(string input)
        {
            return Regex.Replace(input ?? string.Empty, @"\[(\\.|[A-Za-z_][A-Za-z0-9_.]*)\]",
                m => m.Groups[1].Value[0] == '\\' ? m.Groups[1].Value.Substring(1) : AsString(this[m.Groups[1].Value]) ?? string.Empty);
        }

        static string AsString(object value)
        {
            return value is Version ? ((Version)value).ToString(4) : value == null ? null : Convert.ToString(value);
        }

        static int CopyOut(string value, StringBuilder buffer, ref int pcch)
        {
            if (buffer == null || pcch < value.Length + 1)
            {
                pcch = value.Length + 1;
                return E_MOREDATA;
            }
            buffer.Clear().Append(value);
            pcch = value.Length;
            return 0;
        }

        public int GetVariableString(string wzVariable, IntPtr wzValue, ref int pcchValue)
        {
            string value = AsString(this[wzVariable]);
            if (value == null) return E_NOTFOUND;
            if (wzValue == IntPtr.Zero || pcchValue < value.Length + 1)
            {
                pcchValue = value.Length + 1;
                return E_MOREDATA;
            }
            char[] chars = (value + "\0").ToCharArray();
            Marshal.Copy(chars, 0, wzValue, chars.Length);
            pcchValue = value.Length;
            return 0;
        }

        public void SetVariableString(string wzVariable, IntPtr wzValue)
        {
            _variables[wzVariable] = wzValue == IntPtr.Zero ? null : Marshal.PtrToStringUni(wzValue);
        }

        public int GetVariableNumeric(string wzVariable, out long pllValue)
        {
            object value = this[wzVariable];
            pllValue = 0;
            if (value == null) return E_NOTFOUND;
            if (value is long) { pllValue = (long)value; return 0; }
            return long.TryParse(AsString(value), out pllValue) ? 0 : E_INVALIDARG;
        }

        public void SetVariableNumeric(string wzVariable, long llValue) { _variables[wzVariable] = llValue; }

        public int GetVariableVersion(string wzVariable, out long pqwValue)
        {
            Version version = this[wzVariable] as Version;
            pqwValue = 0;
            if (this[wzVariable] == null) return E_NOTFOUND;
            if (version == null && !Version.TryParse(AsString(this[wzVariable]), out version)) return E_INVALIDARG;
            pqwValue = Engine.VersionToLong(version);
            return 0;
        }

        public void SetVariableVersion(string wzVariable, long qwValue) { _variables[wzVariable] = Engine.LongToVersion(qwValue); }

        public int FormatString(string wzIn, StringBuilder wzOut, ref int pcchOut) { return CopyOut(Format(wzIn), wzOut, ref pcchOut); }

        public int EscapeString(string wzIn, StringBuilder wzOut, ref int pcchOut)
        {
            return CopyOut(Regex.Replace(wzIn ?? string.Empty, @"[\[\]{}]", m => "[\\" + m.Value + "]"), wzOut, ref pcchOut);
        }

        public void EvaluateCondition(string wzCondition, out bool pf)
        {
            Calls.Add("EvaluateCondition(" + wzCondition + ")");
            pf = false;
        }

        public void GetPackageCount(out int pcPackages) { pcPackages = 0; }

        public void Log(LogLevel level, string wzMessage) { LogLines.Add(level + ": " + wzMessage); }

        public void Detect(IntPtr hwndParent) { Calls.Add("Detect"); }

        public void Plan(LaunchAction action) { Calls.Add("Plan(" + action + ")"); }

        public void Apply(IntPtr hwndParent) { Calls.Add("Apply"); }

        public void Quit(int dwExitCode) { Calls.Add("Quit(" + dwExitCode + ")"); }

        public int Elevate(IntPtr hwndParent) { Calls.Add("Elevate"); return 0; }

        public void CloseSplashScreen() { Calls.Add("CloseSplashScreen"); }

        public void LaunchApprovedExe(IntPtr hwndParent, string wzApprovedExeForElevationId, string wzArguments, int dwWaitForInputIdleTimeout)
        {
            Calls.Add("LaunchApprovedExe(" + wzApprovedExeForElevationId + " " + wzArguments + ")");
        }

        public void SendEmbeddedError(int dwErrorCode, string wzMessage, int dwUIHint, out int pnResult) { pnResult = 0; }

        public void SendEmbeddedProgress(int dwProgressPercentage, int dwOverallProgressPercentage, out int pnResult) { pnResult = 0; }

        public void SetDownloadSource(string wzPackageOrContainerId, string wzPayloadId, string wzUrl, string wzUser, string wzPassword) { }

        public void SetLocalSource(string wzPackageOrContainerId, string wzPayloadId, string wzPath) { }

        public void SetUpdate(string wzLocalSource, string wzDownloadSource, long qwValue, UpdateHashType hashType, byte[] rgbHash, int cbHash) { }
    }
}
