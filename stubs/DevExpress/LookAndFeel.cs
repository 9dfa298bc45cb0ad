// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Skin, UltraFlat }

    public sealed class SkinStyle
    {
        private SkinStyle(string skinName)
        {
            SkinName = skinName;
        }

        public static SkinStyle Office2016Dark { get; } = new SkinStyle("Office 2016 Dark");

        public string SkinName { get; }

        public override string ToString() => SkinName;
    }

    // Skins are not drawn here: the look-and-feel only keeps the choices made on it.
    public class UserLookAndFeel
    {
        public UserLookAndFeel(object ownerControl)
        {
            OwnerControl = ownerControl;
        }

        public object OwnerControl { get; }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public bool UseWindowsXPTheme { get; set; }

        public LookAndFeelStyle Style { get; set; }

        public string SkinName { get; set; }

        public void SetSkinStyle(SkinStyle skinStyle)
        {
            SkinName = skinStyle?.SkinName;
            Style = LookAndFeelStyle.Skin;
        }
    }
}
