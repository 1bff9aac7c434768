/*
 * Runs a test screen that switches between two webcam feeds and can save screen captures as PNG
 * data. OnGUI draws three buttons each frame: the first two call startFrontCamera or
 * startBackCamera, and the third pauses both feeds. Each start method pauses the other feed, then
 * resumes its own texture or, on first use, starts a coroutine that asks for webcam permission and
 * creates it. The back feed uses the first device found and the front feed uses the second. Both
 * coroutines write the shared deviceName field.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Threading;

public class CamareScript : MonoBehaviour {

    /// <summary>
    /// Screen rectangles in GUI pixels, measured from the top left: the front feed is drawn at the
    /// right and the back feed at the left.
    /// </summary>
    public const int CAMERA_FRONT_X             = 600;
    public const int CAMERA_FRONT_Y             = 200;
    public const int CAMERA_FRONT_W             = 200;
    public const int CAMERA_FRONT_H             = 180;

    public const int CAMERA_BACK_X             = 200;
    public const int CAMERA_BACK_Y             = 200;
    public const int CAMERA_BACK_W             = 200;
    public const int CAMERA_BACK_H             = 180;


    //摄像头名称
    public string deviceName;
    //后置摄像头的纹理
    WebCamTexture texBack;
    //前置摄像头的纹理
    WebCamTexture texFront;

    void Start() {
    }

    void Update() {

    }
    
    /// <summary>
    /// The textures stay null until the camera coroutine has finished, so a feed appears only on a
    /// later frame.
    /// </summary>
    void OnGUI() {
        if (GUI.Button(new Rect(0, 0, 100, 100), "clickF")) {

            startFrontCamera();
        }

        if (GUI.Button(new Rect(0, 100, 100, 100), "clickB")) {

            startBackCamera();

        }
        if (GUI.Button(new Rect(0, 200, 100, 30), "pause")) {

            pauseAllCamera();
        }
        //左边摄像头画面
        if (texBack != null) {
            GUI.DrawTexture(new Rect(CAMERA_BACK_X, CAMERA_BACK_Y, CAMERA_BACK_W, CAMERA_BACK_H), texBack);
        }

        //右边摄像头画面
        if (texFront != null) {
            // The source rect starts at y=180 with height -180, so the front image is drawn
            // flipped vertically.
            DrawTextureWithTexCoords(new Rect(CAMERA_FRONT_X, CAMERA_FRONT_Y, CAMERA_FRONT_W, CAMERA_FRONT_H),
                                    new Rect(0, 180, CAMERA_FRONT_W, -CAMERA_FRONT_H), texFront);
        }
    }


    /// <summary>
    /// Turns a source rect given in texture pixels into the 0..1 UV rect
    /// GUI.DrawTextureWithTexCoords expects. For example, with a 400x360 texture, (0,180,200,-180)
    /// becomes x=0, y=1-(180-180)/360=1, w=0.5, h=-0.5.
    /// </summary>
    private void DrawTextureWithTexCoords(Rect destRect, Rect sourceRect, Texture tex) {

        int texWidth = tex.width;
        int texHeight = tex.height;
        sourceRect.x = sourceRect.x / texWidth;

        // UV space has its origin at the bottom, so the rect's far edge is measured from the top
        // and then inverted.
        sourceRect.y = 1 - (sourceRect.y + sourceRect.height) / texHeight;


        sourceRect.width = sourceRect.width / texWidth;
        sourceRect.height = sourceRect.height / texHeight;
        GUI.DrawTextureWithTexCoords(destRect, tex, sourceRect, true);


    }

    /// <summary>
    /// 截图保存原始相片
    /// </summary>
    /// <returns></returns>
    IEnumerator getTexture2dshexiang() {

        while (true) {
            // ReadPixels needs the frame fully rendered, so each capture waits for the end of the
            // frame.
            yield return new WaitForEndOfFrame();

            Texture2D t = new Texture2D(200, 180, TextureFormat.RGB24, true);

            Rect rectFront1 = new Rect(200, 320, 200, 180);
            // ReadPixels takes screen coordinates counted from the bottom-left corner, so this
            // rect is not the same as the GUI rect used for drawing.
            t.ReadPixels(rectFront1, 0, 0, false);
            t.Apply();
            print(t);
            byte[] byt = t.EncodeToPNG();// 转为png格式
            // The file name splits Time.time at the decimal point. For example, 12.345 gives
            // "12_345.png" in the shexiang folder under Application.dataPath.
            File.WriteAllBytes(Application.dataPath + "/shexiang/" + Time.time.ToString().Split('.')[0] + "_" + Time.time.ToString().Split('.')[1] + ".png", byt);

            // Coroutines run on the main thread, so this blocks the whole game for 200 ms after
            // each save, which spaces the captures apart.
            Thread.Sleep(200);
        }
              
    }

    /// <summary>
    /// 截图保存原始相片
    /// </summary>
    /// <returns></returns>
    IEnumerator getTexture2d() {

        yield return new WaitForEndOfFrame();

        
        Texture2D t = new Texture2D(200, 180);

        Rect rectFront1 = new Rect(200,320, 200, 180);
        t.ReadPixels(rectFront1, 0, 0, false);
        t.Apply();
        byte[] byt = t.EncodeToPNG();// 转为png格式
        // Names the file after Time.time, so a second capture at the same time value overwrites
        // the first.
        File.WriteAllBytes(Application.dataPath + "/" +  Time.time + ".jpg", byt);

    }

    IEnumerator cameraBack() {
        // Yielding the request suspends the coroutine until the user answers. Only after that does
        // the permission check mean anything.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam)) {

            WebCamDevice[] devices = WebCamTexture.devices;

            for (int i = 0; i < devices.Length; i++) {
                Debug.LogError("cameraName:" + devices[i].name);
            }

            // Needs at least one device. Without one, texBack stays null and later clicks start
            // this coroutine again.
            if (devices.Length > 0) {
                //取第一个摄像头的名称
                deviceName = devices[0].name;
                //使用摄像头名称作为参数，创建新的纹理
                texBack = new WebCamTexture(deviceName,400,400,24);
                //开启摄像头摄像
                texBack.Play();
            }
        }
    }
    //前置摄像头读取
    IEnumerator cameraFront() {

        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam)) {

            WebCamDevice[] devices = WebCamTexture.devices;

            for (int i = 0; i < devices.Length; i++) {
                Debug.LogError("cameraName:" + devices[i].name);
            }

            // The front feed needs a second device. With only one camera, texFront stays null.
            if (devices.Length > 1) {
                //取第二个摄像头的名称
                deviceName = devices[1].name;
                //使用摄像头名称作为参数，创建新的纹理
                texFront = new WebCamTexture(deviceName,400,360, 24);
                //开启摄像头摄像
                texFront.Play();
            }

        }
    }

    /// <summary>
    /// Pauses the back feed first so that only one camera runs at a time.
    /// </summary>
    public void startFrontCamera() {

        if (texBack != null) {
            texBack.Pause();
        }


        if (texFront != null) {

            texFront.Play();
        } else {
            StartCoroutine(cameraFront());
        }
    }

    public void startBackCamera() {

        if (texFront != null) {
            texFront.Pause();

        }


        if (texBack != null) {
            texBack.Play();
        } else {
            StartCoroutine(cameraBack());
        }
    }

    public void pauseAllCamera() {
        if (texBack != null) {
            texBack.Pause();
        }
        if (texFront != null) { 
                texFront.Pause();
        }
    }
     
}
