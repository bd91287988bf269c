using VoxelBusters.NativePlugins;

/// <summary>
/// Opens the device's share sheet with a title, a message and a link, through the sharing plug-in.
/// </summary>
public class Share
{
    public static void CallShare(string title, string message, string url)
    {
        ShareSheet shareSheet = new ShareSheet();
        shareSheet.Text = title + "\n" + message + "\n" + url;
        NPBinding.Sharing.ShowView(shareSheet, FinishedSharing);
    }

    private static void FinishedSharing(eShareResult result)
    {

    }
}
