/*
 * Attaches one fixed text description to an enum or enum field, at most once per target; the
 * constructor stores the string and Description returns it.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Core
{
    /// <summary>
    /// 枚举说明定制属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Set only by the constructor, null included, and never changed afterwards.
        /// </summary>
        private string itsDescription = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="description">说明</param>
        public EnumDescriptionAttribute(string description)
        {
            itsDescription = description;
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string Description
        {
            get { return itsDescription; }
        }
    }
}
