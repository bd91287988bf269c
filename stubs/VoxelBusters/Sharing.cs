// Stand-in for the device's native sharing plug-in: ShowView prints what would be shared and calls
// back. Facebook is there only when the environment variable DEVICE_HAS_FACEBOOK is 1.
using UnityEngine;
using VoxelBusters.NativePlugins.Internal;

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult
    {
        CLOSED
    }

    public static class NPBinding
    {
        public static readonly Sharing.SharingService Sharing = new Sharing.SharingService();
        public static readonly UIService UI = new UIService();
    }

    public class UIService
    {
        // Anchors a tablet's share popover; a phone's sheet needs no anchor.
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }

    public class ShareSheet : ShareView
    {
        public string Text;

        internal override string Describe()
        {
            return "share sheet: " + Text;
        }
    }

    public class FBShareComposer : ShareView
    {
        bool screenshot;

        public void AttachScreenShot()
        {
            screenshot = true;
        }

        internal override string Describe()
        {
            return "Facebook post" + (screenshot ? " with a screenshot" : "");
        }
    }
}

namespace VoxelBusters.NativePlugins.Internal
{
    public abstract class ShareView
    {
        internal abstract string Describe();
    }
}

namespace VoxelBusters.NativePlugins.Sharing
{
    public class SharingService
    {
        public delegate void Completion(eShareResult result);

        public bool IsFBShareServiceAvailable()
        {
            return System.Environment.GetEnvironmentVariable("DEVICE_HAS_FACEBOOK") == "1";
        }

        public void ShowView(ShareView view, Completion onCompletion)
        {
            Engine.Log("[share] " + view.Describe());
            onCompletion(eShareResult.CLOSED);
        }
    }
}
