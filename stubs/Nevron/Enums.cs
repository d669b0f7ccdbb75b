// Stand-in for the Nevron UI library: the enumerations the program names (only the values it uses).
using System;

namespace Nevron.GraphicsCore
{
    public enum FontStyleEx { Regular, Bold }
}

namespace Nevron.UI
{
    public enum AutoSizeMask { Width }
    public enum BlendStyle { Splendid }
    public enum BorderStyle3D { Raised, Flat, Flat3D }
    public enum TooltipTriggerEvent { }
}

namespace Nevron.UI.WinForm.Controls
{
    public enum BackgroundType { }
    public enum ColorScheme { Default, Blue, Office2007Black, Office2007Blue, Office2007Silver, Vista }
    // Image and Text are the two styles the designer files pick (1 and 2); other values show image and text.
    public enum CommandStyle { Image = 1, Text = 2 }
    public enum FillStyle { Solid, SolidFill }
    public enum GroupBoxStyle { Standard, Windows7 }
    public enum NSystemImages { Information }
    public enum PaletteInheritance { None }
    public enum PersistencyFormat { Binary }
    [Flags] public enum PopupAnimation { Slide = 1, Fade = 2 }
    public enum PopupAnimationDirection { Auto }
    public enum PredefinedFrame { Office2007, Office2007Silver, Vista }
    public enum PredefinedPopupStyle { Office }
    public enum ShowArrowStyle { }
    public enum TabFitMode { None }
    // 0 (unset) centres the dialog.
    public enum TaskDialogDisplayPosition { BottomRight = 1 }
}

namespace Nevron.UI.WinForm.Docking
{
    public enum DocumentViewStyle { VisualStudio2005 }
    public enum TabAlign { LeftOrTop }
    [Flags] public enum DocumentStripButtons { CloseActiveTab = 1, ScrollActiveTabIntoView = 2 }
}
