using System;

using System.ComponentModel.DataAnnotations;

namespace Ralrotix.System.Entities
{
    /// <summary>
    /// 联系实体
    /// </summary>
    [Serializable]
    public class ContactEntity
    {
        /// <summary>
        /// ContactID
        /// </summary>	
        [Display(Name = "联系编号")]
        public int ContactID { get; set; }

        /// <summary>
        /// RealName
        /// </summary>	
        [Display(Name = "真实姓名")]
        public string RealName { get; set; }

        /// <summary>
        /// Email
        /// </summary>	
        [Display(Name = "邮件地址")]
        public string Email { get; set; }

        /// <summary>
        /// Content
        /// </summary>	
        [Display(Name = "联系内容")]
        public string Content { get; set; }

        /// <summary>
        /// CreatedTime
        /// </summary>	
        [Display(Name = "联系时间")]
        public DateTime CreatedTime { get; set; }

    }
}
