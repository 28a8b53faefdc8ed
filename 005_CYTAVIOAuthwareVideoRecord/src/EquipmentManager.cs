/*
 * Lists the DirectShow audio input devices as Equipment entries. Each entry's Index is its
 * position in the enumeration and its Name is the device's name.
 */
using System.Collections.Generic;
using DirectShowLib;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 枚举音频输入设备，与 Capture.GetVideoList 枚举摄像头的方式相同。
    /// </summary>
    public static class EquipmentManager
    {
        /// <summary> 获取麦克风列表 </summary>
        public static List<Equipment> GetAudioInputDevice()
        {
            List<Equipment> audioList = new List<Equipment>();
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);
            for (int i = 0; i < devices.Length; i++)
            {
                audioList.Add(new Equipment() { Index = i, Name = devices[i].Name });
                // Each device is disposed right after its name is copied, so the returned list
                // holds no DirectShow objects.
                devices[i].Dispose();
            }
            return audioList;
        }
    }
}
