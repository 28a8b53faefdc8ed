/*
 * Starts a single-instance WinForms application. It exits unless Windows booted normally, the OS
 * is not a debug build, and Flash is version 11 or later. It then takes a named mutex, starts the
 * embedded web server, and shows the main form only if the database check passes. When the form
 * closes it stops the server, deletes the recorded files and releases the mutex, and any exception
 * is shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.IO;
using CYTAVIO.Authware.BusinessRule;
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.NetworkProxy.WebServer;
using CYTAVIO.Authware.Utility;

namespace CYTAVIO.Authware
{
    static class Program
    {
        static Mutex mutex;

        static bool CreateMutex()
        {
            // The entry assembly's full name is used as the mutex name, so copies of the same
            // build compete for one mutex.
            return CreateMutex(Assembly.GetEntryAssembly().FullName);
        }

        /// <summary>
        /// 检查当前应用程序是否是唯一实例。
        /// </summary>
        /// <param name="name">mutex的名称</param>
        /// <returns>true表示可以运行,false表示有相同的程序实例已经在运行</returns>
        public static bool CreateMutex(string name)
        {
            bool created = false;
            // The mutex is requested as initially owned, and created is false when one of that
            // name already exists.
            mutex = new Mutex(true, name, out created);
            return created;
        }

        /// <summary>
        /// 释放当前应用程序占有的mutex
        /// </summary>
        public static void ReleaseMutex()
        {
            if (mutex != null)
            {
                mutex.Close();
            }
        }

        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();

                #region 程序安全性检测
                if (!CheckWindow()) return;
                if (!CheckFlash()) return;
                #endregion
                if (CreateMutex())
                {
                    #region 初始化应用程序
                    Application.SetCompatibleTextRenderingDefault(false);
                    WebServer.Start();

                    if (CheckDb.CheckDbExist())
                    {
                        ControllerMain controller = new ControllerMain(new FrmMain());
                        Application.Run(controller.form);
                    }
                    else
                    {
                        MessageBox.Show("无法打开数据库，请重新安装软件");
                    }

                    #endregion

                    #region 关闭应用程序

                    // This shutdown sequence runs after Application.Run returns and also after a
                    // failed database check, but not if an exception escapes first.
                    WebServer.Stop();
                    DeleteAllUsedFiles();//删除程序用过的屏幕录像和截图 
                    ReleaseMutex();
                    #endregion
                }
                else
                {
                    MessageBox.Show("程序已经在运行了");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


		#region 删除程序用过的屏幕录像和截图 
		private static void DeleteAllUsedFiles()
		{
		    
			// Each failed delete is swallowed so that one locked or missing file does not stop
			// removal of the rest.
			foreach (string path in Utility.Utility.UsedFileList)
			{
				try
				{
					File.Delete(path);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region 检查程序运行环境
		private static bool CheckWindow()
		{
			#region 判断win是否启动为安全模式
			if (SystemInformation.BootMode != BootMode.Normal)
			{
				MessageBox.Show("系统不能运行在安全模式下");
				return false;
			}
			#endregion
			#region 判断win是否启动为调试模式
			if (SystemInformation.DebugOS)
			{
				MessageBox.Show("系统不能运行在调试模式下");
				return false;
			}
			#endregion

			return true;
		}
		/// <summary>
		/// 检查flash版本，强制升级
		/// </summary>
		private static bool CheckFlash()
		{
			// A version below 11 always ends startup: after the user confirms, the installer is
			// launched and the method still returns false.
			if (Utility.Utility.GetFlashVersion() < 11)
			{
				if (MessageBox.Show("您系统内的Flash版本与本软件存在兼容性问题!\r\n\r\n点击确定将升级您的Flash版本！点击取消将退出本软件。", "录课助手提示您", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					Utility.Utility.ExecuteCommand(Application.StartupPath + "\\install_flash_player_11_active_x.exe");
				}
    			return false;
			}
			return true;
		}
		#endregion
	}
}
