using System;

namespace Ralrotix.Utility.Text
{
    /// <summary>
    /// 参数检查
    /// </summary>
    public static class SecUtility
    {
        /// <summary>
        /// 去掉参数两端空白, 违反所开启的规则时抛出异常
        /// </summary>
        public static void CheckParameter(ref string param, bool checkForNull, bool checkIfEmpty, bool checkForCommas, bool checkForSqlInjection, int maxSize, string paramName)
        {
            if (param == null)
            {
                if (checkForNull)
                {
                    throw new ArgumentNullException(paramName);
                }
                return;
            }
            // Later checks see only the trimmed text, so with maxSize 3 the input "  abc  " passes
            // as "abc", while inner spaces stay and count.
            param = param.Trim();
            if (checkIfEmpty && param.Length < 1)
            {
                throw new ArgumentException(paramName + " 不能为空", paramName);
            }
            // A maxSize of 0 or less turns the length check off.
            if (maxSize > 0 && param.Length > maxSize)
            {
                throw new ArgumentException(paramName + " 长度超过 " + maxSize, paramName);
            }
            if (checkForCommas && param.Contains(","))
            {
                throw new ArgumentException(paramName + " 不能含有逗号", paramName);
            }
            if (checkForSqlInjection && (param.Contains(";") || param.Contains("--") || param.Contains("/*")))
            {
                throw new ArgumentException(paramName + " 含有非法字符", paramName);
            }
        }
    }
}
