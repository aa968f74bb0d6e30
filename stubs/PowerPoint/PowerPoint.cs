// Stand-in for Microsoft.Office.Interop.PowerPoint (Office PowerPoint automation): only the members
// PJMC calls. PowerPoint itself is not part of this project; creating an Application fails with the
// error COM gives when the PowerPoint class is not registered, so callers take their "PowerPoint not
// installed / conversion failed" paths. The MsoTriState arguments are taken as object because PJMC
// carries its own copy of Microsoft.Office.Core.MsoTriState.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType
    {
        ppSaveAsWMV = 37,
    }

    public enum PpMediaTaskStatus
    {
        ppMediaTaskStatusNone = 0,
        ppMediaTaskStatusInProgress = 1,
        ppMediaTaskStatusQueued = 2,
        ppMediaTaskStatusDone = 3,
        ppMediaTaskStatusFailed = 4,
    }

    public class Application
    {
        /// <summary>REGDB_E_CLASSNOTREG: no PowerPoint on this machine.</summary>
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        public Application()
        {
            throw new COMException("PowerPoint.Application is not registered on this machine.", REGDB_E_CLASSNOTREG);
        }

        public Presentations Presentations
        {
            get { throw new InvalidOperationException(); }
        }

        public void Quit()
        {
        }

        public event EApplication_PresentationOpenEventHandler PresentationOpen;
        public event EApplication_PresentationSaveEventHandler PresentationSave;
        public event EApplication_PresentationCloseEventHandler PresentationClose;
    }

    public delegate void EApplication_PresentationOpenEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationSaveEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationCloseEventHandler(Presentation Pres);

    public abstract class Presentations
    {
        public abstract Presentation Open(string fileName, object readOnly, object untitled, object withWindow);
        public abstract Presentation Add(object withWindow);
    }

    public abstract class Presentation
    {
        public abstract string FullName { get; }
        public abstract PageSetup PageSetup { get; }
        public abstract Slides Slides { get; }
        public abstract PpMediaTaskStatus CreateVideoStatus { get; }
        public abstract void SaveAs(string fileName, PpSaveAsFileType fileFormat, object embedTrueTypeFonts);
        public abstract void Close();
    }

    public abstract class PageSetup
    {
        public abstract float SlideWidth { get; }
        public abstract float SlideHeight { get; }
    }

    public abstract class Slides
    {
        public abstract int Count { get; }
        public abstract Slide this[object index] { get; }
    }

    public abstract class Slide
    {
        public abstract void Export(string fileName, string filterName, int scaleWidth, int scaleHeight);
    }
}
