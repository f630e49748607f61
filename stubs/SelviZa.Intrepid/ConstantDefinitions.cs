// Stands in for the SelviZa.Intrepid library's Win32 constants (SelviZa.Intrepid.WinApi), which no
// part holds: the window class styles that the OpenGL control asks for.
namespace SelviZa.Intrepid.WinApi
{
    public static class ConstantDefinitions
    {
        public const uint CS_VREDRAW = 0x0001;
        public const uint CS_HREDRAW = 0x0002;
        public const uint CS_OWNDC = 0x0020;
    }
}
