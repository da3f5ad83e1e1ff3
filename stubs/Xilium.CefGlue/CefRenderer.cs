// Stand-in for CEF's renderer processes as the game's side of the customised binding reaches them (native exports, here
// [UnmanagedCallersOnly] functions): the page of a browser sends the browser process a shared-memory process message,
// and takes the messages the browser process sent it.
using System.Runtime.InteropServices;
using System.Text;

namespace Xilium.CefGlue;

public static unsafe class CefRenderer
{
    /// <summary>
    /// (browser identifier, UTF-8 message name, its length, region, its size): the page sends a message carrying a copy
    /// of the region; 1 when the browser process took it, 0 when it did not or there is no such browser.
    /// </summary>
    [UnmanagedCallersOnly]
    public static byte PageSends(int browser, byte* name, int nameLength, byte* region, nuint size)
    {
        CefBrowser? page = CefBrowserHost.GetBrowser(browser);
        if (page == null)
            return 0;
        var builder = CefSharedProcessMessageBuilder.Create(Encoding.UTF8.GetString(name, nameLength), size);
        new ReadOnlySpan<byte>(region, (int)size).CopyTo(new Span<byte>((void*)builder.Memory(), (int)size));
        return page.RendererSends(builder.Build()) ? (byte)1 : (byte)0;
    }

    /// <summary>
    /// (browser identifier, buffer, its capacity): takes the oldest message the browser process sent the page, copying
    /// its region into the buffer; returns the region's size, 0 when no message waits, -1 when the buffer is too small.
    /// </summary>
    [UnmanagedCallersOnly]
    public static int PageTakes(int browser, byte* buffer, int capacity)
    {
        List<CefProcessMessage>? inbox = CefBrowserHost.GetBrowser(browser)?.RendererInbox;
        if (inbox is not { Count: > 0 })
            return 0;
        CefSharedMemoryRegion region = inbox[0].GetSharedMemoryRegion()!;
        if ((int)region.Size > capacity)
            return -1;
        inbox.RemoveAt(0);
        new ReadOnlySpan<byte>((void*)region.Memory, (int)region.Size).CopyTo(new Span<byte>(buffer, capacity));
        return (int)region.Size;
    }
}
