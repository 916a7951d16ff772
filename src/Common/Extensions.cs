using System;

namespace Galdalia.PublishWF.Common
{
    /// <summary>
    /// 类型转换扩展方法
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// 转为字符串：null 为空串，可格式化的值按 format 格式化
        /// </summary>
        public static string ToStr(this object obj, string format = "")
        {
            if (obj == null)
                return "";
            if (!string.IsNullOrEmpty(format) && obj is IFormattable formattable)
                return formattable.ToString(format, null);
            return obj.ToString();
        }

        /// <summary>
        /// 转为整数，不是数字时为 0
        /// </summary>
        public static int ToInt2(this object obj)
        {
            int.TryParse(obj.ToStr(), out int result);
            return result;
        }

        /// <summary>
        /// 转为 T 类型，转换失败时为 defaultValue
        /// </summary>
        public static T ChangeValue<T>(this object obj, T defaultValue)
        {
            try
            {
                return (T)Convert.ChangeType(obj, typeof(T));
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
