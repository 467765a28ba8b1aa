using System;
using System.Collections;

using Melvemex.Shared.General.Exceptions;
using Melvemex.Shared.General.Langerr;

using static SPExceptionBasics.DebugAssert;

namespace SPExceptionBasics {
    /// <summary> Expectation checks that throw an EDaltavoException on violation. </summary>
    /// <seealso cref="Melvemex.Shared.General.Exceptions.EDaltavoException"/>
    public class BadPractices {

        #region expect empty

        /// <summary> Expectation: The collection (or enumerable) is empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null collection or enumerable (parameter checking is done). </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEmpty(IList a){
            // Null is rejected first with code 1095500250, so a.Count below is never read on a
            // null reference.
            expectOrThrow_MethodCallingParams(a);

            TRUE(a.Count == 0);
            if(a.Count > 0){
                // No list content goes into the exception; only the code identifies the violation.
                throw new EDaltavoException(1095500243, XSeverity.CommandFatal);
            }
        }

        /// <summary> Expectation: The collection (or enumerable) is empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null collection or enumerable (parameter checking is done). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEmpty(IList a, string bViolationDumpVariables){
            expectOrThrow_MethodCallingParams(a);

            TRUE(a.Count == 0);
            if(a.Count > 0){
                // This throws the same code as the overload without a dump, so the two cases
                // differ only by the extra text.
                throw new EDaltavoException(1095500243, XSeverity.CommandFatal, bViolationDumpVariables);
            }
        }

        /// <summary> Expectation: The collection (or enumerable) is empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null collection or enumerable (parameter checking is done). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEmpty<VARI>(IList a, string bViolationDumpVariables, Func<VARI> dumpVariablesFunc){
            // The dump text is built before the inner call starts, so dumpVariablesFunc runs on
            // every call, including calls where the list is empty and nothing is thrown. A null
            // list is still rejected inside the inner call, with code 1095500250.
            expectEmpty(a, dumpVariablesText(bViolationDumpVariables, dumpVariablesFunc));
        }

        /// <summary> Expectation: The string is empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null string (parameter checking is done). </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEmpty(string a){
            // A null string stops here with code 1095500250, so the IsNullOrEmpty checks below
            // only ever see non-null input. Their null branch is never reached.
            expectOrThrow_MethodCallingParams(a);

            // The TRUE assertion runs before the throw check on every path. The thrown
            // EDaltavoException is the outcome that always applies to the caller.
            TRUE(string.IsNullOrEmpty(a));
            if(!string.IsNullOrEmpty(a)){
                // The offending string is passed along so the diagnostic shows what the caller
                // found instead of the expected empty text.
                throw new EDaltavoException(1095500244, XSeverity.CommandFatal, a);
            }
        }

        /// <summary> Expectation: The string is empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null string (parameter checking is done). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEmpty(string a, string bViolationDumpVariables){
            // As in the single-argument form, null fails here with code 1095500250 before the
            // emptiness test.
            expectOrThrow_MethodCallingParams(a);

            TRUE(string.IsNullOrEmpty(a));
            if(!string.IsNullOrEmpty(a)){
                // The string goes first and the caller's dump text second in the exception
                // arguments.
                throw new EDaltavoException(1095500244, XSeverity.CommandFatal, a, bViolationDumpVariables);
            }
        }

        /// <summary> Expectation: The string is empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null string (parameter checking is done). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEmpty<VARI>(string a, string bViolationDumpVariables, Func<VARI> dumpVariablesFunc){
            // The argument is evaluated first, so dumpVariablesFunc runs whether or not the string
            // is empty. A null string still fails inside the inner call, with code 1095500250
            // rather than 1095500244.
            expectEmpty(a, dumpVariablesText(bViolationDumpVariables, dumpVariablesFunc));
        }
        #endregion


        #region equal

        /// <summary> Expectation: Both strings are equal -> throw exception otherwise. </summary>
        /// <param name="a"> Expected string. </param>
        /// <param name="b"> Actual string. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEqual(string a, string b) {
            // C# string == compares by value and ordinally. Two nulls count as equal, while null
            // and "" do not, so expectEqual(null, "") throws.
            TRUE(a == b);
            if (a != b) {
                throw new EDaltavoException(1095500159, XSeverity.CommandFatal, a, b);
            }
        }

        /// <summary> Expectation: Both numbers are equal -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEqual(double a, double b) {
            // This uses exact double equality, so values that differ only by rounding throw. For
            // example, 0.1 + 0.2 against 0.3 fails. If either value is NaN, a != b is true and the
            // check always throws.
            TRUE(a == b);
            if (a != b) {
                throw new EDaltavoException(1095500157, XSeverity.CommandFatal, a, b);
            }
        }

        /// <summary> Expectation: Both numbers are equal -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectEqual(int a, int b) {
            // The int overload uses code 1095500158, the double overload 1095500157 and the string
            // overload 1095500159, so the code shows which overload failed.
            TRUE(a == b);
            if (a != b) {
                throw new EDaltavoException(1095500158, XSeverity.CommandFatal, a, b);
            }
        }
        #endregion


        /// <summary> Case 1: The actual result isn't null. </summary>
        /// <param name="a"> Object reference (null or non-null). </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectNull(object a) {
            // Any non-null object fails, including an empty string or an empty list. Only a real
            // null reference passes.
            TRUE(a == null);
            if (a != null) {
                // The non-null object itself is handed to the exception so its value can appear in
                // the diagnostic.
                throw new EDaltavoException(
                    1095500251, XSeverity.CommandFatal, a
                );
            }
        }


        /// <summary> Case 1: The actual result isn't null. </summary>
        /// <param name="a"> Object reference (null or non-null). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectNull(object a, string bViolationDumpVariables) {
            TRUE(a == null);
            if (a != null) {
                // This uses the same code as the single-argument form; the dump text is the only
                // addition.
                throw new EDaltavoException(
                    1095500251, XSeverity.CommandFatal, a, bViolationDumpVariables
                );
            }
        }


        /// <summary> Case 1: The actual result isn't null. </summary>
        /// <param name="a"> Object reference (null or non-null). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectNull<VARI>(object a, string bViolationDumpVariables, Func<VARI> dumpVariablesFunc) {
            // The dump text is built before expectNull runs, so dumpVariablesFunc is invoked even
            // when a is null and no exception follows. This differs from the overloads that build
            // the text only inside the throw branch.
            expectNull(a, dumpVariablesText(bViolationDumpVariables, dumpVariablesFunc));
        }


        #region false

        /// <summary> Case 1: The given boolean isn't false. </summary>
        /// <param name="bValue"> Boolean value. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void False(bool bValue) {
            // This passes only for false. The no-dump overload uses code 1095500245 and the
            // delegate overload 1095500246.
            TRUE(! bValue);
            if (bValue) {
                throw new EDaltavoException(
                    1095500245, XSeverity.CommandFatal
                );
            }
        }


        /// <summary> Case 1: The given boolean isn't false. </summary>
        /// <param name="bValue"> Boolean value. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void False<VARI>(bool bValue, Func<VARI> dumpVariablesFunc) {
            TRUE(! bValue);
            if (bValue) {
                // dumpVariablesFunc is called only inside this branch, so a passing check never
                // runs the delegate.
                throw new EDaltavoException(
                    1095500246, XSeverity.CommandFatal,
                    dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        #endregion


        #region <
        /// <summary> Expectation: 'Expected' is less than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLess(double a, double b) {
            // This passes only when the second argument is strictly above the first. For example,
            // (2, 5) passes, while (5, 5) and (6, 5) throw. If either value is NaN, b <= a is
            // false and nothing is thrown.
            TRUE(b > a);
            if (b <= a) {
                throw new EDaltavoException(
                    1095500227, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is less than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLess<VARI>(double a, double b, Func<VARI> dumpVariablesFunc){
            TRUE(b > a);
            if (b <= a) {
                // The delegate dump is built only on violation and is added after both numbers.
                throw new EDaltavoException(
                    1095500227, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        

        /// <summary> Expectation: 'Expected' is less than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLess(int a, int b) {
            // Integers compare exactly. (3, 4) passes and (4, 4) throws with code 1095500228.
            TRUE(b > a);
            if (b <= a) {
                throw new EDaltavoException(
                    1095500228, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is less than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLess<VARI>(int a, int b, Func<VARI> dumpVariablesFunc){
            TRUE(b > a);
            if (b <= a) {
                throw new EDaltavoException(
                    1095500228, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        #endregion


        #region <=
        /// <summary> Expectation: 'Expected' is less than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLessOrEqual(double a, double b) {
            // Equality passes here: (5, 5) and (2, 5) pass, and (6, 5) throws. NaN in either
            // argument makes b < a false, so no exception is raised.
            TRUE(b >= a);
            if (b < a) {
                throw new EDaltavoException(
                    1095500229, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is less than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLessOrEqual<VARI>(double a, double b, Func<VARI> dumpVariablesFunc){
            TRUE(b >= a);
            if (b < a) {
                throw new EDaltavoException(
                    1095500229, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        

        /// <summary> Expectation: 'Expected' is less than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLessOrEqual(int a, int b) {
            // The int form uses code 1095500230 and the double form 1095500229. Otherwise the rule
            // is the same.
            TRUE(b >= a);
            if (b < a) {
                throw new EDaltavoException(
                    1095500230, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is less than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectLessOrEqual<VARI>(int a, int b, Func<VARI> dumpVariablesFunc){
            TRUE(b >= a);
            if (b < a) {
                throw new EDaltavoException(
                    1095500230, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        #endregion


        /// <summary> Expectation: The given number passes the number check. </summary>
        /// <param name="a"> Number to check. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectValidNumber(int a) {
            // The rule for a valid number lives entirely in NumberCheck.Default. This method adds
            // no check and no dump of its own.
            NumberCheck.Default.Verify(a);
        }


        #region >= und <=
        /// <summary> Expectation: 'Actual' is greater than or equal 'Minimum' and less than or equal 'Maximum' -> throw exception otherwise. </summary>
        /// <param name="a"> Minimum. </param>
        /// <param name="b"> Maximum. </param>
        /// <param name="c"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectInRange(double a, double b, double c) {
            // Both bounds are inclusive. With a = 0 and b = 10, the values 0, 10 and 5 pass, while
            // -1 and 11 throw. If a > b, every c throws. A NaN in c passes, because c < a and c >
            // b are both false for NaN.
            TRUE(c >= a && c <= b);
            if (c < a || c > b) {
                // The exception carries the minimum, maximum and actual value in that order.
                throw new EDaltavoException(
                    1095500232, XSeverity.CommandFatal, a, b, c
                );
            }
        }
        /// <summary> Expectation: 'Actual' is greater than or equal 'Minimum' and less than or equal 'Maximum' -> throw exception otherwise. </summary>
        /// <param name="a"> Minimum. </param>
        /// <param name="b"> Maximum. </param>
        /// <param name="c"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectInRange<VARI>(double a, double b, double c, Func<VARI> dumpVariablesFunc){
            TRUE(c >= a && c <= b);
            if (c < a || c > b) {
                throw new EDaltavoException(
                    1095500232, XSeverity.CommandFatal, a, b, c, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }

        /// <summary> Expectation: 'Actual' is greater than or equal 'Minimum' and less than or equal 'Maximum' -> throw exception otherwise. </summary>
        /// <param name="a"> Minimum. </param>
        /// <param name="b"> Maximum. </param>
        /// <param name="c"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectInRange(int a, int b, int c) {
            // This is the int version of the inclusive range test with code 1095500233. Minimum
            // and maximum are not reordered, so a swapped pair rejects every value.
            TRUE(c >= a && c <= b);
            if (c < a || c > b) {
                throw new EDaltavoException(
                    1095500233, XSeverity.CommandFatal, a, b, c
                );
            }
        }
        /// <summary> Expectation: 'Actual' is greater than or equal 'Minimum' and less than or equal 'Maximum' -> throw exception otherwise. </summary>
        /// <param name="a"> Minimum. </param>
        /// <param name="b"> Maximum. </param>
        /// <param name="c"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectInRange<VARI>(int a, int b, int c, Func<VARI> dumpVariablesFunc){
            TRUE(c >= a && c <= b);
            if (c < a || c > b) {
                throw new EDaltavoException(
                    1095500233, XSeverity.CommandFatal, a, b, c, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        #endregion


        #region >
        /// <summary> Expectation: 'Expected' is greater than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreater(double a, double b) {
            // This passes only when the first argument is strictly above the second. For example,
            // (5, 2) passes, while (5, 5) and (2, 5) throw. It mirrors expectLess with the
            // arguments swapped.
            TRUE(b < a);
            if (b >= a) {
                throw new EDaltavoException(
                    1095500255, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is greater than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreater<VARI>(double a, double b, Func<VARI> dumpVariablesFunc){
            TRUE(b < a);
            if (b >= a) {
                throw new EDaltavoException(
                    1095500255, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        

        /// <summary> Expectation: 'Expected' is greater than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreater(int a, int b) {
            // This throws code 1095500256 when b >= a. For example, expectGreater(4, 4) fails.
            TRUE(b < a);
            if (b >= a) {
                throw new EDaltavoException(
                    1095500256, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is greater than 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreater<VARI>(int a, int b, Func<VARI> dumpVariablesFunc){
            TRUE(b < a);
            if (b >= a) {
                throw new EDaltavoException(
                    1095500256, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        #endregion


        #region >=
        /// <summary> Expectation: 'Expected' is greater than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreaterOrEqual(double a, double b) {
            // This passes when the second argument does not exceed the first. For example, (5, 5)
            // and (5, 2) pass, and (2, 5) throws. A NaN in either argument passes, because b > a
            // is false.
            TRUE(b <= a);
            if (b > a) {
                throw new EDaltavoException(
                    1095500257, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is greater than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreaterOrEqual<VARI>(double a, double b, Func<VARI> dumpVariablesFunc){
            TRUE(b <= a);
            if (b > a) {
                throw new EDaltavoException(
                    1095500257, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        

        /// <summary> Expectation: 'Expected' is greater than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreaterOrEqual(int a, int b) {
            // This is the int form, with code 1095500258.
            TRUE(b <= a);
            if (b > a) {
                throw new EDaltavoException(
                    1095500258, XSeverity.CommandFatal, a, b
                );
            }
        }

        /// <summary> Expectation: 'Expected' is greater than or equal 'Actual' -> throw exception otherwise. </summary>
        /// <param name="a"> Expected number. </param>
        /// <param name="b"> Actual number. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectGreaterOrEqual<VARI>(int a, int b, Func<VARI> dumpVariablesFunc){
            TRUE(b <= a);
            if (b > a) {
                throw new EDaltavoException(
                    1095500258, XSeverity.CommandFatal, a, b, dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        #endregion


        #region not empty


        /// <summary> Expectation: The collection (or enumerable) is not empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null collection or enumerable (parameter checking is done). </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectNotEmpty(IList a){
            // Null is rejected before Count is read, so a null list throws 1095500250, not the
            // emptiness code 1095500248.
            expectOrThrow_MethodCallingParams(a);

            TRUE(a.Count > 0);
            if(a.Count == 0){
                throw new EDaltavoException(
                    1095500248, XSeverity.CommandFatal
                );
            }
        }


        /// <summary> Expectation: The string is not empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null string (parameter checking is done). </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectNotEmpty(string a){
            expectOrThrow_MethodCallingParams(a);

            // Because of the null check above, only a zero-length string reaches the throw here.
            TRUE(string.IsNullOrEmpty(a) == false);
            if(string.IsNullOrEmpty(a)){
                throw new EDaltavoException(
                    1095500249, XSeverity.CommandFatal
                );
            }
        }


        /// <summary> Expectation: The string is not empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null string (parameter checking is done). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectNotEmpty(string a, string bViolationDumpVariables){
            // Null throws 1095500250 here, without the caller's dump text. The text is attached
            // only for an empty, non-null string.
            expectOrThrow_MethodCallingParams(a);

            TRUE(string.IsNullOrEmpty(a) == false);
            if(string.IsNullOrEmpty(a)){
                throw new EDaltavoException(
                    1095500249, XSeverity.CommandFatal, bViolationDumpVariables
                );
            }
        }


        /// <summary> Expectation: The string is not empty -> throw exception otherwise. </summary>
        /// <param name="a"> Non-null string (parameter checking is done). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectNotEmpty<VARI>(string a, string bViolationDumpVariables, Func<VARI> dumpVariablesFunc){
            // This null check carries no dump text, so dumpVariablesFunc is not run for a null
            // string.
            expectOrThrow_MethodCallingParams(a);

            TRUE(string.IsNullOrEmpty(a) == false);
            if(string.IsNullOrEmpty(a)){
                // Here the delegate is evaluated only on violation, unlike expectEmpty and
                // expectNull, which build the dump text before checking.
                throw new EDaltavoException(
                    1095500249, XSeverity.CommandFatal, dumpVariablesText(bViolationDumpVariables, dumpVariablesFunc)
                );
            }
        }

        #endregion


        #region not null

        /// <summary> Expectation: The given reference is not null -> throw exception otherwise. </summary>
        /// <param name="a"> Object reference (null or non-null). </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectOrThrow_MethodCallingParams(object a) {
            // This is the base null guard used by the other checks. Its code 1095500250 is what a
            // caller sees whenever a null argument is passed to them.
            TRUE(a != null);
            if (a == null) {
                throw new EDaltavoException(
                    1095500250, XSeverity.CommandFatal
                );
            }
        }

        /// <summary> Expectation: The given reference is not null -> throw exception otherwise. </summary>
        /// <param name="a"> Object reference (null or non-null). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectOrThrow_MethodCallingParams(object a, string bViolationDumpVariables) {
            TRUE(a != null);
            if (a == null) {
                // With dump text, a null uses code 1095499821 instead of 1095500250.
                throw new EDaltavoException(
                    1095499821, XSeverity.CommandFatal, bViolationDumpVariables
                );
            }
        }

        /// <summary> Expectation: The given reference is not null -> throw exception otherwise. </summary>
        /// <param name="a"> Object reference (null or non-null). </param>
        /// <param name="bViolationDumpVariables"> Dump variables on violation (something like "Action(counter = 2)". </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectOrThrow_MethodCallingParams<VARI>(object a, string bViolationDumpVariables, Func<VARI> dumpVariablesFunc) {
            TRUE(a != null);
            if (a == null) {
                // The delegate runs only when a is null, after the reference test.
                throw new EDaltavoException(
                    1095499821, XSeverity.CommandFatal, dumpVariablesText(bViolationDumpVariables, dumpVariablesFunc)
                );
            }
        }

        #endregion


        #region true


        /// <summary> Case 1: The given boolean isn't true. </summary>
        /// <param name="bValue"> Boolean value. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void True(bool bValue) {
            // This passes only for true. The no-dump form uses code 1095500253 and the delegate
            // form 1095500254.
            TRUE(bValue);
            if (!bValue) {
                throw new EDaltavoException(
                    1095500253, XSeverity.CommandFatal
                );
            }
        }


        /// <summary> Case 1: The given boolean isn't true. </summary>
        /// <param name="bValue"> Boolean value. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void True<VARI>(bool bValue, Func<VARI> dumpVariablesFunc) {
            TRUE(bValue);
            if (!bValue) {
                throw new EDaltavoException(
                    1095500254, XSeverity.CommandFatal,
                    dumpVariablesText(dumpVariablesFunc)
                );
            }
        }
        #endregion


        /// <summary> Expectation: Indicated instance has the indicated type -> throw EDaltavoException otherwise.
        /// If not: EDaltavoException number is 1095500247. </summary>
        /// <param name="a"> Type that is expected. </param>
        /// <param name="b"> Instance that must have the expected type. </param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void expectType(Type a, object b){
            // Both arguments must be non-null. The type is checked first, so a null type is
            // reported even if b is also null.
            expectOrThrow_MethodCallingParams(a);
            expectOrThrow_MethodCallingParams(b);

            // This takes the runtime type of the instance, not the declared type of the variable.
            Type bObjectType = b.GetType();
            // The types must match exactly. A subclass instance or an implementing type fails, and
            // so does a boxed int checked against typeof(object).
            TRUE(a == bObjectType);
            if (a != bObjectType) {
                // Only the short type names are passed, so two types with the same Name in
                // different namespaces look identical in the message.
                throw new EDaltavoException(
                    1095500247, XSeverity.CommandFatal,
                    a.Name,
                    bObjectType.Name
                );
            }
        }


        #region dump helpers

        /// <summary> Extended dump: predefined diagnostic message + actual dump variables. </summary>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        /// <param name="dumpVariables"> Dump variables given by the caller. </param>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <returns> Added on the dump variables. </returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        private static string dumpVariablesText<VARI>(
            string dumpVariables, Func<VARI> dumpVariablesFunc
        ) {
            // The result is the fixed text from entry 16750, then the caller's text, then the
            // delegate dump. A null dumpVariables adds nothing, because string concatenation
            // treats null as empty.
            return TextTable.Default.Get(16750) + dumpVariables + dumpVariablesText(dumpVariablesFunc);
        }

        /// <summary> Dumps the variables returned by the delegate as JSON; errors while dumping are ignored. </summary>
        /// <typeparam name="VARI"> Type of the variable that should be dumped on violation. </typeparam>
        /// <param name="dumpVariablesFunc"> Delegate that dumps all critical variables. </param>
        /// <returns> Dump text (empty if dumping failed). </returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        private static string dumpVariablesText<VARI>(Func<VARI> dumpVariablesFunc) {
            // The result starts empty, so if the delegate or the serializer throws, the caller
            // still gets a string and raises its own EDaltavoException instead of this secondary
            // failure.
            string dumpVariables = string.Empty;
            // The delegate runs only here, so its cost is paid only when a caller reaches this
            // helper. Its result is cast to object before serializing.
            try {
                dumpVariables +=
                    Environment.NewLine
                    + TextTable.Default.Get(16782)
                    + Environment.NewLine
                    + JsonDump.Serialize((object)dumpVariablesFunc());
            } catch {
                // Not critical, throw no more exception here
            }
            // The result is either empty or a full block: a line break, the entry 16782 header, a
            // line break and the JSON. A partial dump is never returned.
            return dumpVariables;
        }
        #endregion
    }
}
