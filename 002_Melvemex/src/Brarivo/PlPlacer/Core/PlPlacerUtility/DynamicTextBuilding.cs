/*
 * Expands a template in which each '$' token chooses an argument from Arguments and a conversion,
 * and returns the text with the recognised tokens replaced. ExecutionInterpolationString scans for
 * '$'. For each one it reads an optional prefix of digits and dots, one type letter and an
 * optional one-digit argument number, then passes the argument to one of the private converters
 * below. Arguments must be set before a call. The culture and overMode values are used only by the
 * 'k' conversion.
 */
using System;
using System.Collections.Generic;

namespace Brarivo.PlPlacer.Core.PlPlacerUtility
{
    /// <summary>
    /// 将文本插值变字符串
    /// </summary>
    internal class DynamicTextBuilding
    {
        /// <summary>
        /// 文本模板
        /// 
        /// $ + 格式(可选) + 类型字符 + 参数值下标(可选)
        /// 
        /// </summary>
        private readonly string template;

        /// <summary>
        /// Culture name passed unchanged to ThousandSeparatorFormatter for 'k' tokens; no other
        /// conversion reads it.
        /// </summary>
        private readonly string culture;

        /// <summary>
        /// Tokens number arguments from 1, so number 1 reads Arguments[0]. A number of 0, or one
        /// past the end, gives an empty result.
        /// </summary>
        private object[] arguments;

        /// <summary>
        /// 解析模板
        /// </summary>
        /// <param name="template"></param>
        /// <param name="culture"></param>
        public DynamicTextBuilding(string template, string culture)
        {
            this.template = template;
            this.culture = culture;
        }


        public object[] Arguments { get => arguments; set => arguments = value; }


        public string ExecutionInterpolationString()
        {
            // Uses overMode true, which only affects 'k' tokens.
            return ExecutionInterpolationString(true);
        }


        /// <summary>
        /// 执行Building
        /// </summary>
        /// <param name="overMode"></param>
        /// <returns></returns>
        public string ExecutionInterpolationString(bool overMode)
        {
            // Replacements are made on this local copy, so the template field never changes and
            // the method can run again with new Arguments.
            string task = template;

            // 参数临时执行器
            int numCounter = 0;
            int tempCounter;

            // 检查模板内容合法性
            if (!string.IsNullOrEmpty(task))
            {
                // 遍历查询识别标记,数据内容将直接替换数据
                var index = task.IndexOf('$');

                // A '$' as the final character cannot start a token and ends the scan, so it stays
                // in the output.
                while (index >= 0 && index < task.Length - 1)
                {
                    // Counts every token seen, whether or not it is replaced, so a token without
                    // an argument number takes the argument matching its position. An explicit
                    // number does not reset the counter, so in "$s1 $s" the second token still
                    // reads argument 2.
                    numCounter += 1;

                    tempCounter = index + 1;

                    // Collects the optional format prefix: the run of digits and dots straight
                    // after '$'.
                    while (tempCounter < task.Length && (char.IsDigit(task[tempCounter]) || task[tempCounter].Equals('.')))
                    {
                        tempCounter++;
                    }

                    string formated = task.Substring(index + 1, tempCounter - (index + 1));

                    int len = formated.IndexOf('.');

                    // 长度指示
                    if (len > -1)
                    {
                        // Only the first dot is removed. A prefix that was just "." becomes "0.#".
                        formated = formated.Remove(len, 1);

                        if (formated.Length == 0)
                        {
                            formated = "0.#";
                        }
                    }

                    // 格式化
                    char formatChar = '\0';
                    if (tempCounter < task.Length)
                    {
                        // Whatever character follows the prefix is taken as the type letter, in
                        // either case; the post-increment moves past it.
                        formatChar = task[tempCounter++];
                    }

                    // 判断索引
                    int numIndex = -1;

                    if (tempCounter < task.Length && char.IsDigit(task[tempCounter]))
                    {
                        // Only one digit is read, so explicit argument numbers run from 1 to 9. A
                        // second digit stays in the text after the replacement.
                        numIndex = int.Parse(task.Substring(tempCounter, 1));

                        tempCounter++;
                    }

                    if (numIndex == -1)
                    {
                        numIndex = numCounter;
                    }

                    // Length of the whole token, from '$' through the argument digit; this is the
                    // span cut out on replacement.
                    int oldLength = tempCounter - index;

                    string trulyValue = string.Empty;

                    // 查询参数
                    switch (char.ToLower(formatChar))
                    {
                        case 's':
                            trulyValue = QueryArgumentTOString(numIndex);
                            break;
                        case 'k':
                            trulyValue = FormatArgumentIfToString(numIndex, overMode);
                            break;
                        case 'x':
                            trulyValue = GetArgumentForHexFormatWithNoFormattedSign(numIndex, formated);
                            break;
                        case 'd':
                        case 'u':
                            trulyValue = GetArgumentForDecimalFormat(numIndex, formated);
                            break;
                        case 'e':
                        case 'f':
                            trulyValue = GetArgumentForFixedPointFormat(numIndex, formated);
                            break;
                    }


                    // Only d, f, x, u, e, s and k tokens are replaced. For unknown letters
                    // the token stays in the text.
                    if ("dfxuesk".IndexOf(char.ToLower(formatChar)) > -1)
                    {
                        // Example: "$d and $s2" with Arguments {5, "a"}. The first token has no
                        // number, so counter 1 picks 5 and the text becomes "5 and $s2". The next
                        // token names argument 2, giving "5 and a".
                        task = task.Substring(0, index) + trulyValue + task.Substring(index + oldLength);

                        // Skipping past the inserted value keeps a '$' inside an argument from
                        // being read as a new token.
                        index += trulyValue.Length;
                    }
                    else
                    {
                        // An unknown letter leaves the token in place; stepping one character
                        // makes the next search start after this '$'.
                        index++;
                    }

                    index = task.IndexOf('$', index);
                }
            }

            return task;
        }

        #region 数据转换子程序

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private object QueryArgumentTOValue(int index)
        {
            object param = null;

            // Any index outside 1..Arguments.Length yields null, and every caller turns null into
            // an empty string.
            if (index > 0 && index - 1 < Arguments.Length)
            {
                param = Arguments[index - 1];
            }
            return param;
        }


        /// <summary>
        /// 格式化为整数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="formated"></param>
        /// <returns></returns>
        private string GetArgumentForDecimalFormat(int index, string formated)
        {
            // Both 'd' and 'u' tokens come here and share the "D" specifier.
            return FormatArgument(index, formated, 'D');
        }


        /// <summary>
        /// 按格式符格式化参数
        /// </summary>
        /// <param name="numIndex"></param>
        /// <param name="formated"></param>
        /// <param name="signType"></param>
        /// <returns></returns>
        private string FormatArgument(int numIndex, string formated, char signType)
        {
            object param = QueryArgumentTOValue(numIndex);

            string trulyValue = string.Empty;

            if (param != null)
            {
                // Places the prefix directly before the specifier letter inside the composite
                // format, or uses the bare letter when there is no prefix, e.g. "{0:D}".
                trulyValue = string.Format(string.IsNullOrEmpty(formated) ? "{0:" + signType + "}" : "{0:" + formated + signType + "}", param);
            }

            return trulyValue;
        }


        /// <summary>
        /// 格式化为定点小数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="formated"></param>
        /// <returns></returns>
        private string GetArgumentForFixedPointFormat(int index, string formated)
        {
            // Both 'e' and 'f' tokens use the "F" specifier.
            return FormatArgument(index, formated, 'F');
        }

        /// <summary>
        /// 转换为千位分隔符
        /// </summary>
        /// <param name="index"></param>
        /// <param name="over"></param>
        /// <returns></returns>
        private string FormatArgumentIfToString(int index, bool over)
        {
            string str = string.Empty;

            object param = QueryArgumentTOValue(index);

            if (param != null)
            {
                try
                {
                    // Only int and string arguments are formatted. Any other type leaves str empty
                    // and gets the marker text below.
                    if (param is int)
                    {
                        str = ThousandSeparatorFormatter.GetInstance().Format((int)param, culture, over);
                    }
                    else if (param is string)
                    {
                        str = ThousandSeparatorFormatter.GetInstance().Format((string)param, culture, over);
                    }
                }
                catch { return "[无法解析为千分位数据项目]" + param + "[解析结果]"; }

                // An exception from the formatter and an empty result both return the same marker
                // text around the raw argument, so the failure shows in the output instead of
                // throwing.
                if (string.IsNullOrEmpty(str))
                {
                    return "[无法解析为千分位数据项目]" + param + "[解析结果]";
                }


                return str;
            }

            // A missing argument gives an empty string, not the marker.
            return string.Empty;
        }


        private string QueryArgumentTOString(int index)
        {
            object param = QueryArgumentTOValue(index);

            string str = string.Empty;

            if (param != null)
            {
                str = param.ToString();
            }

            return str;
        }


        /// <summary>
        /// 格式化为16进制
        /// </summary>
        /// <param name="index"></param>
        /// <param name="formated"></param>
        /// <returns></returns>
        private string GetArgumentForHexFormatWithNoFormattedSign(int index, string formated)
        {
            // 'x' tokens use the "X" specifier, so hex letters come out upper case.
            return FormatArgument(index, formated, 'X');
        }
        #endregion
    }
}
