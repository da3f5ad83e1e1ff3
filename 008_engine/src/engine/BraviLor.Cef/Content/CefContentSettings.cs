namespace BraviLor.Cef.Content;

/// <summary>
/// <para>
/// The content served under <c>bravilor://&lt;host&gt;/</c>: a folder per host, or single files at a path.
/// </para>
/// </summary>
/// <remarks>
/// <para>
/// Registered on the game thread and read on CEF's threads, so every access takes the lock.
/// </para>
/// </remarks>
public sealed class CefContentSettings
{
    private readonly object _gate = new();
    private readonly Dictionary<string, string> _folders = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, string> _files = new(StringComparer.OrdinalIgnoreCase);

    public void RegisterFolder(string host, string directory)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(host);
        ArgumentException.ThrowIfNullOrWhiteSpace(directory);
        lock (_gate)
            _folders[host] = Path.GetFullPath(directory);
    }

    public void RegisterFile(string host, string path, string file)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(host);
        ArgumentException.ThrowIfNullOrWhiteSpace(file);
        lock (_gate)
            _files[Key(host, path)] = Path.GetFullPath(file);
    }

    public void Unregister(string host)
    {
        lock (_gate)
        {
            _folders.Remove(host);
            // Keys are host + "/" + path, as Key builds them. ToArray copies them first, because
            // removing entries while enumerating Keys throws.
            foreach (string key in _files.Keys.Where(k => k.StartsWith(host + "/", StringComparison.OrdinalIgnoreCase)).ToArray())
                _files.Remove(key);
        }
    }

    /// <returns>The file that serves a path under a host, or null when none is registered or it does not exist.</returns>
    internal string? Resolve(string host, string path)
    {
        string? file;
        lock (_gate)
        {
            // A file registered at the exact path wins over the host's folder.
            if (!_files.TryGetValue(Key(host, path), out file) && _folders.TryGetValue(host, out string? folder))
            {
                file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(path.TrimStart('/'))));
                // The resolved file must stay inside the folder. The appended separator keeps a
                // sibling like app2 from passing for app, and an escaped ../ that resolved upward
                // fails here.
                if (!file.StartsWith(folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                    file = null;
            }
        }
        return file != null && File.Exists(file) ? file : null;
    }

    /// <summary>
    /// Key("ui", "/a.js") and Key("ui", "a.js") both give "ui/a.js".
    /// </summary>
    private static string Key(string host, string path) => host + "/" + path.TrimStart('/');
}
