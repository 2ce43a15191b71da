/*
 * Captures the rendered frame into a texture and passes it, with the game's title text, to the
 * share call for iOS or else Android, then destroys the texture. It also holds static menu strings
 * and ReplayKit recording callbacks. A successful record stop opens the video share dialog. A
 * failed record start is logged and shown in a popup, and the start handler removes itself after
 * it runs. An availability change subscribes the discard handler and then discards the recording.
 */
using System.Collections;
using UnityEngine;
public partial class MainMenu : MonoBehaviour
{
    private IEnumerator PostScreenshot() {
        // ReadPixels must run after the frame has finished rendering, or it reads an incomplete
        // buffer.
        yield return new WaitForEndOfFrame();

        // screen size variables
        int width  = Screen.width;
        int height = Screen.height;

        // create new texture
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

        // read pixels from current frame in game
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply uploads the read pixels to the GPU copy of the texture before it is shared.
        tex.Apply();

        // share media
        if(Application.platform == RuntimePlatform.IPhonePlayer) {
            ISN_Singleton<IOSSocialManager>.instance.ShareMedia("Door Slammers Drag Racing", tex);
        }
        else {
            AndroidSocialGate.StartShareIntent("Door Slammers Drag Racing", "Door Slammers Drag Racing", tex, string.Empty);
        }
        // Unity textures are not freed by garbage collection, so the texture is destroyed once the
        // share call returns.
        Destroy(tex);
    }

    public static string PopUpText = string.Empty;
    public static string Condition = "Builder";
    public static string ConditionOld = "Builder";

    private void HandleActionRecordInterrupted (ISN_Error error)
    {
    }

    private void HandleActionRecordStoped(ISN_Result res)
    {
        if(res.IsSucceeded) {
            ISN_ReplayKit.Instance.ShowVideoShareDialog();
        }
        else {
        }
    }

    private void HandleActionShareDialogFinished (ReplayKitVideoShareResult res)
    {
        if(res.Sources.Length > 0) {
            foreach (string r in res.Sources) {
            }
        }
        else {
        }
    }

    private void HandleActionRecordStarted(ISN_Result res)
    {
        if(res.IsSucceeded) {
         
        }
        else {
            Debug.Log("Record start failed: " + res.Error.Description);
            IOSNativePopUpManager.showMessage("Fail", "Error: " + res.Error.Description); 
        }

        // Unsubscribing here means later record starts do not run this handler again.
        ISN_ReplayKit.ActionRecordStarted -= HandleActionRecordStarted;
    }

    private void HandleActionRecorderDidChangeAvailability(bool IsRecordingAvaliable)
    {
        ISN_ReplayKit.ActionRecordDiscard += HandleActionRecordDiscard;
        ISN_ReplayKit.Instance.DiscardRecording();
    }

    private void HandleActionRecordDiscard()
    {
    }


}
