using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
    /// <summary>
    /// WebBrowser with the COM interfaces its hosts implement to supply credentials
    /// (client site, IAuthenticate through IServiceProvider) and a NavigateError event
    /// taken from the browser's DWebBrowserEvents2 connection point.
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
        #region COM interfaces

        [ComImport, Guid("00000118-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IOleClientSite
        {
            void SaveObject();
            void GetMoniker(uint dwAssign, uint dwWhichMoniker, object ppmk);
            void GetContainer(object ppContainer);
            void ShowObject();
            void OnShowWindow(bool fShow);
            void RequestNewObjectLayout();
        }

        [ComImport, Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IAuthenticate
        {
            [PreserveSig]
            int Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword);
        }

        [ComImport, Guid("6d5140c1-7436-11ce-8034-00aa006009fa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IServiceProvider
        {
            [PreserveSig]
            int QueryService(ref Guid guidService, ref Guid riid, ref IntPtr ppvObject);
        }

        [ComImport, Guid("00000112-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IOleObject
        {
            void SetClientSite(IOleClientSite pClientSite);
            void GetClientSite(out IOleClientSite site);
            void SetHostNames(string szContainerApp, string szContainerObj);
            void Close(uint dwSaveOption);
            void SetMoniker(uint dwWhichMoniker, object pmk);
            void GetMoniker(uint dwAssign, uint dwWhichMoniker, out object moniker);
            void InitFromData(object pDataObject, bool fCreation, uint dwReserved);
            void GetClipboardData(uint dwReserved, out object data);
            void DoVerb(uint iVerb, uint lpmsg, object pActiveSite, uint lindex, uint hwndParent, uint lprcPosRect);
            void EnumVerbs(out object e);
            void OleUpdate();
            void IsUpToDate();
            void GetUserClassID(uint pClsid);
            void GetUserType(uint dwFormOfType, uint userType);
            void SetExtent(uint dwDrawAspect, uint psizel);
            void GetExtent(uint dwDrawAspect, uint psizel);
            void Advise(object pAdvSink, out uint cookie);
            void Unadvise(uint dwConnection);
            void EnumAdvise(out object e);
            void GetMiscStatus(uint dwAspect, out uint status);
            void SetColorScheme(object pLogpal);
        }

        /// <summary>DWebBrowserEvents2 (only NavigateError is handled)</summary>
        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
        public interface DWebBrowserEvents2
        {
            [DispId(271)]
            void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp,
                               [In] ref object url, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
        }

        #endregion

        #region NavigateError

        public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);

        public class WebBrowserNavigateErrorEventArgs : EventArgs
        {
            public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
            {
                Url = url;
                Frame = frame;
                StatusCode = statusCode;
                Cancel = cancel;
            }

            public string Url { get; private set; }
            public string Frame { get; private set; }
            public int StatusCode { get; private set; }
            public bool Cancel { get; set; }
        }

        public event WebBrowserNavigateErrorEventHandler NavigateError;

        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            if (NavigateError != null)
            {
                NavigateError(this, e);
            }
        }

        private AxHost.ConnectionPointCookie _cookie;
        private WebBrowserEventSink _sink;

        protected override void CreateSink()
        {
            base.CreateSink();
            try
            {
                _sink = new WebBrowserEventSink(this);
                _cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, _sink, typeof(DWebBrowserEvents2));
            }
            catch
            {
                // No ActiveX browser (for example on Mono): NavigateError is never raised.
                _cookie = null;
            }
        }

        protected override void DetachSink()
        {
            if (_cookie != null)
            {
                _cookie.Disconnect();
                _cookie = null;
            }
            base.DetachSink();
        }

        [ClassInterface(ClassInterfaceType.None)]
        private class WebBrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private readonly WebBrowserEx _browser;

            public WebBrowserEventSink(WebBrowserEx browser)
            {
                _browser = browser;
            }

            public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {
                WebBrowserNavigateErrorEventArgs e = new WebBrowserNavigateErrorEventArgs(
                    url as string, frame as string, statusCode is int ? (int)statusCode : 0, cancel);
                _browser.OnNavigateError(e);
                cancel = e.Cancel;
            }
        }

        #endregion
    }
}
