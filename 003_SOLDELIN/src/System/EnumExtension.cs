/*
 * Reads a MetadataAttribute placed on enum members to get product code prefixes and option values.
 * GetAttribute finds the attribute on the member named by the value. GetProductCodePrefix turns
 * that attribute into a string, GetProductCodeTypeRelation maps prefixes to values across a whole
 * enum type, and GetProductOptionValue casts the attribute's payload.
 */
using Annotations;
using SOLDELIN;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace System
{
    /// <summary>
    /// A 拡張メソッド を定義するためのクラスです。
    /// </summary>
    public static class EnumExtension
    {
        #region public static 
 
        public static T GetAttribute<T>(this Enum value)
            where T : Attribute
        {
            // The member is chosen by the value's ToString name, so a combined flags value or an
            // undefined number such as "3" matches no member, and the result is null.
            MemberInfo[] memInfo = value.GetType().GetMember(value.ToString());
            object[] attributes;

            if (memInfo.Length <= 0) return default(T);

            attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
            if (attributes.Length > 0)
                return (T)attributes[0];

            return default(T);
        }

        /// <summary>
        /// 製品ラインナップを区別する製品プリフィックスを取得する。
        /// MetadataAttribute属性が指定されていない場合は、空を返す。
        /// </summary>
        /// <param name="type">取得対象</param>
        /// <returns>製品プリフィックス</returns>
        public static string GetProductCodePrefix(this Enum type)
        {
            // 製品プリフィックスの指定がない場合は、列挙値の名前を返す。
            MetadataAttribute productCodePrefix = type.GetAttribute<MetadataAttribute>();
            // There are three outcomes: an empty string when the attribute is missing or not
            // enabled, its label when that is non-empty, and otherwise the member name itself.
            if(productCodePrefix is null || !productCodePrefix.Enabled())
            {
                return string.Empty;
            } 
            else if(!string.IsNullOrEmpty(productCodePrefix.Label()))
            {
                return productCodePrefix.Label();
            }     
            else
            {
                return type.ToString();
            }
        }

        /// <summary>
        /// 製品プリフィックスと列挙体の対応表を作成する
        /// </summary>
        public static Dictionary<string, T> GetProductCodeTypeRelation<T>(this T type) where T : Enum
        {
            // The argument only fixes T; its value is never read.
            Dictionary<string, T> Relations = new Dictionary<string, T>();

            foreach (T similarType in Enum.GetValues(typeof(T)))
            {
                string prefix = similarType.GetProductCodePrefix();

                // Noneなどの属性情報がない値は記憶しない。
                if (!string.IsNullOrEmpty(prefix))
                {
                    // Add throws ArgumentException if two members give the same prefix.
                    Relations.Add(prefix, similarType);
                }
            }
            return Relations;
        }

        /// <summary>
        /// 製品コードの大分類を指定するための指定値を取得する。
        /// </summary>
        /// <typeparam name="T">指定値</typeparam>
        /// <param name="type">製品カタログの大分類を区別する列挙型</param>
        /// <returns>製品コードの指定値</returns>
        public static T GetProductOptionValue<T>(this Enum type)
        {
            MetadataAttribute productOptionValue = type.GetAttribute<MetadataAttribute>();
            if (productOptionValue is null || productOptionValue.PayloadIsNull())
            {
                return default(T);
            }
            else
            {
                // The payload is cast to T, so a boxed value must match T exactly.
                return (T)productOptionValue.Payload();
            }
        }

        #endregion
    }
}
