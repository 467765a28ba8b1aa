/*
 * Defines a serializable exception that carries a numeric error code, a severity and up to five
 * parameters, and exposes them through the `IErrorInfo` interface as well as `Exception`. Each
 * constructor stores the code, severity and parameters, then calls `Serialize` to build a coded
 * message string, then walks the call stack to record the thrower's module and IL offset.
 * `Deserialize` can later replace that coded message with one built by `LanguageSingleton`.
 * `StackTrace` and `TopOfStackTrace` are composed on demand from stored values, a linked inner
 * error info, or the live trace. A COM-visible factory lets outside callers build these exceptions
 * with a preset trace.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ExceptionInterop;
using Melvemex.Shared.General.Exceptions;
using Melvemex.Shared.General.Langerr;
using Melvemex.Shared.General.LanguageSystem;
using StringProtection;
using IExceptionInfo = ErrorInterop.IErrorInfo;
namespace Melvemex.Shared.General.Exceptions
{
    /// <summary>
    /// The numeric code is what `Serialize`, `ErrorKey`, `IsTechnical` and `GetDaltavoException`
    /// all read. The string code set through `SetErrorCode(string)` is only returned by
    /// `ErrorCodeString`.
    /// </summary>
    [System.Serializable]
    public class EDaltavoException:
        Exception,
        IExceptionInfo
    {
        /// <summary>
        /// May be null, for example after the constructor that takes only an error code; every
        /// reader checks for null before indexing.
        /// </summary>
        protected object[] _parameterList;
        /// <summary>
        /// Returns 0 for a null list, otherwise the array length, including any null entries.
        /// </summary>
        public int Count
        {
            get
            {
                int iCount = 0;
                if (_parameterList != null)
                {
                    iCount = _parameterList.Length;
                }
                return iCount;
            }
        }
        protected int    _iErrorCode;
        protected string _strErrorCode;
        public virtual int ErrorCode
        {
            get
            {
                return _iErrorCode;
            }
        }
        public string ErrorCodeString
        {
            get
            {
                return _strErrorCode;
            }
        }
        protected  int    _iErrorSeverity;
        protected  int    _iErrorFlags;
        /// <summary>
        /// Holds the coded text from `Serialize` until `Deserialize` overwrites it with the text
        /// built by `LanguageSingleton`; `Message` returns whichever was written last.
        /// </summary>
        protected  string _strMessage;
        public int ErrorFlags
        {
            get
            {
                return (_iErrorFlags);
            }
        }
        /// <summary>
        /// Derived from the numeric code on each read, so a later `SetErrorCode(int)` changes the
        /// key too.
        /// </summary>
        public string ErrorKey
        {
            get
            {
                return(ErrorCodeInfo.GetLanguageKey(ErrorCode));
            }
        }
        /// <summary>
        /// Setting this does not rebuild `_strMessage`, so the severity tag written by `Serialize`
        /// keeps the old value until `Serialize` runs again.
        /// </summary>
        public int ErrorServerity
        {
            get
            {
                return _iErrorSeverity;
            }
            set
            {
                _iErrorSeverity = value;
            }
        }

        public virtual bool IsTechnical
        {
            get
            {
                return (ErrorCodeInfo.IsTechnicalExceptionErrorCode(ErrorCode));
            }
        }
        public override string Message
        {
            get
            {
                return _strMessage;
            }
        }
        /// <summary>
        /// Kept apart from the base `InnerException`. `StackTrace` and `TopOfStackTrace` read only
        /// this field, while `GetDaltavoException` follows this field first and the base property
        /// second.
        /// </summary>
        protected IExceptionInfo _innerException;
        protected string _strStackTrace;
        public virtual int ParameterCount
        {
            get
            {
                return (Count);
            }
        }
        public virtual int Severity
        {
            get
            {
                return (ErrorServerity);
            }
        }
        /// <summary>
        /// This property hides the base one rather than overriding it, so code reading `StackTrace`
        /// through an `Exception` reference, `ToString` included, gets the base trace.
        /// </summary>
        public new string StackTrace
        {
            get
            {
                var stackTrace = this._strStackTrace;
                // A stored trace wins; the runtime trace is used only when none was stored or it
                // is empty.
                if (string.IsNullOrEmpty(stackTrace))
                {
                    stackTrace = base.StackTrace;
                }
                if (_innerException != null)
                {
                    // The inner trace comes first and this exception's own trace last, each after
                    // its own protected header line.
                    stackTrace = ProtectedStrings.Get(17044) + Environment.NewLine + _innerException.StackTrace + Environment.NewLine + Environment.NewLine + ProtectedStrings.Get(17102) + Environment.NewLine + stackTrace;
                }
                return stackTrace;
            }
            set
            {
                _strStackTrace = value;
            }
        }
        /// <summary>
        /// This class has no sub-error infos; `SubErrorInfo` matches this by always returning null,
        /// and both are virtual so derived types can supply their own.
        /// </summary>
        public virtual int SubErrorInfoCount
        {
            get
            {
                return 0;
            }
        }
        protected string _strTopOfStackTrace;
        /// <summary>
        /// Both are filled by `DetermineCallerDetails` during construction and are not written by
        /// `GetObjectData`, so they reset after a serialization round trip.
        /// </summary>
        protected int _iILOffSet;
        protected string _strAssembly;
        /// <summary>
        /// The inner error info's value comes first, then a stored non-empty value, and only then a
        /// string computed from this exception's own trace.
        /// </summary>
        public virtual string TopOfStackTrace
        {
            get
            {
                string strTopOfStackTrace;
                if (_innerException != null)
                {
                    strTopOfStackTrace = _innerException.TopOfStackTrace;
                }
                else if (!string.IsNullOrEmpty(_strTopOfStackTrace))
                {
                    strTopOfStackTrace = _strTopOfStackTrace;
                }
                else
                {
                    // Stays empty when the trace is empty, so the computed result is then an empty
                    // string.
                    var strTopOfStackTrace2 = string.Empty;
                    strTopOfStackTrace = StackTrace;
                    if (!string.IsNullOrEmpty(strTopOfStackTrace))
                    {
                        // The marker search starts at index 4, so a marker within the first four
                        // characters is skipped. For example, a marker found at 60 leaves the
                        // first 60 characters, the opening frame.
                        var iLockValue = strTopOfStackTrace.IndexOf(ProtectedStrings.Get(17150), 4);
                        if (iLockValue >= 0)
                        {
                            strTopOfStackTrace = strTopOfStackTrace.Substring(0, iLockValue);
                            // Only a match past index 0 counts. When the opening frame belongs to
                            // that type, the frame text becomes the span from the first marker up
                            // to the next one, which is the following frame, marker included.
                            if ( strTopOfStackTrace.IndexOf("GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL") > 0)
                            {
                                // `StackTrace` is read again here rather than reusing the cut
                                // string, so offsets into the full trace stay valid.
                                var iLockValue2 = StackTrace.IndexOf(ProtectedStrings.Get(17150), iLockValue + 1);
                                if (iLockValue2 >= 0)
                                {
                                    strTopOfStackTrace = StackTrace.Substring(iLockValue, iLockValue2- iLockValue);
                                }
                            }
                        }
                        // A protected default module name stands in when `DetermineCallerDetails`
                        // recorded none.
                        var strAssebmly = _strAssembly;
                        if (string.IsNullOrEmpty(strAssebmly))
                        {
                            strAssebmly = ProtectedStrings.Get(17162);
                        }
                        var iOffset = Convert.ToString(_iILOffSet);
                        // The key is followed by each non-null parameter, each after its own
                        // separator; null entries leave no trace here, unlike the fixed five slots
                        // in `Serialize`.
                        strTopOfStackTrace2 = ErrorKey;
                        if (_parameterList != null)
                        {
                            for (var index = 0; index < _parameterList.Length; index++)
                            {
                                if (_parameterList[index] != null)
                                {
                                    strTopOfStackTrace2 = strTopOfStackTrace2 + ProtectedStrings.Get(5490) + _parameterList[index];
                                }
                            }
                        }
                        // The composed line joins the key and parameters, the module name, the
                        // frame text and the IL offset between protected separators.
                        strTopOfStackTrace2 = strTopOfStackTrace2 + ProtectedStrings.Get(17184) + strAssebmly + strTopOfStackTrace + ProtectedStrings.Get(17210) + iOffset + ProtectedStrings.Get(17216);
                    }
                    strTopOfStackTrace = strTopOfStackTrace2;
                }
                return strTopOfStackTrace;
            }
            set
            {
                _strTopOfStackTrace = value;
            }
        }

        /// <summary>
        /// Returns null when the list is null or the index is at or past its end.
        /// </summary>
        public virtual object Parameter(int iIndex)
        {
            object oValue = null;
            if (_parameterList != null && iIndex < _parameterList.Length)
            {
                oValue = _parameterList[iIndex];
            }
            return oValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IExceptionInfo SubErrorInfo(int iIndex)
        {
            return null;
        }

        /// <summary>
        /// The order matters: `Serialize` reads `Severity`, so the severity field must be set
        /// first, and `DetermineCallerDetails` counts frames from this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EDaltavoException(
            int iErrorCode,
            XSeverity severity,
            params object[] parameterList)
        {
            _parameterList = parameterList;
            _iErrorCode = iErrorCode;
            _iErrorSeverity = (int)severity;
            _iILOffSet = 0;
            Serialize();
            DetermineCallerDetails();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EDaltavoException(int iErrorCode, params object[] parameterList)
        {
            _parameterList = parameterList;
            _iErrorCode = iErrorCode;
            _iErrorSeverity = (int)XSeverity.XERROR;
            _iILOffSet = 0;
            Serialize();
            DetermineCallerDetails();
        }

        /// <summary>Wraps a caught exception as InnerException (Managers/WorksharingManager).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EDaltavoException(Exception innerException, int iErrorCode, params object[] parameterList)
            : base(null, innerException)
        {
            _parameterList = parameterList;
            _iErrorCode = iErrorCode;
            _iErrorSeverity = (int)XSeverity.XERROR;
            _iILOffSet = 0;
            Serialize();
            DetermineCallerDetails();
        }

        /// <summary>
        /// Leaves the parameter list null, so `Serialize` writes no parameter slots at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EDaltavoException(int iErrorCode)
        {
            _iErrorCode = iErrorCode;
            _iErrorSeverity = (int)XSeverity.XERROR;
            _iILOffSet = 0;
            Serialize();
            DetermineCallerDetails();
        }

        /// <summary>
        /// Restores only the five values written by `GetObjectData` under the same protected keys;
        /// the inner error info, string code, stored traces and caller details start out default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EDaltavoException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
            _parameterList = (object[])info.GetValue(
                ProtectedStrings.Get(16898), typeof(object[]));
            _iErrorCode = (int)info.GetValue(
                ProtectedStrings.Get(16930), typeof(int));
            _iErrorSeverity = (int)info.GetValue(
                ProtectedStrings.Get(16956), typeof(int));
            _iErrorFlags = (int)info.GetValue(
                ProtectedStrings.Get(16990), typeof(int));
            _strMessage = (string)info.GetValue(
               ProtectedStrings.Get(17018), typeof(string));
        }
        /// <summary>
        /// Hands the code and the first five parameters, with missing ones as null, to
        /// `LanguageSingleton`, which may rewrite `_strMessage` through the ref argument.
        /// Parameters past the fifth are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Deserialize()
        {
            object o1 = null;
            object o2 = null;
            object o3 = null;
            object o4 = null;
            object o5 = null;
            if (_parameterList != null)
            {
                int iCount = _parameterList.Length;
                if (iCount > 0)
                {
                    o1 = _parameterList[0];
                }
                if (iCount > 1)
                {
                    o2 = _parameterList[1];
                }
                if (iCount > 2)
                {
                    o3 = _parameterList[2];
                }
                if (iCount > 3)
                {
                    o4 = _parameterList[3];
                }
                if (iCount > 4)
                {
                    o5 = _parameterList[4];
                }
            }
            LanguageSingleton.GetInstance().BuildMessage(ref _strMessage, _iErrorCode, o1, o2, o3, o4, o5);
        }
        /// <summary>
        /// Returns base `Exception.ToString`, which reads the overridden `Message`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getMessage()
        {
            return (ToString());
        }
        /// <summary>
        /// Each key here must match the one read in the deserialization constructor, or that
        /// constructor's `GetValue` calls fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(ProtectedStrings.Get(16898), _parameterList, typeof(Object[]));
            info.AddValue(ProtectedStrings.Get(16930), _iErrorCode, typeof(int));
            info.AddValue(ProtectedStrings.Get(16956), _iErrorSeverity, typeof(int));
            info.AddValue(ProtectedStrings.Get(16990), _iErrorFlags, typeof(int));
            info.AddValue(ProtectedStrings.Get(17018), _strMessage, typeof(string));
        }
        /// <summary>
        /// Checks this exception first, then walks down the chain and returns the first match, or
        /// null when none is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EDaltavoException GetDaltavoException(int iExceptionErrorCode)
        {
            // Each step prefers the linked inner error info and falls back to the base
            // `InnerException`; a link that is not an `EDaltavoException` ends the walk.
            for (EDaltavoException eDaltavoException = this; eDaltavoException != null; eDaltavoException = eDaltavoException._innerException as EDaltavoException ?? eDaltavoException.InnerException as EDaltavoException)
            {
                if (eDaltavoException.ErrorCode == iExceptionErrorCode)
                    return eDaltavoException;
            }
            return null;
        }
        /// <summary>
        /// Builds the coded message as the code (or a placeholder if the code is negative), a
        /// spacer, a severity tag, a spacer, and then five parameter slots when a list exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Serialize()
        {
            if (_iErrorCode >= 0)
                _strMessage = _iErrorCode.ToString();
            else
                _strMessage = ProtectedStrings.Get(17222);
            var strSpacer = ProtectedStrings.Get(17228);
            _strMessage += strSpacer;
            // Any severity outside the four known values gets the default tag.
            switch (Severity)
            {
                case (int)XSeverity.XERROR:
                    _strMessage += ProtectedStrings.Get(17234);
                    break;
                case (int)XSeverity.XWARNING:
                    _strMessage += ProtectedStrings.Get(17240);
                    break;
                case (int)XSeverity.XUSERNOTIFY:
                    _strMessage += ProtectedStrings.Get(17246);
                    break;
                case (int)XSeverity.XFATALERROR:
                    _strMessage += ProtectedStrings.Get(17252);
                    break;
                default:
                    _strMessage += ProtectedStrings.Get(17258);
                    break;
            }
            _strMessage += strSpacer;
            if (_parameterList != null)
            {
                // Always five slots whatever the list length. For example, a two-item list yields
                // two value slots and three slots for missing values, while items past the fifth
                // are left out.
                for (var index = 0; index < 5; index++)
                {
                    var strType = "";
                    var value = "";
                    object oValue = null;
                    // Null entries and indexes past the list keep an empty type name and value.
                    if (index < _parameterList.Length)
                    {
                        oValue = Parameter(index);
                    }
                    if (oValue != null)
                    {
                        strType = Parameter(index).GetType().Name;
                        value = Parameter(index).ToString();
                    }
                    // The value is wrapped in a prefix chosen by its runtime type name; types
                    // matching none of the names fall to the placeholder.
                    if (strType == ProtectedStrings.Get(17264) || strType == ProtectedStrings.Get(17278) || strType == ProtectedStrings.Get(17292))
                    {
                        _strMessage = _strMessage + ProtectedStrings.Get(17306) + value + ProtectedStrings.Get(17216);
                    }
                    else if (strType == ProtectedStrings.Get(17316))
                    {
                        if (string.IsNullOrEmpty(value))
                        {
                            _strMessage += ProtectedStrings.Get(17332);
                        }
                        else
                        {
                            _strMessage = _strMessage + ProtectedStrings.Get(17346) + value + ProtectedStrings.Get(17216);
                        }
                    }
                    else if (strType == ProtectedStrings.Get(17356) || strType == ProtectedStrings.Get(17372))
                    {
                        _strMessage = _strMessage + ProtectedStrings.Get(17388) + value + ProtectedStrings.Get(17216);
                    }
                    else if (strType == ProtectedStrings.Get(17398))
                    {
                        _strMessage = _strMessage + ProtectedStrings.Get(17416) + value + ProtectedStrings.Get(17216);
                    }
                    else
                    {
                        // A placeholder is written, so each slot still takes up a position.
                        _strMessage += ProtectedStrings.Get(17222);
                    }
                    // Spacers go only between slots, four in all.
                    if (index < 4)
                    {
                        _strMessage += strSpacer;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the message from the current numeric code, severity and parameters; the string
        /// code is not part of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetErrorCode(string strErrorCode)
        {
            _strErrorCode = strErrorCode;
            Serialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetErrorCode(int iErrorCode)
        {
            _iErrorCode = iErrorCode;
            Serialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInnerException(EDaltavoException exception)
        {
            _innerException = exception;
        }
        /// <summary>
        /// Does not call `Serialize`, so the coded message keeps the old parameters until it runs
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameters(params object[] parameterList)
        {
            _parameterList = parameterList;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setStackTrace(string strStackTrace)
        {
            _strStackTrace = strStackTrace;
        }
        /// <summary>
        /// Walks the frames from here, finds the first constructor frame, and treats the frame just
        /// after it as the thrower. For a derived exception, that next frame is the derived
        /// constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetermineCallerDetails()
        {
            var stackTrace = new System.Diagnostics.StackTrace();
            var frames = stackTrace.GetFrames();
            var index1 = 0;
            var length = frames.Length;
            while (index1 < length)
            {
                var m0 = frames[index1].GetMethod();
                // A constructor in the last frame has no caller, so the walk goes on and leaves
                // the fields at their defaults.
                if (m0.IsConstructor && index1 < length - 1)
                {
                    var frame1 = frames[index1 + 1];
                    var m1 = frame1.GetMethod();
                    var strType = m1.ReflectedType.FullName;
                    // Calls coming from this type are skipped one frame further, as long as one
                    // exists.
                    if (strType == "GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL")
                    {
                        if (index1 + 2 < length)
                        {
                            frame1 = frames[index1 + 2];
                            m1 = frame1.GetMethod();
                        }
                    }
                    _strAssembly = m1.Module.Name;
                    _iILOffSet = frame1.GetILOffset();
                    break;
                }
                ++index1;
            }   
        }
    }
}
namespace ExceptionInterop
{
    /// <summary>
    /// COM-visible with a fixed GUID and an auto-dual class interface, so COM clients can create
    /// these exceptions by calling it. The object initializer stores traces that then take
    /// precedence over computed ones whenever they are non-empty.
    /// </summary>
    [Guid("8B715497-096F-4b6d-8FFE-96EE17042CA5")]
    [ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class ExceptionInfoFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IExceptionInfo CreateExceptionInfo(
            int errorCode, 
            int severity, 
            object parameter1, 
            object parameter2, 
            object parameter3, 
            object parameter4, 
            object parameter5, 
            string stackTrace,
            string topOfStackTrace)
        {
            // All five parameters are always passed, even when null, so the message always has
            // five parameter slots. The severity is passed to the constructor, so the message
            // built there shows the given severity.
            return new EDaltavoException(errorCode, (XSeverity)severity, new object[] { parameter1, parameter2, parameter3, parameter4, parameter5 }) { StackTrace = stackTrace, TopOfStackTrace = topOfStackTrace, ErrorServerity = severity };
        }
    }
}
