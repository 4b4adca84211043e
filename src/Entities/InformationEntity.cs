using System;

using System.ComponentModel.DataAnnotations;

namespace Ralrotix.System.Entities
{
    /// <summary>
    /// 信息实体
    /// </summary>
    [Serializable]
    public class InformationEntity
    {
        /// <summary>
        /// 标题
        /// </summary>	
        [Display(Name = "标题")]
        public string Title { get; set; }

        /// <summary>
        /// 关键字
        /// </summary>	
        [Display(Name = "关键字")]
        public string Keywords { get; set; }

        /// <summary>
        /// 网站描述
        /// </summary>	
        [Display(Name = "网站描述")]
        public string Description { get; set; }

        /// <summary>
        /// 版权信息
        /// </summary>	
        [Display(Name = "版权信息")]
        public string CopyRight { get; set; }

        /// <summary>
        /// 公司地址
        /// </summary>	
        [Display(Name = "公司地址")]
        public string CompanyAddress { get; set; }

        /// <summary>
        /// 是否开启
        /// </summary>	
        [Display(Name = "是否开启")]
        public bool isOpen { get; set; }

    }
}
