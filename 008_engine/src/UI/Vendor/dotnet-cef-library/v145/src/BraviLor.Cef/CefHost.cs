/*
 * Checks that the native binding inside CefHost is either wholly set or wholly unset.
 * NativeBinding holds a target pointer and a group of function pointers. IsValid and IsAbsent test
 * for those two complete states. EnsureValid throws on any mix of set and unset fields, naming the
 * first null field in declaration order through the Required helper.
 */
using System;
using System.Buffers;
using BraviLor.Cef.Messaging;

namespace BraviLor.Cef;

/// <summary>
/// Owns the CEF runtime. Manages initialization, browser creation, and shutdown.
/// </summary>
public sealed partial class CefHost : IDisposable, IPageMessageTransport
{
    internal unsafe partial struct NativeBinding
    {
        /// <summary>
        /// True only when the target and every function pointer are non-null, so a binding with a
        /// single gap reports false.
        /// </summary>
        public bool IsValid =>
            Target != null &&
            IsRuntimeRunning != null &&
            GetRuntimeLibraryPath != null &&
            CreateRenderHandler != null &&
            AttachBrowser != null &&
            TakeMessageSlot != null &&
            BrowserClosed != null &&
            CreateViewport != null &&
            DestroyViewport != null &&
            AttachBrowserToViewport != null &&
            SetViewportVisible != null &&
            SetViewportFocus != null &&
            SetViewportFocusable != null &&
            SetUiInputMode != null &&
            SetCursorVisible != null &&
            SetViewportPlacement != null &&
            SetViewportInputMode != null;

        /// <summary>
        /// True only when the target and every function pointer are null, which is the state of a
        /// binding that was never filled in.
        /// </summary>
        public bool IsAbsent =>
            Target == null &&
            IsRuntimeRunning == null &&
            GetRuntimeLibraryPath == null &&
            CreateRenderHandler == null &&
            AttachBrowser == null &&
            TakeMessageSlot == null &&
            BrowserClosed == null &&
            CreateViewport == null &&
            DestroyViewport == null &&
            AttachBrowserToViewport == null &&
            SetViewportVisible == null &&
            SetViewportFocus == null &&
            SetViewportFocusable == null &&
            SetUiInputMode == null &&
            SetCursorVisible == null &&
            SetViewportPlacement == null &&
            SetViewportInputMode == null;

        /// <summary>
        /// Uses the class name as the error prefix, giving messages such as "CefHost.Target is
        /// null."
        /// </summary>
        public void EnsureValid() => EnsureValid(nameof(CefHost));

        public void EnsureValid(string path)
        {
            // An entirely empty binding passes without throwing, so only a partly filled binding
            // fails here.
            if (IsAbsent)
                return;

            // Checks run in field order and stop at the first null; with only Target set, the
            // error names IsRuntimeRunning.
            Required(path, nameof(Target), Target);
            // Each function pointer is cast to void* so one helper can test every signature.
            Required(path, nameof(IsRuntimeRunning), (void*)IsRuntimeRunning);
            Required(path, nameof(GetRuntimeLibraryPath), (void*)GetRuntimeLibraryPath);
            Required(path, nameof(CreateRenderHandler), (void*)CreateRenderHandler);
            Required(path, nameof(AttachBrowser), (void*)AttachBrowser);
            Required(path, nameof(TakeMessageSlot), (void*)TakeMessageSlot);
            Required(path, nameof(BrowserClosed), (void*)BrowserClosed);
            Required(path, nameof(CreateViewport), (void*)CreateViewport);
            Required(path, nameof(DestroyViewport), (void*)DestroyViewport);
            Required(path, nameof(AttachBrowserToViewport), (void*)AttachBrowserToViewport);
            Required(path, nameof(SetViewportVisible), (void*)SetViewportVisible);
            Required(path, nameof(SetViewportFocus), (void*)SetViewportFocus);
            Required(path, nameof(SetViewportFocusable), (void*)SetViewportFocusable);
            Required(path, nameof(SetUiInputMode), (void*)SetUiInputMode);
            Required(path, nameof(SetCursorVisible), (void*)SetCursorVisible);
            Required(path, nameof(SetViewportPlacement), (void*)SetViewportPlacement);
            Required(path, nameof(SetViewportInputMode), (void*)SetViewportInputMode);
        }

        /// <summary>
        /// Throws with the path and field name joined by a dot when the pointer is null, and
        /// returns silently otherwise.
        /// </summary>
        private static void Required(string path, string field, void* value)
        {
            if (value == null)
                throw new InvalidOperationException($"{path}.{field} is null.");
        }
    }
}
