/*
 * Captures the screen to a PNG, shows it in a preview image and opens the share sheet with a
 * localized message, the Android link and a hashtag. The first click captures; every later click
 * skips capturing and shares again. During capture the preview is hidden and the front panel is
 * pushed far below the view, so neither appears in the image. A coroutine waits for the file, then
 * CaptureEnd restores the panel, loads the file into the preview and hands the path and text to
 * ScreenShotShareButton. The click flag blocks re-entry until sharing starts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class ScreenShotButton : MonoBehaviour {
    private const string folderName = "BattleJelly";
    private const string ssName = "";
    private const string extension = ".png";

    /// <summary>
    /// The panel moves down by this many units before capture and back up by the same amount
    /// afterwards, which keeps it out of the image without deactivating it.
    /// </summary>
    private const float PanelOffsetY = 10000f;

    private const string line1Jp = "たくさんのミニゲームで対戦できる！";
    private const string line1En = "OMG!!";
    private const string line2Jp = "いっしょにあそぼう！！";
    private const string line2En = "Let's play together!";
    private const string hashTag  = "#battlejelly_game";

    [SerializeField]
    private RawImage targetTexture;
    [SerializeField]
    private GameObject frontPanel;

    [SerializeField]
    private ScreenShotShareButton screenShotShareButton;
    [SerializeField]
    private Text screenShotShareButtonLabel;

    public static string AndroidURL = "http://downloads.example/app";
    /// <summary>
    /// fileName is set on each capture, and AbsolutePath is derived from it, so it must be set
    /// before any file check.
    /// </summary>
    string path = string.Empty, fileName= string.Empty, folderPath = string.Empty;
    bool click;

    /// <summary>
    /// Preview height read from the RawImage at Start. Each loaded screenshot is scaled so that its
    /// longer side equals this value.
    /// </summary>
    float textureHeight;

    bool snapFlg;

    private void Start() {
        folderPath = System.Environment.GetFolderPath(
                         System.Environment.SpecialFolder.MyPictures)
                     + "/" + folderName;

        if (targetTexture != null) {
            textureHeight = targetTexture.rectTransform.sizeDelta.y;
        }
    }

    public void OnClick() {
        // Ignored while a capture is still in progress.
        if (click) { return; }
        // Refreshes AndroidURL from the web service. The share text reads it only when CaptureEnd
        // runs, so a reply that arrives before then is included.
        UrlCheck();
        click = true;

        SaveScreenShot();
        // Set after the first capture starts, so every later click takes the share-only branch of
        // SaveScreenShot.
        snapFlg = true;
    }

    bool zoom;
    bool zoomAnim;
    [SerializeField]
    private GameObject zoomFilter;

    public void SaveScreenShot() {

        if (!snapFlg) {
            // The timestamp has one-second resolution, so two captures in the same second get the
            // same name; the existing file is deleted further down.
            string date = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");

            fileName = ssName + date + extension;
            path = string.Empty;

            switch (Application.platform) {
            // On iOS only the file name is passed, and AbsolutePath looks for it under
            // persistentDataPath.
            case RuntimePlatform.IPhonePlayer:
                path = fileName;
                break;
            case RuntimePlatform.Android:
                // On Android the target folder under external storage is created first. A failure
                // here is swallowed and the capture still goes ahead.
                if (!Directory.Exists(AbsoluteFolderPath)) {
                    try {
                        DirectoryInfo di = Directory.CreateDirectory(AbsoluteFolderPath);
                    } catch { }
                }

                // The capture path is relative, while AbsolutePath names the same file as
                // ExternalStorageDirectory plus folderPath. Both must resolve to one file, or
                // CaptureWait never sees it.
                string androidpath = "../../../.." + folderPath;
                path = androidpath + "/" + fileName;
                break;
            default:
                path = Application.persistentDataPath + "/" + fileName;
                break;
            }

            // With no path, the click lock is released so the button can be pressed again.
            if (string.IsNullOrEmpty(path)) {
                click = false;
                return;
            }

            if (targetTexture != null) {
                targetTexture.gameObject.SetActive(false);
            }
            try {
                // An old file at this path would satisfy CaptureWait's existence check before the
                // new capture is written.
                if (File.Exists(AbsolutePath)) {
                    File.Delete(AbsolutePath);
                }
            } catch { }
            if (frontPanel != null) {
                frontPanel.transform.localPosition += Vector3.down * PanelOffsetY;
            }

            // CaptureScreenshot does not write the file immediately, so the result is handled in
            // CaptureWait rather than here.
            Application.CaptureScreenshot(path);
            Debug.Log("path:" + path);
            StartCoroutine(CaptureWait());
        } else {
            click = false;
            screenShotShareButton.OnClick();
        }
    }

    IEnumerator CaptureWait() {
        // Polls each frame until the PNG exists, then waits three more frame ends before reading
        // it, giving the write time to finish.
        while (!File.Exists(AbsolutePath)) { yield return null; }
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        CaptureEnd();
    }

    /// <summary>
    /// スクリーンショット
    /// </summary>
    void CaptureEnd() {
        if (frontPanel != null) {
            frontPanel.transform.localPosition += Vector3.up * PanelOffsetY;
        }
        // Registers the new PNG with the Android media scanner so that it appears in the gallery.
        if (Application.platform == RuntimePlatform.Android) {
            ScanMedia(folderPath + "/" + fileName);
        }

        if (targetTexture != null) {
            var filePath = AbsolutePath;
            byte[] bytes2 = File.ReadAllBytes(filePath);
            // LoadImage replaces the 0x0 size with the PNG's own dimensions.
            Texture2D tex2d = new Texture2D(0, 0, TextureFormat.RGB24, false);
            tex2d.Apply(true, true);
            tex2d.LoadImage(bytes2);
            bytes2 = null;

            // The previous preview texture is destroyed before being replaced, because textures
            // created at runtime are not freed automatically.
            TextureRelease();
            targetTexture.texture = tex2d;
            targetTexture.SetNativeSize();
            // Example: with textureHeight 600, a native 1080x1920 capture takes the else branch:
            // width = 600*1080/1920 = 337.5, truncated to 337, giving 337x600. A landscape capture
            // is scaled so that its width is 600.
            if (targetTexture.rectTransform.sizeDelta.x > targetTexture.rectTransform.sizeDelta.y) {
                float y = textureHeight * targetTexture.rectTransform.sizeDelta.y / targetTexture.rectTransform.sizeDelta.x;
                targetTexture.rectTransform.sizeDelta = new Vector2(
                    (int)textureHeight, (int)y
                );
            } else {
                float x = textureHeight * targetTexture.rectTransform.sizeDelta.x / targetTexture.rectTransform.sizeDelta.y;
                targetTexture.rectTransform.sizeDelta = new Vector2(
                    (int)x, (int)textureHeight
                );
            }

            targetTexture.gameObject.SetActive(true);
        }

        // The image is shared by file path with no separate link. The text is the localized
        // two-line message, then the Android link, then the hashtag, separated by blank lines.
        screenShotShareButton.url = string.Empty;
        screenShotShareButton.textureUrl = AbsolutePath;
        screenShotShareButton.text = Utility.Japanese ?
            line1Jp + "\n\n" + line2Jp :
            line1En + "\n\n" + line2En;

        screenShotShareButton.text += "\n\n" + "Android" + "\n" + AndroidURL;

        screenShotShareButton.text += "\n\n" + hashTag;
        if (screenShotShareButtonLabel != null) {
            screenShotShareButtonLabel.text = Utility.Japanese ? "シェアする！" : "SHARE";
        }
        // Releasing the lock ends the capture cycle. Because snapFlg is set, the next click only
        // shares again.
        click = false;
        screenShotShareButton.OnClick();
    }
    void ScanMedia(string fileName) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
                using (AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext")) {
                    using (AndroidJavaClass media = new AndroidJavaClass("android.media.MediaScannerConnection")) {
                        using (AndroidJavaClass ajc = new AndroidJavaClass("android.os.Environment")) {
                            using (AndroidJavaObject cls = ajc.CallStatic<AndroidJavaObject>("getExternalStorageDirectory")) {
                                string clst = cls.Call<string>("toString");
                                // The argument is appended directly to the external storage root
                                // string, with no separator added.
                                string fileName2 = clst + fileName;
                                Debug.Log("search path : " + fileName2);
                                media.CallStatic("scanFile", context, new string[]{fileName2}, new string[]{"image/png"}, null);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Absolute locations used to check for and read the file: on Android, external storage plus
    /// folderPath; on every other platform, persistentDataPath.
    /// </summary>
    private string AbsoluteFolderPath { get { return Cross.Android.UserData.ExternalStorageDirectory +folderPath; } }
    private string AbsolutePath { get { return Application.platform == RuntimePlatform.Android ? AbsoluteFolderPath +"/"+fileName : Application.persistentDataPath + "/" + fileName; } }

    void TextureRelease() {
        if (targetTexture.mainTexture != null) {
            Destroy(targetTexture.mainTexture);
        }
    }

    void TextureZoom() {
        // zoomAnim blocks another toggle until ZoomEnd or ZoomBackEnd clears it. ZoomBackEnd also
        // hides the filter.
        if (zoomAnim) { return; }
        zoomAnim = true;
        zoomFilter.SetActive(true);
        zoom = !zoom;
    }
    void ZoomEnd() {
        zoomAnim = false;
    }
    void ZoomBackEnd() {
        zoomAnim = false;
        zoomFilter.SetActive(false);
    }

    static System.Action<Cross.WebService.Main> act = null;
    public static void UrlCheck() {
        // The callback is built once and reused for every request. It keeps the current AndroidURL
        // unless the first returned row has a non-null string01.
        if (act == null) {
            act = (mains) => {
                if (mains == null) { return; }
                if (mains.data.Length == 0) { return; }
                if (mains.data[0] == null) { return; }
                if (mains.data[0].string01 == null) { return; }
                AndroidURL = mains.data[0].string01.ToString();
            };
        }

        Cross.WebService.Service.LoadMain(act);
    }
}
