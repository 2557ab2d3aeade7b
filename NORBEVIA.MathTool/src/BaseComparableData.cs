/*
 * Gives derived data classes value-style comparison through reflection. ToString joins a
 * "Name:Value" pair for each public field and then for each public property, GetHashCode hashes
 * that text, and Equals accepts only an object of the same runtime type whose hash matches.
 */
using System;
using System.Reflection;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// 类说明：增加对比功能的基础数据类
    /// </summary>
    public class BaseComparableData
    {
        public BaseComparableData()
        {
        }

        #region 运算符重载
        /// <summary>
        /// The hash comparison below stands for equality, so two instances count as equal when the
        /// hashes of their reflected field and property text match.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null) return false; // 排除对象为NULL

            BaseComparableData tempList;
            // Only the exact runtime type matches, so a derived instance never equals a base one.
            if (o.GetType() == GetType()) // 对象类型是否与当前对象相同
            {
                tempList = (BaseComparableData)o;
            }
            else
            {
                return false;
            }

            if (this.GetHashCode() == tempList.GetHashCode()) return true;
            else return false;
        }

        /// <summary>
        /// 重载GetHashCode
        /// </summary>
        /// <returns>相应数列的HASH值</returns>
        public override int GetHashCode()
        {
            // Derives the hash from the reflected text, so it changes whenever any public field or
            // property value changes.
            return ToString().GetHashCode();
        }
        #endregion

        /// <summary>
        /// 重载ToString，能够依次打印出field变量中的值
        /// </summary>
        /// <returns></returns>
        public virtual string ToStringOfField()
        {
            // Pairs are joined with no separator; a class with public fields a=1 and b=2 yields
            // "a:1b:2".
            string result = "";

            Type srcType = GetType();
            FieldInfo[] fields = srcType.GetFields();
            string temp;
            foreach (FieldInfo field in fields)
            {
                // GetValue(this) reads the value from this instance, and a null value formats as
                // an empty string after the colon.
                temp = string.Format("{0}:{1}", field.Name, field.GetValue(this));
                result += temp;
            }
            return result;
        }

        /// <summary>
        /// 重载ToString，能够依次打印出property变量中的值
        /// </summary>
        /// <returns></returns>
        public virtual string ToStringOfProperty()
        {
            string result = "";

            Type srcType = GetType();
            PropertyInfo[] properties = srcType.GetProperties();
            string temp;
            foreach (PropertyInfo property in properties)
            {
                // Indexed properties are skipped, since no index arguments are passed.
                if (property.GetIndexParameters().Length == 0)
                {
                    temp = string.Format("{0}:{1}", property.Name, property.GetValue(this, null));
                    result += temp;
                }
            }
            return result;
        }

        public override string ToString()
        {
            // Fields come before properties, and this combined text drives both GetHashCode and
            // Equals.
            return ToStringOfField() + ToStringOfProperty();
        }
    }
}
