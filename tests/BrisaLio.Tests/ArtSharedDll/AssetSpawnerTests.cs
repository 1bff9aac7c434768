/*
 * Checks the battle scene setup done by AssetSpawner: the camera and scene settings Awake applies,
 * the fore camera it builds under the main camera, the formation slots, placement from logic
 * positions and the dark mask switch. Each test gets a fresh spawner. Its scene references are
 * wired while its object is inactive and the object is then activated, so Awake sees them. The
 * expected numbers pin the layout: columns 3 apart on x with a 0.2 outward stagger on some rows,
 * and rows 0.7 apart in y and z in the front column, 1.5 in the others.
 */
using ArtSharedDll;
using UnityEngine;
using UnityExtension;
using Xunit;

namespace BrisaLio.Tests.ArtSharedDll
{
    [Collection("UnityEngine")]
    public class AssetSpawnerTests : EngineTestBase
    {
        /// <summary>
        /// Scene objects handed to the spawner in the constructor, kept so the tests can check what
        /// Awake and the spawner's calls did to them.
        /// </summary>
        private readonly AssetSpawner mSpawner;
        private readonly Camera mMain;
        private readonly GameObject mMask;
        private readonly Transform mBattleField;
        private readonly Transform mSceneAndRole;
        private readonly Transform mUiPatch;

        public AssetSpawnerTests()
        {
            // Scene fields are set before Awake, as a loaded scene has them.
            GameObject go = new GameObject("AssetSpawner");
            // The component is added while the object is inactive, so its Awake is held back until
            // the object is activated at the end of the constructor.
            go.SetActive(false);
            mSpawner = go.AddComponent<AssetSpawner>();

            mMain = new GameObject("MainCamera").AddComponent<Camera>();
            // Main depth 2; the fore camera Awake makes is expected at depth 3, so it renders
            // after this one.
            mMain.depth = 2f;
            // The main camera sees only the Default layer, which keeps AvatarFore out of its view.
            mMain.cullingMask = 1 << LayerMask.NameToLayer("Default");
            mMask = new GameObject("DarkMask");
            mMask.SetActive(false);
            mSceneAndRole = new GameObject("SceneAndRole").transform;
            mBattleField = new GameObject("BattleField").transform;
            // BattleField sits under SceneAndRole, so the 15 degree tilt Awake gives SceneAndRole
            // also turns the battlefield and the avatars placed on it.
            mBattleField.parent = mSceneAndRole;
            mUiPatch = new GameObject("UIProtoPatch").transform;

            mSpawner._mainCamera = mMain;
            mSpawner._darkMask = mMask;
            mSpawner._battleFieldRoot = mBattleField;
            mSpawner._SceneAndRoleParent = mSceneAndRole;
            mSpawner._UIProtoPatch = mUiPatch;
            // Activation runs Awake, which reads the fields just set.
            go.SetActive(true);
        }

        private static void AssertNear(Vector3 expected, Vector3 actual)
        {
            // Passes when the two points lie within 1e-4 of each other; the message prints both to
            // four decimals.
            Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected.ToString("F4") + " got " + actual.ToString("F4"));
        }

        [Fact]
        public void Avatars_are_placed_in_formation_and_both_cameras_get_the_view_rect()
        {
            Transform player = new GameObject("player").transform;
            Transform enemy = new GameObject("enemy").transform;

            // Enemy slot 4 is column 1 row 0: x 6, plus the 0.2 stagger enemies get on row 0,
            // gives 6.2.
            mSpawner.SetAvatarPosition(true, 0, player);
            mSpawner.SetAvatarPosition(false, 4, enemy);

            Assert.Same(mBattleField, player.parent);
            AssertNear(new Vector3(-3.2f, -0.8f, 0.7f), player.localPosition);
            // Players face +x and enemies face -x, toward each other.
            AssertNear(Vector3.right, player.forward);
            AssertNear(new Vector3(6.2f, -1.5f, 0f), enemy.localPosition);
            AssertNear(Vector3.left, enemy.forward);

            Rect r = new Rect(0f, 0.1f, 1f, 0.8f);
            // The fore camera gets the same view rect as the main camera.
            mSpawner.SetupCameraViewRect(r);
            Assert.Equal(r, mMain.rect);
            Assert.Equal(r, mSpawner._ForeCamera.rect);
        }

        [Fact]
        public void Awake_applies_the_camera_settings_and_makes_the_fore_camera()
        {
            Assert.Equal(8f, mMain.orthographicSize);
            AssertNear(new Vector3(15f, 0f, 0f), mSceneAndRole.localEulerAngles);
            Assert.Equal(new Vector3(24f, 16f, 1f), mUiPatch.localScale);

            // The fore camera is a child at the main camera's origin with the same size. It clears
            // only depth, draws only AvatarFore at depth 3 over the main camera's 2, and starts
            // disabled.
            Camera fore = mSpawner._ForeCamera;
            Assert.Equal("ForeCamera", fore.name);
            Assert.Equal(8f, fore.orthographicSize);
            Assert.Equal(CameraClearFlags.Depth, fore.clearFlags);
            Assert.Equal(1 << LayerMask.NameToLayer("AvatarFore"), fore.cullingMask);
            Assert.Equal(3f, fore.depth);
            Assert.Same(mMain.transform, fore.transform.parent);
            Assert.Equal(Vector3.zero, fore.transform.localPosition);
            Assert.False(fore.enabled);
        }

        [Fact]
        public void Positions_follow_the_row_and_column_rules()
        {
            // Column 0 rows 1, 0, -1; players stagger rows 1 and -1, enemies row 0.
            AssertNear(new Vector3(-3.2f, -0.8f, 0.7f), mSpawner.GetDefaultPosition(true, 0));
            // Slot 1 is row 0: y -1.5, z 0, and players have no stagger there, so x stays -3.
            AssertNear(new Vector3(-3f, -1.5f, 0f), mSpawner.GetDefaultPosition(true, 1));
            AssertNear(new Vector3(-3.2f, -2.2f, -0.7f), mSpawner.GetDefaultPosition(true, 2));
            // Enemies stagger row 0 instead, so enemy slot 1 goes out to 3.2 while slot 0 stays at
            // 3.
            AssertNear(new Vector3(3.2f, -1.5f, 0f), mSpawner.GetDefaultPosition(false, 1));
            AssertNear(new Vector3(3f, -0.8f, 0.7f), mSpawner.GetDefaultPosition(false, 0));
            // Far columns use the wider row spacing.
            AssertNear(new Vector3(-6.2f, 0f, 1.5f), mSpawner.GetDefaultPosition(true, 3));
            // Slot 7 is column 2 row 0: x -9 with no stagger.
            AssertNear(new Vector3(-9f, -1.5f, 0f), mSpawner.GetDefaultPosition(true, 7));
            // Logic positions have no stagger.
            AssertNear(new Vector3(-3f, -0.8f, 0.7f), mSpawner.GetDefaultPosition(true, 0, true));
            // The start position is pushed out by the half width of 13.5 toward the own side.
            AssertNear(new Vector3(-16.7f, -0.8f, 0.7f), mSpawner.GetStartPosition(true, 0));
            // Enemy slot 0 has no stagger, so 3 + 13.5 = 16.5; the player's slot 0 gives -3.2 -
            // 13.5 = -16.7.
            AssertNear(new Vector3(16.5f, -0.8f, 0.7f), mSpawner.GetStartPosition(false, 0));
        }

        [Fact]
        public void Logic_position_sets_x_and_keeps_the_avatar_height_and_depth()
        {
            Transform avatar = new GameObject("a").transform;
            avatar.position = new Vector3(0f, 1.5f, 2f);

            // Only x comes from the logic position, plus the slot's stagger: -5 - 0.2 = -5.2. The
            // logic y of 99 is dropped, and the avatar keeps y 1.5 and z 2.
            mSpawner.SetPositionByLogicPos(true, 0, new Vector2(-5f, 99f), avatar);
            AssertNear(new Vector3(-5.2f, 1.5f, 2f), avatar.localPosition);

            // Enemy slot 1 is row 0, which enemies stagger, so 4 + 0.2 = 4.2.
            mSpawner.SetPositionByLogicPos(false, 1, new Vector2(4f, 99f), avatar);
            AssertNear(new Vector3(4.2f, 1.5f, 2f), avatar.localPosition);
        }

        [Fact]
        public void Mask_switches_the_fore_camera_and_puts_the_skill_root_back_on_Default()
        {
            // An effect is parented under the skill system's shared world root, and the root is
            // put on AvatarFore before the mask is shown.
            Transform root = AvatarAppearance.SkillSystemWorldRootNode;
            GameObject fx = new GameObject("fx");
            fx.transform.SetParentAndClearLocal(root, false);
            root.gameObject.SetLayer(LayerMask.NameToLayer("AvatarFore"));

            mSpawner.EnableMask(true);
            Assert.True(mSpawner._ForeCamera.enabled);
            Assert.True(mMask.activeSelf);
            Assert.Equal(LayerMask.NameToLayer("AvatarFore"), fx.layer);

            // Turning the mask off disables the fore camera and hides the mask. It also moves the
            // root and its child back to layer 0, Unity's Default, which the main camera draws.
            mSpawner.EnableMask(false);
            Assert.False(mSpawner._ForeCamera.enabled);
            Assert.False(mMask.activeSelf);
            Assert.Equal(0, root.gameObject.layer);
            Assert.Equal(0, fx.layer);
        }
    }
}
