/*
 * Lists the window display states: normal, video desktop and desktop.
 */
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.ViewModel;
using System.Windows.Forms;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 窗体显示状态。
    /// </summary>
    internal enum WindowShowState
    {        
        Nomal,        
        VideoDesktop,        
        Desktop
    }   
}
