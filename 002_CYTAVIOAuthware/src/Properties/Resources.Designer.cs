namespace CYTAVIO.Authware.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CYTAVIO.Authware.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap AboutIcon {
            get {
                object obj = ResourceManager.GetObject("AboutIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AboutLeft {
            get {
                object obj = ResourceManager.GetObject("AboutLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BaseLogined {
            get {
                object obj = ResourceManager.GetObject("BaseLogined", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BaseLogo {
            get {
                object obj = ResourceManager.GetObject("BaseLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BaseUnLogined {
            get {
                object obj = ResourceManager.GetObject("BaseUnLogined", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAbout {
            get {
                object obj = ResourceManager.GetObject("ButtonAbout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonAddDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddEnabled {
            get {
                object obj = ResourceManager.GetObject("ButtonAddEnabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddFile {
            get {
                object obj = ResourceManager.GetObject("ButtonAddFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddFileDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonAddFileDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddFileMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonAddFileMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddFileMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonAddFileMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddVideo {
            get {
                object obj = ResourceManager.GetObject("ButtonAddVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddVideoDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonAddVideoDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddVideoMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonAddVideoMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAddVideoMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonAddVideoMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonAVSetting {
            get {
                object obj = ResourceManager.GetObject("ButtonAVSetting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBeginConvert {
            get {
                object obj = ResourceManager.GetObject("ButtonBeginConvert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBeginRecord {
            get {
                object obj = ResourceManager.GetObject("ButtonBeginRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBeginRecordDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonBeginRecordDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBeginRecordSmall {
            get {
                object obj = ResourceManager.GetObject("ButtonBeginRecordSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBeginRecordSmallDisable {
            get {
                object obj = ResourceManager.GetObject("ButtonBeginRecordSmallDisable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBeginRecordSmallMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonBeginRecordSmallMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonBeginRecordSmallMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonBeginRecordSmallMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonCancle {
            get {
                object obj = ResourceManager.GetObject("ButtonCancle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonChooseOK {
            get {
                object obj = ResourceManager.GetObject("ButtonChooseOK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonClose {
            get {
                object obj = ResourceManager.GetObject("ButtonClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonCloseDesktopVideo {
            get {
                object obj = ResourceManager.GetObject("ButtonCloseDesktopVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonComplete {
            get {
                object obj = ResourceManager.GetObject("ButtonComplete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinue {
            get {
                object obj = ResourceManager.GetObject("ButtonContinue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueConvert {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueConvert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueConvertDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueConvertDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueConvertMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueConvertMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueConvertMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueConvertMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueNew {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueNew", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueRecord {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueUpload {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueUpload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueUploadDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueUploadDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueUploadMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueUploadMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonContinueUploadMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonContinueUploadMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonConvertCompleteDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonConvertCompleteDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonConvertCompleteEnabled {
            get {
                object obj = ResourceManager.GetObject("ButtonConvertCompleteEnabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteEnabled {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteEnabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteFile {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteFileDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteFileDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteFileMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteFileMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteFileMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteFileMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeletePublish {
            get {
                object obj = ResourceManager.GetObject("ButtonDeletePublish", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeletePublishDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonDeletePublishDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeletePublishMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonDeletePublishMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeletePublishMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonDeletePublishMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteVideo {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteVideoDisable {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteVideoDisable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteVideoMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteVideoMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDeleteVideoMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonDeleteVideoMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDesktopContinue {
            get {
                object obj = ResourceManager.GetObject("ButtonDesktopContinue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDesktopPause {
            get {
                object obj = ResourceManager.GetObject("ButtonDesktopPause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDesktopRecord {
            get {
                object obj = ResourceManager.GetObject("ButtonDesktopRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDesktopRecording {
            get {
                object obj = ResourceManager.GetObject("ButtonDesktopRecording", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDesktopReturn {
            get {
                object obj = ResourceManager.GetObject("ButtonDesktopReturn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDesktopStop {
            get {
                object obj = ResourceManager.GetObject("ButtonDesktopStop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDisDesktopPause {
            get {
                object obj = ResourceManager.GetObject("ButtonDisDesktopPause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDisDesktopRecord {
            get {
                object obj = ResourceManager.GetObject("ButtonDisDesktopRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonDisDesktopStop {
            get {
                object obj = ResourceManager.GetObject("ButtonDisDesktopStop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonEndRecord {
            get {
                object obj = ResourceManager.GetObject("ButtonEndRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonEndRecordDistabled {
            get {
                object obj = ResourceManager.GetObject("ButtonEndRecordDistabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonHelp {
            get {
                object obj = ResourceManager.GetObject("ButtonHelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonIndexSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonIndexSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonIndexUnSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonIndexUnSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonLoadHandout {
            get {
                object obj = ResourceManager.GetObject("ButtonLoadHandout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonLoadWhiteboard {
            get {
                object obj = ResourceManager.GetObject("ButtonLoadWhiteboard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonLogin {
            get {
                object obj = ResourceManager.GetObject("ButtonLogin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonMin {
            get {
                object obj = ResourceManager.GetObject("ButtonMin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonModify {
            get {
                object obj = ResourceManager.GetObject("ButtonModify", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonModifyDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonModifyDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonModifyMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonModifyMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonModifyMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonModifyMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonMyRecordClassSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonMyRecordClassSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonMyRecordClassUnSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonMyRecordClassUnSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonNext {
            get {
                object obj = ResourceManager.GetObject("ButtonNext", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOK {
            get {
                object obj = ResourceManager.GetObject("ButtonOK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOnConvertProcessDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonOnConvertProcessDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOnConvertProcessEnabled {
            get {
                object obj = ResourceManager.GetObject("ButtonOnConvertProcessEnabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOnPausing {
            get {
                object obj = ResourceManager.GetObject("ButtonOnPausing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOnRecording {
            get {
                object obj = ResourceManager.GetObject("ButtonOnRecording", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOpenDesktopVideo {
            get {
                object obj = ResourceManager.GetObject("ButtonOpenDesktopVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOpenFolder {
            get {
                object obj = ResourceManager.GetObject("ButtonOpenFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOpenFolderDisable {
            get {
                object obj = ResourceManager.GetObject("ButtonOpenFolderDisable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOpenFolderMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonOpenFolderMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOpenFolderMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonOpenFolderMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOpenVideo {
            get {
                object obj = ResourceManager.GetObject("ButtonOpenVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOverView {
            get {
                object obj = ResourceManager.GetObject("ButtonOverView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOverViewDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonOverViewDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOverViewMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonOverViewMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonOverViewMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonOverViewMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPauseRecord {
            get {
                object obj = ResourceManager.GetObject("ButtonPauseRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPauseRecordDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonPauseRecordDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPublish {
            get {
                object obj = ResourceManager.GetObject("ButtonPublish", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPublishAdd {
            get {
                object obj = ResourceManager.GetObject("ButtonPublishAdd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPublishAddDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonPublishAddDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPublishAddMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonPublishAddMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPublishAddMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonPublishAddMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPublishedClassSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonPublishedClassSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonPublishedClassUnSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonPublishedClassUnSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonSelectCourse {
            get {
                object obj = ResourceManager.GetObject("ButtonSelectCourse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonSelectFile {
            get {
                object obj = ResourceManager.GetObject("ButtonSelectFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonSelectFileNew {
            get {
                object obj = ResourceManager.GetObject("ButtonSelectFileNew", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonSelectPath {
            get {
                object obj = ResourceManager.GetObject("ButtonSelectPath", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonShowDesktop {
            get {
                object obj = ResourceManager.GetObject("ButtonShowDesktop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonStop {
            get {
                object obj = ResourceManager.GetObject("ButtonStop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonStopConvert {
            get {
                object obj = ResourceManager.GetObject("ButtonStopConvert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonStopConvertDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonStopConvertDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonStopConvertMouseDown {
            get {
                object obj = ResourceManager.GetObject("ButtonStopConvertMouseDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonStopConvertMouseOver {
            get {
                object obj = ResourceManager.GetObject("ButtonStopConvertMouseOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonSuggestion {
            get {
                object obj = ResourceManager.GetObject("ButtonSuggestion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonTabClose {
            get {
                object obj = ResourceManager.GetObject("ButtonTabClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonTabPageAdd {
            get {
                object obj = ResourceManager.GetObject("ButtonTabPageAdd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUnFinishedUpload {
            get {
                object obj = ResourceManager.GetObject("ButtonUnFinishedUpload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUnFinishedUploadDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonUnFinishedUploadDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUpdate {
            get {
                object obj = ResourceManager.GetObject("ButtonUpdate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUpdateIm {
            get {
                object obj = ResourceManager.GetObject("ButtonUpdateIm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUploadCancel {
            get {
                object obj = ResourceManager.GetObject("ButtonUploadCancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUploadFinished {
            get {
                object obj = ResourceManager.GetObject("ButtonUploadFinished", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUploadNext {
            get {
                object obj = ResourceManager.GetObject("ButtonUploadNext", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUploadPre {
            get {
                object obj = ResourceManager.GetObject("ButtonUploadPre", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUploadPreDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonUploadPreDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUploadSubmit {
            get {
                object obj = ResourceManager.GetObject("ButtonUploadSubmit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonUploadSubmitDisabled {
            get {
                object obj = ResourceManager.GetObject("ButtonUploadSubmitDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonVideoConvertSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonVideoConvertSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonVideoConvertUnSelected {
            get {
                object obj = ResourceManager.GetObject("ButtonVideoConvertUnSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonVideoPreview {
            get {
                object obj = ResourceManager.GetObject("ButtonVideoPreview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DefautVideo {
            get {
                object obj = ResourceManager.GetObject("DefautVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FileLoader {
            get {
                object obj = ResourceManager.GetObject("FileLoader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string HTMLHandout {
            get {
                return ResourceManager.GetString("HTMLHandout", resourceCulture);
            }
        }
        
        internal static string HTMLSelectClass {
            get {
                return ResourceManager.GetString("HTMLSelectClass", resourceCulture);
            }
        }
        
        internal static string HTMLSelectClassItem {
            get {
                return ResourceManager.GetString("HTMLSelectClassItem", resourceCulture);
            }
        }
        
        internal static string HTMLSelectCourse {
            get {
                return ResourceManager.GetString("HTMLSelectCourse", resourceCulture);
            }
        }
        
        internal static string HTMLSelectCourseItem {
            get {
                return ResourceManager.GetString("HTMLSelectCourseItem", resourceCulture);
            }
        }
        
        internal static string HTMLUploadClass {
            get {
                return ResourceManager.GetString("HTMLUploadClass", resourceCulture);
            }
        }
        
        internal static string HTMLUploadItem {
            get {
                return ResourceManager.GetString("HTMLUploadItem", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon Icon {
            get {
                object obj = ResourceManager.GetObject("Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IndexImportVideo {
            get {
                object obj = ResourceManager.GetObject("IndexImportVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IndexPublishClass {
            get {
                object obj = ResourceManager.GetObject("IndexPublishClass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IndexTop {
            get {
                object obj = ResourceManager.GetObject("IndexTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IndexVideoRecord {
            get {
                object obj = ResourceManager.GetObject("IndexVideoRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LoginTile {
            get {
                object obj = ResourceManager.GetObject("LoginTile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NormalLogo {
            get {
                object obj = ResourceManager.GetObject("NormalLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoticeInfomation {
            get {
                object obj = ResourceManager.GetObject("NoticeInfomation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoticeQuestion {
            get {
                object obj = ResourceManager.GetObject("NoticeQuestion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UpdateLeft {
            get {
                object obj = ResourceManager.GetObject("UpdateLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Uploadbar1 {
            get {
                object obj = ResourceManager.GetObject("Uploadbar1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Uploadbar2 {
            get {
                object obj = ResourceManager.GetObject("Uploadbar2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Uploadbar3 {
            get {
                object obj = ResourceManager.GetObject("Uploadbar3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UploadIco {
            get {
                object obj = ResourceManager.GetObject("UploadIco", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string UrlHelp {
            get {
                return ResourceManager.GetString("UrlHelp", resourceCulture);
            }
        }
        
        internal static string UrlIndex {
            get {
                return ResourceManager.GetString("UrlIndex", resourceCulture);
            }
        }
        
        internal static string UrlModifyUpload {
            get {
                return ResourceManager.GetString("UrlModifyUpload", resourceCulture);
            }
        }
        
        internal static string UrlPDFConvert {
            get {
                return ResourceManager.GetString("UrlPDFConvert", resourceCulture);
            }
        }
        
        internal static string UrlPublishedClass {
            get {
                return ResourceManager.GetString("UrlPublishedClass", resourceCulture);
            }
        }
        
        internal static string UrlPublishedClassLogined {
            get {
                return ResourceManager.GetString("UrlPublishedClassLogined", resourceCulture);
            }
        }
        
        internal static string UrlSuggestion {
            get {
                return ResourceManager.GetString("UrlSuggestion", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap WaterMark {
            get {
                object obj = ResourceManager.GetObject("WaterMark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
