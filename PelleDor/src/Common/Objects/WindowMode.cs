/*
 * Window or Fullscreen display mode; Window is 0 and is the default.
 */
namespace Common.Objects
{
    public enum WindowMode
    {
        Window, 
        Fullscreen
    }
}
