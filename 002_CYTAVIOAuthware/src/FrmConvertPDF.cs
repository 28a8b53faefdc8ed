using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 文档转换窗体：打开网站的PDF转换页面
    /// </summary>
    public class FrmConvertPDF : FrmEditUpload
    {
        /// <summary>
        /// 构造
        /// </summary>
        public FrmConvertPDF()
            : base(Resources.UrlPDFConvert)
        {
        }
    }
}
