// Stand-in for the viewer's module library Esb.Desktop.Module.dll (see README.md): ESB only packs
// this file next to Desktop.exe.
namespace Esb.Desktop.Module
{
    public class DesktopModule
    {
    }
}
