using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>VFX (game side): the portrait camera on a model (HeadCameraAdjuster) moves the model's MainBone onto
    /// the head-camera layer while it is on and back when it is off, and fits its viewport to the 1280x800 design area.</summary>
    [Collection("UnityEngine")]
    public class VfxTests : BattleHost
    {
        static HeadCameraAdjuster Portrait(out GameObject mainBone)
        {
            GameObject model = new GameObject("model");
            mainBone = new GameObject("MainBone");
            mainBone.transform.parent = model.transform;
            mainBone.layer = 9;
            GameObject head = new GameObject("HeadCamera");
            head.SetActive(false);
            head.transform.parent = model.transform;
            head.AddComponent<Camera>();
            HeadCameraAdjuster adjuster = head.AddComponent<HeadCameraAdjuster>();
            return adjuster;
        }

        [Fact]
        public void ThePortraitCameraShowsOnlyItsModelWhileItIsOn()
        {
            BootPlayer();
            GameObject mainBone;
            HeadCameraAdjuster adjuster = Portrait(out mainBone);

            adjuster.gameObject.SetActive(true);
            Assert.Equal(Const.layer_headcamera, mainBone.layer);
            Assert.Equal(1 << Const.layer_headcamera, adjuster.Cam.cullingMask);

            adjuster.gameObject.SetActive(false);
            Assert.Equal(9, mainBone.layer);
        }

        [Fact]
        public void TheViewportKeepsTheDesignAspectCentredOnAWiderScreen()
        {
            BootPlayer();
            int width = Screen.width, height = Screen.height;
            Screen.width = 1920;
            Screen.height = 900;
            GameObject mainBone;
            HeadCameraAdjuster adjuster = Portrait(out mainBone);
            adjuster.Cam.rect = new Rect(0, 0, 1, 1);
            adjuster.recordedCameraInfo = new CameraInfo { x = 0.1f, y = 0.2f, width = 0.5f, height = 0.4f };

            adjuster.SetCameraRectAsDefaultPos();

            // design width at height 900: 1440, centred on 1920 (240 each side)
            Rect r = adjuster.Cam.rect;
            Assert.Equal((240f + 144f) / 1920f, r.x, 4);
            Assert.Equal(0.5f * 1440f / 1920f, r.width, 4);
            Assert.Equal(0.2f, r.y, 4);
            Assert.Equal(0.4f, r.height, 4);
            Screen.width = width;
            Screen.height = height;
        }
    }
}
