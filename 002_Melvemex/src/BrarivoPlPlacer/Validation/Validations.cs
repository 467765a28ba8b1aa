using Melvemex.Shared.General.Langerr;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melvemex.Shared.General.Exceptions;

namespace BrarivoPlPlacer.Validation
{

  public class Validations
  {
    /// <summary>
    /// Ctor
    /// </summary>
    public Validations()
    {
      // Creating an instance runs the module check. The checks themselves are static and do not
      // run it.
      ModuleGuard.Instance.Check();
    }

    /// <summary>
    /// Stellt fest, dass die Sammlung leer ist.
    /// </summary>
    /// <param name="col">Die Sammlung</param>
    /// <exception cref="EDaltavoException">Sammlung ist nicht leer</exception>
    public static void IsEmpty(IList col)
    {
      // A null list fails here with the null code 1095499821, not the non-empty code.
      IsNotNull(col);
      // The assertion only reports early. The throw below fires either way, so removing the
      // assertion keeps the failure behaviour.
      DebugCheck.Assert(col.Count == 0);
      if (col.Count > 0)
      {
        throw new EDaltavoException(1095500243, XSeverity.CommandFatal);
      }
    }
    /// <summary>
    /// Stellt fest, dass der String leer ist.
    /// </summary>
    /// <param name="str">Der String</param>
    /// <exception cref="EDaltavoException">String ist nicht leer</exception>
    public static void IsEmpty(string str)
    {
      // Because null is rejected first, the check below can only fail for a string of length 1 or
      // more. The offending string is passed as the message parameter.
      IsNotNull(str);
      DebugCheck.Assert(string.IsNullOrEmpty(str));
      if (!string.IsNullOrEmpty(str))
      {
        throw new EDaltavoException(1095500244, XSeverity.CommandFatal, str);
      }
    }
    /// <summary>
    /// Stellt fest, dass die Werte gleich sind.
    /// </summary>
    /// <param name="strValue">Wert A</param>
    /// <param name="strExpectedValue">Wert B</param>
    /// <exception cref="EDaltavoException">Wert A &lt;&gt; Wert B</exception>
    public static void AreEqual(string strValue, string strExpectedValue)
    {
      // String equality is ordinal and case sensitive. Two nulls count as equal, and null against
      // "" fails.
      DebugCheck.Assert(strValue == strExpectedValue);
      if (strValue != strExpectedValue)
      {
        throw new EDaltavoException(1095500159, XSeverity.CommandFatal, strValue, strExpectedValue);
      }
    }
    /// <summary>
    /// Stellt fest, dass die Werte gleich sind.
    /// </summary>
    /// <param name="dValue">Wert A</param>
    /// <param name="dExpectedValue">Wert B</param>
    /// <exception cref="EDaltavoException">Wert A &lt;&gt; Wert B</exception>
    public static void AreEqual(double dValue, double dExpectedValue)
    {
      // Exact comparison with no tolerance. 0.1+0.2 against 0.3 throws, and NaN against NaN also
      // throws because NaN never equals itself.
      DebugCheck.Assert(dValue == dExpectedValue);
      if (dValue != dExpectedValue)
      {
        throw new EDaltavoException(1095500157, XSeverity.CommandFatal, dValue, dExpectedValue);
      }
    }
    /// <summary>
    /// Stellt fest, dass die Werte gleich sind.
    /// </summary>
    /// <param name="iValue">Wert A</param>
    /// <param name="iExpectedValue">Wert B</param>
    /// <exception cref="EDaltavoException">Wert A &lt;&gt; Wert B</exception>
    public static void AreEqual(int iValue, int iExpectedValue)
    {
      DebugCheck.Assert(iValue == iExpectedValue);
      if (iValue != iExpectedValue)
      {
        throw new EDaltavoException(1095500158, XSeverity.CommandFatal, iValue, iExpectedValue);
      }
    }
    /// <summary>
    /// Stellt fest, dass der bestimmte boolsche Ausdruck false gibt.
    /// </summary>
    /// <param name="bValue">bool</param>
    /// <exception cref="EDaltavoException">bool true</exception>
    public static void False([MarshalAs(UnmanagedType.U1)] bool bValue)
    {
      // MarshalAs U1 keeps the bool one byte wide for native callers.
      DebugCheck.Assert(!bValue);
      if (bValue)
      {
        throw new EDaltavoException(1095500245, XSeverity.CommandFatal);
      }
    }
    /// <summary>
    /// Stellt fest, dass der maximale Wert größer ist als der minimale Wert.
    /// </summary>
    /// <param name="dMin">Wert min</param>
    /// <param name="dMax">Wert max</param>
    /// <exception cref="EDaltavoException">Wert außerhalb des Bereichs</exception>
    public static void Greater(double dMin, double dMax)
    {
      // The argument order is min first, max second, and the test is strict. Greater(2, 2) throws.
      // If either value is NaN the comparison is false and no exception is thrown.
      DebugCheck.Assert(dMax > dMin);
      if (dMax <= dMin)
      {
        throw new EDaltavoException(1095500227, XSeverity.CommandFatal, dMin, dMax);
      }
    }
    /// <summary>
    /// Stellt fest, dass der maximale Wert größer ist als der minimale Wert.
    /// </summary>
    /// <param name="iMin">Wert min</param>
    /// <param name="iMax">Wert max</param>
    /// <exception cref="EDaltavoException">Wert außerhalb des Bereichs</exception>
    public static void Greater(int iMin, int iMax)
    {
      DebugCheck.Assert(iMax > iMin);
      if (iMax <= iMin)
      {
        throw new EDaltavoException(1095500228, XSeverity.CommandFatal, iMin, iMax);
      }
    }
    /// <summary>
    /// Stellt fest, dass der maximale Wert größer oder gleich dem minimalen Wert ist.
    /// </summary>
    /// <param name="dMin">Wert min</param>
    /// <param name="dMax">Wert max</param>
    /// <exception cref="EDaltavoException">Wert außerhalb des Bereichs</exception>
    public static void GreaterOrEqual(double dMin, double dMax)
    {
      // Equal values pass here. GreaterOrEqual(2, 2) is fine, while (3, 2) throws with both values
      // as parameters.
      DebugCheck.Assert(dMax >= dMin);
      if (dMax < dMin)
      {
        throw new EDaltavoException(1095500229, XSeverity.CommandFatal, dMin, dMax);
      }
    }
    /// <summary>
    /// Stellt fest, dass der maximale Wert größer oder gleich dem minimalen Wert ist.
    /// </summary>
    /// <param name="iMin">Wert min</param>
    /// <param name="iMax">Wert max</param>
    /// <exception cref="EDaltavoException">Wert außerhalb des Bereichs</exception>
    public static void GreaterOrEqual(int iMin, int iMax)
    {
      DebugCheck.Assert(iMax >= iMin);
      if (iMax < iMin)
      {
        throw new EDaltavoException(1095500230, XSeverity.CommandFatal, iMin, iMax);
      }
    }
    /// <summary>
    /// Stellt fest, dass der bestimmte Wert im Bereich vorhanden ist.
    /// </summary>
    /// <param name="dMin">Wert min</param>
    /// <param name="dMax">Wert max</param>
    /// <param name="dValue">Wert</param>
    /// <exception cref="EDaltavoException">Wert außerhalb des Bereichs</exception>
    public static void InRange(double dMin, double dMax, double dValue)
    {
      // Both bounds are inclusive. InRange(0, 10, 10) passes and (0, 10, 10.0001) throws. A NaN
      // value or bound makes both tests false, so it passes.
      DebugCheck.Assert(dValue >= dMin && dValue <= dMax);
      // If dMin > dMax, no value can satisfy both sides, so every call throws.
      if (dValue < dMin || dValue > dMax)
      {
        throw new EDaltavoException(1095500232, XSeverity.CommandFatal, dMin, dMax, dValue);
      }
    }
    /// <summary>
    /// Stellt fest, dass der bestimmte Wert im Bereich vorhanden ist.
    /// </summary>
    /// <param name="iMin">Wert min</param>
    /// <param name="iMax">Wert max</param>
    /// <param name="iValue">Wert</param>
    /// <exception cref="EDaltavoException">Wert außerhalb des Bereichs</exception>
    public static void InRange(int iMin, int iMax, int iValue)
    {
      DebugCheck.Assert(iValue >= iMin && iValue <= iMax);
      // Inclusive bounds as for the double overload. InRange(1, 3, 0) throws, and (1, 3, 3)
      // passes.
      if (iValue < iMin || iValue > iMax)
      {
        throw new EDaltavoException(1095500233, XSeverity.CommandFatal, iMin, iMax, iValue);
      }
    }

    /// <summary>
    /// Stellt fest, dass der Wert kleiner als der bestimmte Wert ist.
    /// </summary>
    /// <param name="dBase">Wert base</param>
    /// <param name="dValue">Wert</param>
    /// <exception cref="EDaltavoException">Wert ist nicht kleiner als der Wert base</exception>
    public static void Less(double dBase, double dValue)
    {
      // Note the order: the limit comes first and the tested value second. Less(5, 4) passes, and
      // Less(5, 5) throws.
      DebugCheck.Assert(dValue < dBase);
      if (dValue >= dBase)
      {
        throw new EDaltavoException(1095500255, XSeverity.CommandFatal, dBase, dValue);
      }
    }

    /// <summary>
    /// Stellt fest, dass der Wert kleiner als der bestimmte Wert ist.
    /// </summary>
    /// <param name="iBase">Wert base</param>
    /// <param name="iValue">Wert</param>
    /// <exception cref="EDaltavoException">Wert ist nicht kleiner als der Wert base</exception>
    public static void Less(int iBase, int iValue)
    {
      DebugCheck.Assert(iValue < iBase);
      if (iValue >= iBase)
      {
        throw new EDaltavoException(1095500256, XSeverity.CommandFatal, iBase, iValue);
      }
    }

    /// <summary>
    /// Stellt fest, dass der Wert kleiner oder gleich als der bestimmte Wert ist.
    /// </summary>
    /// <param name="dBase">Wert base</param>
    /// <param name="dValue">Wert</param>
    /// <exception cref="EDaltavoException">Wert ist nicht kleiner oder gleich als der Wert base</exception>
    public static void LessOrEqual(double dBase, double dValue)
    {
      // Equal values pass. LessOrEqual(5, 5) is fine, and (5, 6) throws with base then value as
      // parameters.
      DebugCheck.Assert(dValue <= dBase);
      if (dValue > dBase)
      {
        throw new EDaltavoException(1095500257, XSeverity.CommandFatal, dBase, dValue);
      }
    }

    /// <summary>
    /// Stellt fest, dass der Wert kleiner oder gleich als der bestimmte Wert ist.
    /// </summary>
    /// <param name="iBase">Wert base</param>
    /// <param name="iValue">Wert</param>
    /// <exception cref="EDaltavoException">Wert ist nicht kleiner oder gleich als der Wert base</exception>
    public static void LessOrEqual(int iBase, int iValue)
    {
      DebugCheck.Assert(iValue <= iBase);
      if (iValue > iBase)
      {
        throw new EDaltavoException(1095500258, XSeverity.CommandFatal, iBase, iValue);
      }
    }
    /// <summary>
    /// Prüft die angegebene Anzahl Elemente.
    /// </summary>
    /// <param name="iMaxCount">Anzahl Elemente der Sammlung.</param>
    public static void CheckCount(int iMaxCount)
    {
      // This forwards to the shared collection check without testing anything itself.
      CollectionCheck.Current.MaxCount(
        iMaxCount);
    }
    /// <summary>
    /// Stellt fest, dass die Sammlung nicht leer ist.
    /// </summary>
    /// <param name="col">Die Sammlung</param>
    /// <exception cref="EDaltavoException">Sammlung ist leer</exception>
    public static void IsNotEmpty(IList col)
    {
      // Null is reported with the null code before emptiness is tested.
      IsNotNull(col);
      DebugCheck.Assert(col.Count > 0);
      if (col.Count == 0)
      {
        throw new EDaltavoException(1095500248, XSeverity.CommandFatal);
      }
    }
    /// <summary>
    /// Stellt fest, dass der String nicht leer ist.
    /// </summary>
    /// <param name="str">Der String</param>
    /// <exception cref="EDaltavoException">String ist leer</exception>
    public static void IsNotEmpty(string str)
    {
      // After the null check this only catches "". A string of spaces counts as not empty and
      // passes.
      IsNotNull(str);
      DebugCheck.Assert(!string.IsNullOrEmpty(str));
      if (string.IsNullOrEmpty(str))
      {
        throw new EDaltavoException(1095500249, XSeverity.CommandFatal);
      }
    }
    /// <summary>
    /// Stellt fest, dass der bestimmte Wert null ist.
    /// </summary>
    /// <param name="obj">Wert</param>
    /// <exception cref="EDaltavoException">Wert ist ungleich null</exception>
    public static void IsNull(object obj)
    {
      // The non-null object itself becomes the message parameter.
      DebugCheck.Assert(obj == null);
      if (obj != null)
      {
        throw new EDaltavoException(1095500251, XSeverity.CommandFatal, obj);
      }
    }

    #region public static void IsOfType(Type aType, object obj)
    /// <summary>
    /// Stellt fest, dass der bestimmte Wert den Typ hat .
    /// </summary>
    /// <param name="aType">Typ</param>
    /// <param name="obj">object</param>
    /// <exception cref="EDaltavoException">Wert-Typ ist nicht gleich</exception>
    public static void IsOfType(Type aType, object obj)
    {
      // Both arguments must be non-null, otherwise the null code is thrown before any type
      // comparison.
      IsNotNull(aType);
      IsNotNull(obj);
      // GetType gives the runtime type. Only an exact match passes, so a derived class or an
      // implemented interface passed as aType throws. The parameters are the two short type names.
      Type objType = obj.GetType();
      DebugCheck.Assert(aType == objType);
      if (aType != objType)
      {
        throw new EDaltavoException(1095500247, XSeverity.CommandFatal, aType.Name, objType.Name);
      }
    }
    #endregion public static void IsOfType(Type aType, object obj)

    #region public static void IsNotNull(object obj, string strSystemObject)
    /// <summary>
    /// Stellt fest, dass der bestimmte Wert nicht null ist.
    /// </summary>
    /// <param name="obj">Wert</param>
    /// <param name="strSystemObject">System object</param>
    /// <exception cref="EDaltavoException">Wert ist null</exception>
    public static void IsNotNull(object obj, string strSystemObject)
    {
      DebugCheck.Assert(obj != null);
      if (obj == null)
      {
        // The caller's name for the object is the only parameter, so the message can say which
        // object was missing.
        throw new EDaltavoException(1095500250, XSeverity.CommandFatal, strSystemObject);
      }
    }
    #endregion

    #region public static void IsNotNull(object obj)
    /// <summary>
    /// Stellt fest, dass der bestimmte Wert nicht null ist.
    /// </summary>
    /// <param name="obj">Wert</param>
    /// <exception cref="EDaltavoException">Wert ist null</exception>
    public static void IsNotNull(object obj)
    {
      DebugCheck.Assert(obj != null);
      if (obj == null)
      {
        // No parameter is passed, so this message cannot name the missing value. Use the
        // two-argument overload where that matters.
        throw new EDaltavoException(1095499821, XSeverity.CommandFatal);
      }
    }
    #endregion

    #region public static void True([MarshalAs(UnmanagedType.U1)]bool bValue)
    /// <summary>
    /// Stellt fest, dass der bestimmte boolsche Ausdruck true gibt.
    /// </summary>
    /// <param name="bValue">bool</param>
    /// <exception cref="EDaltavoException">bool false</exception>
    public static void True([MarshalAs(UnmanagedType.U1)] bool bValue)
    {
      // The failure carries no parameter. The code alone identifies it as a failed true-check.
      DebugCheck.Assert(bValue);
      if (!bValue)
      {
        throw new EDaltavoException(1095500253, XSeverity.CommandFatal);
      }
    }
    #endregion
  }
}

namespace Melvemex.Shared.General.WebExceptions
{
  /// <summary>
  /// Überträgt Exceptions für Web-Calls
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute()]
  public class EDaltavoWebException
  {
    /// <summary>
    /// These fields back the DataMember properties. Only the properties are serialized, because the
    /// attributes sit on the properties.
    /// </summary>
    protected System.Collections.Generic.List<object> _parameterList;
    protected int _iDtoId;
    protected int _iCode;
    protected string _strKey;
    protected int _iSeverity;
    protected int _iFlags;
    protected string _strMessage;
    protected System.Collections.Generic.List<EDaltavoWebException> _exceptionCollection;

    #region public EDaltavoWebException(Exception exception, int dtoId)
    /// <summary>
    /// CTor
    /// </summary>
    /// <param name="exception">exception</param>
    /// <param name="iDtoId">Dto Id</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EDaltavoWebException(Exception exception, int iDtoId)
    {
      // Every constructor runs this check before touching any field.
      BrarivoPlPlacer.Validation.ModuleGuard.Instance.Check();
      // A null exception yields a record with code 0 and empty lists rather than throwing.
      if (exception != null)
      {
        // The check is for the exact type, so a class derived from EDaltavoException skips this
        // branch. It is recorded by the generic branch below under code 1095500216, without its
        // own code, key, severity or flags.
        if (exception.GetType() == typeof(EDaltavoException))
        {
          EDaltavoException e =
            exception as EDaltavoException;
          if (e != null)
          {
            _iCode = e.ErrorCode;
            _strMessage = e.Message;
            _strKey = e.ErrorCodeString;
            // Severity and flags are sent as plain ints, so both sides must agree on the enum
            // values.
            _iSeverity = (int)e.ErrorServerity;
            _iFlags = (int)e.ErrorFlags;
            _iDtoId = iDtoId;
            // Parameters are copied in index order 0 to Count-1. Receivers that format the message
            // by position rely on this order.
            for (int i = 0; i < e.Count; i++)
            {
              Parameters.Add(e.Parameter(i));
            }

            if (e.InnerException != null)
            {
              // Inner records are always built with DtoId -1. Only the outermost record carries
              // the caller's iDtoId.
              InnerExceptions.Add(new EDaltavoWebException(e.InnerException, -1));
            }
          }
        }
        else
        {
          // For a foreign exception only the code and its message travel as the first parameter.
          // Severity, flags, key and Message stay at their defaults.
          _iCode = 1095500216;
          Parameters.Add(exception.Message);
          // Source and stack trace go into a separate inner record with the same code, so the
          // outer record's only parameter is the message.
          EDaltavoWebException oWebException = new EDaltavoWebException(1095500216);
          oWebException.Parameters.Add(exception.Source + Environment.NewLine + exception.StackTrace);
          InnerExceptions.Add(oWebException);
        }

        // This step runs for the generic branch only, so any inner exception of an exception not
        // handled above is also converted and appended to InnerExceptions.
        if (exception.InnerException != null && exception.GetType() != typeof(EDaltavoException))
        {
          EDaltavoWebException innerWebException = new EDaltavoWebException(exception.InnerException, -1);
          InnerExceptions.Add(innerWebException);
        }
      }
    }
    #endregion

    #region public EDaltavoWebException(Exception e, int iCode, List<Object> parameterList)
    /// <summary>
    /// Ctor EDaltavoWebException
    /// </summary>
    /// <param name="e">Exception</param>
    /// <param name="iCode">Code</param>
    /// <param name="parameterList">Parameterliste</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EDaltavoWebException(System.Exception e, int iCode, System.Collections.Generic.List<object> parameterList)
    {
      BrarivoPlPlacer.Validation.ModuleGuard.Instance.Check();
      // The caller's list is stored by reference, so later changes to that list show up in this
      // record. Parameter e is not read.
      _parameterList = parameterList;
      _iCode = iCode;
      // Severity is set to 1 here no matter what e holds.
      _iSeverity = 1;
    }
    #endregion

    #region public EDaltavoWebException(int iCode, XSeverity severity, List<Object> parameterList)
    /// <summary>
    /// Ctor EDaltavoWebException
    /// </summary>
    /// <param name="iCode">Code</param>
    /// <param name="severity">Severity</param>
    /// <param name="parameterList">Parameterliste</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EDaltavoWebException(System.Int32 iCode, XSeverity severity, System.Collections.Generic.List<object> parameterList)
    {
      BrarivoPlPlacer.Validation.ModuleGuard.Instance.Check();
      // The list is stored by reference, the same as in the other list constructors.
      _parameterList = parameterList;
      _iCode = iCode;
      _iSeverity = (System.Int32)severity;
    }
    #endregion

    #region public EDaltavoWebException(int iCode, List<Object> parameterList)
    /// <summary>
    /// Ctor EDaltavoWebException
    /// </summary>
    /// <param name="iCode">Code</param>
    /// <param name="parameterList">Parameterliste</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EDaltavoWebException(int iCode, List<object> parameterList)
    {
      BrarivoPlPlacer.Validation.ModuleGuard.Instance.Check();
      // A null parameterList is allowed. The Parameters getter replaces it with an empty list on
      // first read.
      _parameterList = parameterList;
      _iCode = iCode;
      _iSeverity = 1;
    }
    #endregion
    
    #region public EDaltavoWebException(int iCode)
    /// <summary>
    /// Ctor EDaltavoWebException
    /// </summary>
    /// <param name="iCode">Code</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EDaltavoWebException(Int32 iCode)
    {
      BrarivoPlPlacer.Validation.ModuleGuard.Instance.Check();
      _iCode = iCode;
      _iSeverity = 1;
    }
    #endregion

    #region public EDaltavoWebException()
    /// <summary>
    /// Ctor ohne Parameter, brauchen wir für DataContract
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EDaltavoWebException()
    {
      BrarivoPlPlacer.Validation.ModuleGuard.Instance.Check();
    }
    #endregion 

    #region public int Code (Property)
    /// <summary>
    /// Internal Code
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Code
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _iCode; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _iCode = value; }
    }
    #endregion

    #region public int DtoId (Property)
    /// <summary>
    /// DtoId
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int DtoId
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _iDtoId; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _iDtoId = value; }
    }
    #endregion

    #region public int Flags (Property)
    /// <summary>
    /// Flags für Exceptions
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Flags
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _iFlags;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        _iFlags = value;
      }
    }
    #endregion
    
    #region public List<EDaltavoWebException> InnerExceptions (Property)
    /// <summary>
    /// innere Exceptions
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Collections.Generic.List<EDaltavoWebException> InnerExceptions
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // DataContract deserialization does not run constructors, so after a round trip this field
        // can be null. Creating the list here means the getter never returns null, even after the
        // setter is given null.
        if (_exceptionCollection == null)
        {
          _exceptionCollection = new System.Collections.Generic.List<EDaltavoWebException>();
        }
        return _exceptionCollection;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _exceptionCollection = value; }
    }
    #endregion

    #region public string Key(Property)
    /// <summary>
    /// Key
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Key
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _strKey; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _strKey = value; }
    }
    #endregion

    #region public string Message (Property)
    /// <summary>
    /// Message
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Message
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return _strMessage; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _strMessage = value; }
    }
    #endregion

    #region public List<Object> Parameters (Property)
    /// <summary>
    /// Parameterliste
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Collections.Generic.List<object> Parameters
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Same lazy creation as InnerExceptions. Parameters never returns null to readers, and Add
        // on it is always safe.
        if (_parameterList == null)
        {
          _parameterList = new List<object>();
        }
        return _parameterList;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { _parameterList = value; }
    }
    #endregion

    #region public int Severity (Property)
    /// <summary>
    /// Severity
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Severity
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _iSeverity;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        _iSeverity = value;
      }
    }
    #endregion

  }
}
