// Stand-in for DirectShowLib (DirectShow and the capture devices), which is not on NuGet and has no DirectShow to call
// outside Windows. It holds only the types and members that Capture and EquipmentManager call: one camera ("Camera") and
// one microphone ("Microphone"); every graph call succeeds (0) and nothing is drawn. Capture releases the graph, filters
// and pins with Marshal.ReleaseComObject, which under Mono accepts only COM wrappers: so the objects are classes derived
// from a ComImport class, which Mono creates as COM wrappers over the IUnknown that ExtensibleClassFactory hands it,
// while their own methods stay managed.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860bb310-5d01-11d0-bd3b-00a0c911ce86");
        public static readonly Guid AudioInputDevice = new Guid("33d9a762-90c8-11d0-bd43-00a0c911ce86");
    }

    public static class PinCategory
    {
        public static readonly Guid Capture = new Guid("fb6c4281-0353-11d1-905f-0000c0cc16ba");
        public static readonly Guid Preview = new Guid("fb6c4282-0353-11d1-905f-0000c0cc16ba");
        public static readonly Guid Still = new Guid("fb6c428a-0353-11d1-905f-0000c0cc16ba");
    }

    public static class MediaType { public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00aa00389b71"); }
    public static class MediaSubType { public static readonly Guid RGB24 = new Guid("e436eb7d-524f-11ce-9f53-0020af0ba770"); }
    public static class FormatType { public static readonly Guid VideoInfo = new Guid("05589f80-c356-11ce-bf01-00aa0055595a"); }

    public enum PinDirection { Input, Output }
    public enum OABool { False = 0, True = -1 }
    [Flags] public enum WindowStyle { Child = 0x40000000, ClipSiblings = 0x04000000 }
    public enum VfwCompressDialogs { Config = 1 }

    /// <summary>A capture device: the camera or the microphone.</summary>
    public class DsDevice : IDisposable
    {
        public IMoniker Mon { get; private set; }
        public string Name { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            return new[] { new DsDevice { Name = category == FilterCategory.AudioInputDevice ? "Microphone" : "Camera" } };
        }

        /// <summary>Releases the device's moniker.</summary>
        public void Dispose()
        {
            if (Mon != null) Marshal.ReleaseComObject(Mon);
            Mon = null;
        }
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0) Marshal.ThrowExceptionForHR(hr);
        }
    }

    public static class DsFindPin
    {
        public static IPin ByCategory(IBaseFilter filter, Guid category, int index) { return new Pin(); }
        public static IPin ByDirection(IBaseFilter filter, PinDirection direction, int index) { return new Pin(); }
        public static IPin ByName(IBaseFilter filter, string name) { return new Pin(); }
    }

    public static class DsUtils
    {
        public static void FreeAMMediaType(AMMediaType media)
        {
            if (media.formatPtr != IntPtr.Zero) Marshal.FreeCoTaskMem(media.formatPtr);
            media.formatPtr = IntPtr.Zero;
        }

        /// <summary>Releases the filter reference that QueryPinInfo handed back.</summary>
        public static void FreePinInfo(PinInfo pinInfo)
        {
            if (pinInfo.filter != null) Marshal.ReleaseComObject(pinInfo.filter);
        }

        /// <summary>Fills media with an RGB24 640x480 VideoInfo format in newly allocated memory.</summary>
        internal static int Fill(AMMediaType media)
        {
            media.majorType = MediaType.Video;
            media.subType = MediaSubType.RGB24;
            media.formatType = FormatType.VideoInfo;
            VideoInfoHeader info = new VideoInfoHeader();
            info.BmiHeader.Width = 640;
            info.BmiHeader.Height = 480;
            info.BmiHeader.BitCount = 24;
            media.formatPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(info));
            Marshal.StructureToPtr(info, media.formatPtr, false);
            return 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        public Guid formatType;
        public IntPtr formatPtr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BitmapInfoHeader
    {
        public int Width;
        public int Height;
        public short BitCount;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class VideoInfoHeader
    {
        public BitmapInfoHeader BmiHeader;
    }

    public struct PinInfo { public IBaseFilter filter; public string name; }
    public struct FilterInfo { public string achName; public IFilterGraph pGraph; }
    public struct DsCAUUID { public int cElems; public IntPtr pElems; }

    public interface IFilterGraph { }
    public interface IMediaSample { }
    public interface IAMVideoControl { }
    public interface IPin { int QueryPinInfo(out PinInfo info); }
    public interface IBaseFilter { int QueryFilterInfo(out FilterInfo info); }
    public interface ISpecifyPropertyPages { int GetPages(out DsCAUUID pages); }
    public interface IAMVfwCompressDialogs { int ShowDialog(VfwCompressDialogs dialog, IntPtr hwnd); }
    public interface IAMStreamConfig { int GetFormat(out AMMediaType media); int SetFormat(AMMediaType media); }
    public interface IMediaControl { int Run(); int StopWhenReady(); }

    public interface ISampleGrabberCB
    {
        int SampleCB(double SampleTime, IMediaSample pSample);
        int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
    }

    public interface ISampleGrabber
    {
        int SetMediaType(AMMediaType media);
        int GetConnectedMediaType(AMMediaType media);
        int SetCallback(ISampleGrabberCB callback, int whichMethod);
    }

    public interface IFilterGraph2 : IFilterGraph
    {
        int AddSourceFilterForMoniker(IMoniker moniker, IBindCtx ctx, string name, out IBaseFilter filter);
        int AddFilter(IBaseFilter filter, string name);
        int Connect(IPin output, IPin input);
    }

    public interface IVideoWindow
    {
        int put_Owner(IntPtr owner);
        int put_WindowStyle(WindowStyle style);
        int put_Visible(OABool visible);
        int SetWindowPosition(int left, int top, int width, int height);
    }

    /// <summary>
    /// COM class the stand-in objects derive from; Mono makes every object of a derived class a COM wrapper
    /// (what Marshal.ReleaseComObject accepts).
    /// </summary>
    [ComImport, Guid("6e0b6a4e-3c1b-4d59-9a52-0d1f0e0c2a11")]
    public class DsComObject
    {
    }

    /// <summary>
    /// Base of the stand-in objects; its static Register, called from the static constructor of each derived class,
    /// gives Mono an IUnknown for that class's objects. (Mono cannot resolve DsComObject's constructor, which only this
    /// class calls, and says so once on the console.)
    /// </summary>
    public abstract class ComStandIn : DsComObject
    {
        protected static void Register()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(outer => Marshal.GetIUnknownForObject(new object()));
        }
    }

    public class FilterGraph : ComStandIn, IFilterGraph2, IVideoWindow, IMediaControl
    {
        static FilterGraph() { Register(); }
        public int AddSourceFilterForMoniker(IMoniker moniker, IBindCtx ctx, string name, out IBaseFilter filter) { filter = new CaptureFilter(); return 0; }
        public int AddFilter(IBaseFilter filter, string name) { return 0; }
        public int Connect(IPin output, IPin input) { return 0; }
        public int put_Owner(IntPtr owner) { return 0; }
        public int put_WindowStyle(WindowStyle style) { return 0; }
        public int put_Visible(OABool visible) { return 0; }
        public int SetWindowPosition(int left, int top, int width, int height) { return 0; }
        public int Run() { return 0; }
        public int StopWhenReady() { return 0; }
    }

    public class SampleGrabber : ComStandIn, ISampleGrabber, IBaseFilter
    {
        static SampleGrabber() { Register(); }
        public int SetMediaType(AMMediaType media) { return 0; }
        public int GetConnectedMediaType(AMMediaType media) { return DsUtils.Fill(media); }
        public int SetCallback(ISampleGrabberCB callback, int whichMethod) { return 0; }
        public int QueryFilterInfo(out FilterInfo info) { info = new FilterInfo { achName = "Grabber" }; return 0; }
    }

    public class VideoRendererDefault : ComStandIn, IBaseFilter
    {
        static VideoRendererDefault() { Register(); }
        public int QueryFilterInfo(out FilterInfo info) { info = new FilterInfo { achName = "Renderer" }; return 0; }
    }

    public class SmartTee : ComStandIn, IBaseFilter
    {
        static SmartTee() { Register(); }
        public int QueryFilterInfo(out FilterInfo info) { info = new FilterInfo { achName = "SmartTee" }; return 0; }
    }

    /// <summary>The camera's capture filter.</summary>
    internal class CaptureFilter : ComStandIn, IBaseFilter
    {
        static CaptureFilter() { Register(); }
        public int QueryFilterInfo(out FilterInfo info) { info = new FilterInfo { achName = "Camera" }; return 0; }
    }

    /// <summary>Any pin; its format is RGB24 640x480.</summary>
    internal class Pin : ComStandIn, IPin, IAMStreamConfig
    {
        static Pin() { Register(); }
        public int QueryPinInfo(out PinInfo info) { info = new PinInfo { name = "Pin" }; return 0; }
        public int GetFormat(out AMMediaType media) { media = new AMMediaType(); return DsUtils.Fill(media); }
        public int SetFormat(AMMediaType media) { return 0; }
    }
}
