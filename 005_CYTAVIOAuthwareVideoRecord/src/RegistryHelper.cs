/*
 * Reads and writes string settings under a caller-given subkey of HKEY_CURRENT_USER, and checks
 * HKEY_LOCAL_MACHINE to choose an IntallOfficeType value. SaveSetting and LoadSetting catch every
 * exception and report failure only through their return value, false or an empty string, so a
 * caller cannot tell a missing setting from a failed read.
 */
using Microsoft.Win32;

namespace CYTAVIO.Authware.VideoRecord
{
    public class RegistryHelper
    {
        /// <summary>
        /// 保存注册表信息
        /// </summary>
        /// <param name="name">注册表名称</param>
        /// <param name="settingValue">需要保存的数值</param>
      	public static bool SaveSetting(string name, string settingValue,string registryPath)
		{
            bool bln = false;
			try
			{
				// CreateSubKey opens the key or creates it along with any missing parents, so the
				// first save builds the whole path.
				RegistryKey hKeyLocal = Registry.CurrentUser.CreateSubKey(registryPath);//注册表中加入注册键
				hKeyLocal.SetValue(name, settingValue);
				hKeyLocal.Close();
                bln = true;
			}
			catch
			{
                bln = false;
			}
            return bln;
		}

        /// <summary>
        /// 读取注册表信息
        /// </summary>
        /// <param name="name">要读取的名称</param>
        /// <returns></returns>
      		public static string LoadSetting(string name, string registryPath)
		{
            string _setting = string.Empty;
			try
			{
                // A missing key throws here and is caught below, and a missing value reads as its
                // default, so an absent setting reads as an empty string.
                RegistryKey hKeyLocal = Registry.CurrentUser.OpenSubKey(registryPath);//读取注册表，OpenReadOnly表示只读
				_setting = hKeyLocal.GetValue(name, string.Empty).ToString();
				hKeyLocal.Close();
			}
			catch
			{
                _setting = string.Empty;
			}
			return _setting;
		}

        public enum IntallOfficeType
        {
            None = 0,
            Office2003 = 1,
            Office2007 = 2,
            KingSoftWPS = 3
        }
        /// <summary>
        /// 判断是否存在注册表
        /// </summary>
        /// <returns></returns>
        public IntallOfficeType ExistsRegedit()
        {            
            // The checks run in a fixed order, and each match overwrites the previous result, so
            // the last match wins. For example, if both of the first two keys match, the result is
            // Office2007, and an existing third key always gives KingSoftWPS.
            IntallOfficeType type = IntallOfficeType.None;
            RegistryKey officeInstall = Registry.LocalMachine;
            RegistryKey key = officeInstall.OpenSubKey(@"SOFTWARE\Microsoft\Office\11.0\Excel\InstallRoot\");//判断office2003
            RegistryKey key2007 = officeInstall.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\Excel\InstallRoot\"); //office2007
            RegistryKey wpsAword = officeInstall.OpenSubKey(@"SOFTWARE\Kingsoft\Office\6.0\common\");//wps2012
            
            if (key != null)
            {
                // A key with no Path value makes ToString throw here, and this method does not
                // catch it. The path is joined to the file name directly, so the file is found
                // only when the stored path ends with a separator.
                string appPath = key.GetValue("Path").ToString();
                if (System.IO.File.Exists(appPath + "Excel.exe"))
                {
                    type = IntallOfficeType.Office2003;
                }
            }
            if (key2007 != null)
            {
                string appPath = key2007.GetValue("Path").ToString();
                if (System.IO.File.Exists(appPath + "Excel.exe"))
                {
                    type = IntallOfficeType.Office2007;
                }
            }            
            // For this type the key only has to exist; no file is checked.
            if (wpsAword != null)
            {
                type = IntallOfficeType.KingSoftWPS;
            }
            return type;
        }
    }
}
