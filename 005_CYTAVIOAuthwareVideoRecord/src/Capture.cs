/*
 * Lists DirectShow video input devices and shows a live preview of one of them inside a WinForms
 * control. SetupCapture stores the requested frame size, the preview control and the owner window
 * handle. ShowCapture then picks a device by index, and VideoPreview builds a filter graph that
 * links that device's output pin to a video renderer, sizes the video window to the control and
 * runs the graph. The graph, device, filter and pin references live in fields, so CloseCapture can
 * stop the graph and release them; ShowCapture calls it first and Dispose calls it too. Property
 * pages for the device filter or its output pin open in the OLE property frame, parented to the
 * stored owner handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows.Forms;
using DirectShowLib;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// Implements ISampleGrabberCB so it can register itself as the sample grabber's callback in
    /// ConfigureSampleGrabber.
    /// </summary>
    public class Capture : ISampleGrabberCB, IDisposable
    {
        public delegate void VideoSizeChangedEventHandler(int width, int height);
        /// <summary>
        /// Raised by SaveSizeInfo with the width and height read from the grabber's connected media
        /// type.
        /// </summary>
        public event Capture.VideoSizeChangedEventHandler VideoSizeChanged;
        /// <summary>
        /// SaveSizeInfo sets this to the row size in bytes: videoWidth times bytes per pixel, so
        /// 640 pixels at 24 bits gives 640 * 3 = 1920.
        /// </summary>
        private short videoStride = 15;
        /// <summary>
        /// Its Handle becomes the video window's owner and its Width and Height size that window.
        /// SetupCapture must set it before ShowCapture, because VideoPreview reads it unchecked.
        /// </summary>
        private Control VideoWindowOwner;//视频预览容器
        /// <summary>
        /// Parent window for the property frames; it stays IntPtr.Zero until SetupCapture runs.
        /// </summary>
        private IntPtr hwnPropertyPageOwner = IntPtr.Zero;//当前主程序对应的窗口句柄
        public Capture()
        {

        }

        #region WANT
        /// <summary> 获取摄像头列表 </summary>
        public List<Equipment> GetVideoList()
        {
            // Index is the device's position in the enumeration, the same position ShowCapture's
            // capIndex selects, as long as the device list does not change between the two calls.
            List<Equipment> videeList = new List<Equipment>();
            DsDevice[] capDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            for (int i = 0; i < capDevices.Length; i++)
            {
                videeList.Add(new Equipment()
                {
                    Index = i,
                    Name = capDevices[i].Name
                });
                // Each DsDevice is disposed once its name is copied, so the returned list holds
                // only the index and name.
                capDevices[i].Dispose();
            }
            return videeList;
        }

        /// <summary> 参数初始化 </summary>
        public void SetupCapture(int width, int height, Control videoControl, IntPtr OwnerHandle)
        {
            // Only stores values; they take effect at the next ShowCapture. A width or height of
            // zero or less keeps the device's current value for that dimension (see
            // SetConfigParms).
            videoWidth = width;
            videoHeight = height;
            VideoWindowOwner = videoControl;
            hwnPropertyPageOwner = OwnerHandle;
        }

        /// <summary> 显示视频摄像头预览 </summary>
        public void ShowCapture(int capIndex, bool showPin)
        {
            // Releases any previous graph and device first, so calling ShowCapture again switches
            // devices or restarts the preview.
            CloseCapture();
            DsDevice[] capDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            // An index at or past the device count takes the else branch. A negative index passes
            // this test, and the array access then throws IndexOutOfRangeException.
            if (capDevices.Length > capIndex)
            {
                theDevice = capDevices[capIndex];
                // The other devices are released; theDevice is released by CloseCapture.
                foreach (DsDevice device in capDevices)
                {
                    if (device != theDevice) device.Dispose();
                }
            }
            else
            {
                // Throws a plain Exception with no message. CloseCapture has already run, so any
                // earlier preview is gone.
                throw new Exception();
            }
            VideoPreview(showPin);
        }

        /// <summary> 根据摄像头设置相应的视频有效显示区域 </summary>
        private void VideoPreview(bool ShowPinProperty)
        {
            // The graph is stored in m_FilterGraph before the try, so CloseCapture can release it
            // even when a later step throws. The finally releases only the local grabber and pin
            // references; capFilter, m_pinStill, m_VidControl and the video window stay in fields
            // for CloseCapture.
            int hr;
            ISampleGrabber sampGrabber = null;
            IPin pPin = null;
            IPin pOutPin = null;
            // Make a new filter graph            
            this.m_FilterGraph = new FilterGraph() as IFilterGraph2;
            try
            {
                // Add the video input device    
                hr = m_FilterGraph.AddSourceFilterForMoniker(theDevice.Mon, null, theDevice.Name, out this.capFilter);
                // Every HRESULT here goes through ThrowExceptionForHR. A failure leaves the graph
                // partly built, and its cleanup falls to CloseCapture.
                DsError.ThrowExceptionForHR(hr);
                // Get the 'still' pin so we can configure the frame size
                this.m_pinStill = DsFindPin.ByCategory(this.capFilter, PinCategory.Still, 0);
                // Some devices like PS2 EYETOY dont have a still pin, since they dont support high resolution preview.
                // perhaps we can fool it by adding a smart tee and setting both video and still pins to same format.
                if (this.m_pinStill == null)
                    this.m_pinStill = DsFindPin.ByCategory(this.capFilter, PinCategory.Preview, 0);
                // No still or preview pin was found, so a Smart Tee is put after the device's
                // capture pin, and the tee's output pins take the place of the device pins.
                if (this.m_pinStill == null)
                {
                    IPin pCapture = null, pPrev = null;
                    // A null m_VidControl marks this Smart Tee branch.
                    m_VidControl = null;
                    IBaseFilter smartTee = (IBaseFilter)new SmartTee();
                    try
                    {
                        hr = this.m_FilterGraph.AddFilter(smartTee, "SmartTee");
                        DsError.ThrowExceptionForHR(hr);
                        // Build the graph capture => smart tee.
                        pCapture = DsFindPin.ByCategory(this.capFilter, PinCategory.Capture, 0);
                        pPrev = DsFindPin.ByDirection(smartTee, PinDirection.Input, 0);
                        hr = this.m_FilterGraph.Connect(pCapture, pPrev);
                        DsError.ThrowExceptionForHR(hr);
                        // Use the pins on smart tee for preview and capture
                        this.m_pinStill = DsFindPin.ByName(smartTee, "Preview");
                        // m_pinStill now holds the tee's Preview pin, and pOutPin holds the tee's
                        // Capture pin, which is later connected to the renderer.
                        pOutPin = DsFindPin.ByName(smartTee, "Capture");
                        // Contriguration Setting
                        SetConfigParms(pCapture, videoWidth, videoHeight);
                    }
                    finally
                    {
                        // Releases the local references taken in this branch; the tee itself was
                        // already added to the graph.
                        if (pCapture != null) Marshal.ReleaseComObject(pCapture);
                        if (pCapture != pPrev) Marshal.ReleaseComObject(pPrev);
                        if (pCapture != smartTee) Marshal.ReleaseComObject(smartTee);
                    }
                }
                else
                {
                    // The cast yields null when the device filter does not implement
                    // IAMVideoControl.
                    m_VidControl = this.capFilter as IAMVideoControl;
                    // The device's capture pin feeds the renderer, while the frame size is applied
                    // to the still or preview pin held in m_pinStill.
                    pOutPin = DsFindPin.ByCategory(this.capFilter, PinCategory.Capture, 0);
                    // Contriguration Setting
                    SetConfigParms(m_pinStill, videoWidth, videoHeight);
                }

                // Show the property page of the output pin
                if (ShowPinProperty)
                {
                    // OleCreatePropertyFrame is modal, so the graph build pauses here, before
                    // pOutPin is connected, until the user closes the page.
                    this.DisplayPinPage(pOutPin);
                }
                // Add Capture Filter(Final)
                sampGrabber = new SampleGrabber() as ISampleGrabber;
                // The same COM object viewed as a filter, so it can be added to the graph.
                IBaseFilter baseGrabFlt = sampGrabber as IBaseFilter;
                // Requests RGB24 video and registers this object as the callback.
                ConfigureSampleGrabber(sampGrabber);
                // Add Video Renderer Filter(Final)
                IBaseFilter videoRenderer = new VideoRendererDefault() as IBaseFilter;
                hr = m_FilterGraph.AddFilter(videoRenderer, "Renderer");
                DsError.ThrowExceptionForHR(hr);
                // The renderer's first input pin is the target of the connection below.
                pPin = DsFindPin.ByDirection(videoRenderer, PinDirection.Input, 0);
                hr = m_FilterGraph.AddFilter(baseGrabFlt, "Ds.NET Grabber");
                DsError.ThrowExceptionForHR(hr);
                // Connect the Pins
                if (this.m_VidControl == null)
                {
                    // Connect lets the graph insert intermediate filters, such as a colour
                    // converter, between the output pin and the renderer.
                    hr = this.m_FilterGraph.Connect(pOutPin, pPin);
                    DsError.ThrowExceptionForHR(hr);
                }
                else
                {
                    hr = this.m_FilterGraph.Connect(pOutPin, pPin);
                    DsError.ThrowExceptionForHR(hr);
                }                
                // Set the Window Controlling the VedioOut Put
                this.m_videoWindow = this.m_FilterGraph as IVideoWindow;
             
                // Child style places the video inside the control. The position is set once from
                // the control's current size, and nothing in this class moves the window if the
                // control is resized later.
                hr = this.m_videoWindow.put_Owner(this.VideoWindowOwner.Handle);
                DsError.ThrowExceptionForHR(hr);
                hr = this.m_videoWindow.put_WindowStyle(WindowStyle.Child | WindowStyle.ClipSiblings);
                DsError.ThrowExceptionForHR(hr);
                hr = this.m_videoWindow.put_Visible(OABool.True);
                DsError.ThrowExceptionForHR(hr);
                hr = this.m_videoWindow.SetWindowPosition(0, 0, VideoWindowOwner.Width, VideoWindowOwner.Height);
                DsError.ThrowExceptionForHR(hr);
                // Get the mediaControlor to preview from the FilterGraph
                IMediaControl mediaCtrl = this.m_FilterGraph as IMediaControl;
                // Starts streaming; CloseCapture stops it with StopWhenReady.
                hr = mediaCtrl.Run();
                DsError.ThrowExceptionForHR(hr);
            }
            finally
            {

                if (sampGrabber != null)
                {
                    Marshal.ReleaseComObject(sampGrabber);
                    sampGrabber = null;
                }
                if (pOutPin != null)
                {
                    Marshal.ReleaseComObject(pOutPin);
                    pOutPin = null;
                }
                if (pPin != null)
                {
                    Marshal.ReleaseComObject(pPin);
                    pPin = null;
                }
            }
        }

        /// <summary>  Stop the Capture and Cleanup  /// </summary>
        public void CloseCapture()
        {
            // Errors while stopping are swallowed so that the releases below still run.
            try
            {
                if (this.m_FilterGraph != null)
                {
                    IMediaControl mediaCtrl = this.m_FilterGraph as IMediaControl;
                    mediaCtrl.StopWhenReady();
                }
            }
            catch
            {
            }
            // The window is hidden and detached from its owner before release, so it does not stay
            // drawn over the control.
            if (this.m_videoWindow != null)
            {
                this.m_videoWindow.put_Visible(OABool.False);
                this.m_videoWindow.put_Owner(IntPtr.Zero);
                Marshal.ReleaseComObject(this.m_videoWindow); this.m_videoWindow = null;
            }
            if (this.m_FilterGraph != null)
            {
                // Each field is set to null after release, so a second CloseCapture call skips
                // whatever is already gone.
                Marshal.ReleaseComObject(this.m_FilterGraph); this.m_FilterGraph = null;
            }
            // Disposing the device releases its moniker.
            if (theDevice != null)
            {
                theDevice.Dispose();
                theDevice = null;
            }
            if (this.capFilter != null)
            {
                Marshal.ReleaseComObject(this.capFilter); this.capFilter = null;
            }
            if (this.m_VidControl != null)
            {
                Marshal.ReleaseComObject(this.m_VidControl); this.m_VidControl = null;
            }
            if (this.m_pinStill != null)
            {
                Marshal.ReleaseComObject(this.m_pinStill); this.m_pinStill = null;
            }

        }
        #endregion

        #region INeed
        /// <summary> 显示摄像头属性（视频） </summary>
        public void ShowVideoPropertyPage()
        {
            // capFilter is set only while a preview graph exists. Before ShowCapture or after
            // CloseCapture it is null, and DisplayPropertyPage then returns without showing
            // anything.
            DisplayPropertyPage(capFilter);
        }

        /// <summary> 显示属性页 </summary>
        private void DisplayPinPage(IPin pin)
        {
            // The pin's name is used as the frame caption.
            PinInfo pInfo;
            pin.QueryPinInfo(out pInfo);
            int hr;
            // Get the property pages interface of the pin
            ISpecifyPropertyPages pProp = pin as ISpecifyPropertyPages;
            // Get the first page of the pin's property pages.  Fails if no pages.
            DsCAUUID caGUID;
            hr = pProp.GetPages(out caGUID);
            DsError.ThrowExceptionForHR(hr);
            // Create and display the OlePropertyFrame
            object oDevice = (object)pin;
            hr = OleCreatePropertyFrame(hwnPropertyPageOwner, 0, 0, pInfo.name, 1, ref oDevice, caGUID.cElems, caGUID.pElems, 0, 0, IntPtr.Zero);
            // The frame is modal, so the page CLSID array can be freed once this call returns.
            DsError.ThrowExceptionForHR(hr);

            // Release COM objects
            Marshal.FreeCoTaskMem(caGUID.pElems);
            Marshal.ReleaseComObject(pProp);
            // QueryPinInfo hands back a counted reference to the pin's filter.
            DsUtils.FreePinInfo(pInfo);
        }

        /// <summary> 显示属性页 </summary>
        private void DisplayPropertyPage(IBaseFilter dev)
        {
            // Get the ISpecifyPropertyPages for the filter
            ISpecifyPropertyPages pProp = dev as ISpecifyPropertyPages;
            int hr = 0;
            // Without ISpecifyPropertyPages the filter falls back to the compression configuration
            // dialog. If the filter lacks that interface too, nothing is shown.
            if (pProp == null)
            {
                // If the filter doesnt implement ISpecifyPropertyPages, try displaying IAMVfwCompressDialogs instead!
                IAMVfwCompressDialogs compressDialog = dev as IAMVfwCompressDialogs;
                if (compressDialog != null)
                {
                    hr = compressDialog.ShowDialog(VfwCompressDialogs.Config, IntPtr.Zero);
                    DsError.ThrowExceptionForHR(hr);
                }
                return;
            }

            // Get the name of the filter from the FilterInfo struct
            FilterInfo filterInfo;
            // Supplies the filter name used as the caption.
            hr = dev.QueryFilterInfo(out filterInfo);
            DsError.ThrowExceptionForHR(hr);

            // Get the propertypages from the property bag
            DsCAUUID caGUID;
            hr = pProp.GetPages(out caGUID);
            DsError.ThrowExceptionForHR(hr);

            // Create and display the OlePropertyFrame
            object oDevice = (object)dev;
            hr = OleCreatePropertyFrame(hwnPropertyPageOwner, 0, 0, filterInfo.achName, 1, ref oDevice, caGUID.cElems, caGUID.pElems, 0, 0, IntPtr.Zero);
            DsError.ThrowExceptionForHR(hr);

            // Release COM objects
            Marshal.FreeCoTaskMem(caGUID.pElems);
            Marshal.ReleaseComObject(pProp);

            // QueryFilterInfo returns a counted reference to the graph, or null when the filter is
            // in no graph.
            if (filterInfo.pGraph != null)
            {
                Marshal.ReleaseComObject(filterInfo.pGraph);
            }
        }

        /// <summary> 设置视频可用区域大小 </summary>
        private void SetConfigParms(IPin pStill, int iWidth, int iHeight)
        {
            // The pin must implement IAMStreamConfig, and its current format must be a
            // VideoInfoHeader; only the width and height are changed before the format is written
            // back. For example, a 640x480 format with iWidth 1280 and iHeight 0 becomes 1280x480.
            IAMStreamConfig videoStreamConfig = pStill as IAMStreamConfig;
            AMMediaType media;
            int hr = videoStreamConfig.GetFormat(out media);
            DsError.ThrowExceptionForHR(hr);
            try
            {
                VideoInfoHeader v = new VideoInfoHeader();
                Marshal.PtrToStructure(media.formatPtr, v);
                if (iWidth > 0)
                {
                    v.BmiHeader.Width = iWidth;
                }
                if (iHeight > 0)
                {
                    v.BmiHeader.Height = iHeight;
                }
                Marshal.StructureToPtr(v, media.formatPtr, false);

                hr = videoStreamConfig.SetFormat(media);
                DsError.ThrowExceptionForHR(hr);
            }
            finally
            {
                // The media type is freed in the finally, so it is released even when SetFormat
                // fails.
                DsUtils.FreeAMMediaType(media);
                media = null;
            }
        }

        /// <summary> 格式化摄像头抓取的数据格式为RGB24 </summary>
        private void ConfigureSampleGrabber(ISampleGrabber sampGrabber)
        {
            // Only the major type, subtype and format type are set, so the grabber accepts RGB24
            // video of any frame size.
            AMMediaType media = new AMMediaType();
            media.majorType = MediaType.Video;
            media.subType = MediaSubType.RGB24;
            media.formatType = FormatType.VideoInfo;
            int hr = sampGrabber.SetMediaType(media);
            DsError.ThrowExceptionForHR(hr);

            // Freed right after SetMediaType, because the grabber no longer needs it.
            DsUtils.FreeAMMediaType(media);
            // Mode 1 tells the grabber to call BufferCB, not SampleCB.
            hr = sampGrabber.SetCallback(this, 1);
            DsError.ThrowExceptionForHR(hr);
        }


        /// <summary> 保存视频有效显示区域 </summary>
        private void SaveSizeInfo(ISampleGrabber sampGrabber)
        {
            // Get the media type from the SampleGrabber
            AMMediaType media = new AMMediaType();
            // This call works only once the grabber's input pin is connected.
            int hr = sampGrabber.GetConnectedMediaType(media);
            DsError.ThrowExceptionForHR(hr);

            if ((media.formatType != FormatType.VideoInfo) || (media.formatPtr == IntPtr.Zero))
            {
                throw new NotSupportedException("Unknown Grabber Media Format");
            }

            // Grab the size info
            VideoInfoHeader videoInfoHeader = (VideoInfoHeader)Marshal.PtrToStructure(media.formatPtr, typeof(VideoInfoHeader));
            // The stride uses the stored videoWidth, not the width in the header. For example,
            // videoWidth 640 with BitCount 24 gives 640 * 3 = 1920.
            videoStride = (short)(videoWidth * (videoInfoHeader.BmiHeader.BitCount / 8));

            // Handlers receive the header's dimensions, which may differ from the requested
            // videoWidth and videoHeight.
            if (VideoSizeChanged != null)
            {
                VideoSizeChanged(videoInfoHeader.BmiHeader.Width, videoInfoHeader.BmiHeader.Height);
            }

            DsUtils.FreeAMMediaType(media);

        }
        #endregion

        #region 接口/成员

        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")]
        private static extern void CopyMemory(IntPtr Destination, IntPtr Source, [MarshalAs(UnmanagedType.U4)] int Length);
        /// <summary>
        /// Returns an HRESULT that callers check with ThrowExceptionForHR.
        /// </summary>
        [DllImport("oleaut32.dll")]
        private static extern int OleCreatePropertyFrame(IntPtr hwndOwner, int x, int y, [MarshalAs(UnmanagedType.LPWStr)] string lpszCaption, int cObjects, [MarshalAs(UnmanagedType.Interface)] ref object ppUnk, int cPages, IntPtr lpPageClsID, int lcid, int dwReserved, IntPtr lpvReserved);

        /// <summary>
        /// The device selected by ShowCapture; this instance owns it until CloseCapture disposes
        /// it.
        /// </summary>
        DsDevice theDevice;
        IPin m_pinStill;//still or preview pin used to configure the frame size
        IVideoWindow m_videoWindow;//This interface customizes the playback of a video stream.
        IFilterGraph2 m_FilterGraph;// allows the application to create a filter graph object to manage the streaming of media data.
        IAMVideoControl m_VidControl;//某些设备支持视频控制接口IAMVideoControl，使用IAMVideoControl接口可以控制镜像翻转，同时启用外部触发模
        /// <summary>
        /// Set by AddSourceFilterForMoniker; it is the source of every pin lookup in VideoPreview.
        /// </summary>
        IBaseFilter capFilter = null;//capture filter of the selected video input device
        /// <summary>
        /// Requested width; a value of zero or less keeps the device's own width.
        /// </summary>
        int videoWidth;//视频最大宽度
        /// <summary>
        /// Requested height; a value of zero or less keeps the device's own height.
        /// </summary>
        int videoHeight;//视频最大高度

        #region Dispose
        /// <summary>
        /// After Dispose the object is in the same state as after CloseCapture, so ShowCapture can
        /// be called again.
        /// </summary>
        public void Dispose()
        {
            CloseCapture();
        }
        #endregion

        #region ISampleGrabberCB Members
        /// <summary>
        /// Called for each sample because of callback mode 1; it returns 0 without reading the
        /// buffer.
        /// </summary>
        public int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
        {
            return 0;
        }
        /// <summary>
        /// Never called under callback mode 1.
        /// </summary>
        public int SampleCB(double SampleTime, IMediaSample pSample)
        {
            return 0;
        }
        #endregion

        #endregion
    }
}
