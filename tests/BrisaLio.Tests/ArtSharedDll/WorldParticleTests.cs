/*
 * Checks the pair that keeps world-space particles right on mirrored bones.
 * WorldParticleOnMirroredBoneFixer, added to a model, gives an offset setter to each child
 * particle system that simulates in world space and has its renderer enabled, inactive ones
 * included, but never a second setter. The setter swaps the two mobile particle shaders for offset
 * variants on its renderer's own material copy. Each frame it writes _ModelOffset: the later move,
 * turned into camera space but not shifted by the camera's position.
 */
using ArtSharedDll;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.ArtSharedDll
{
    [Collection("UnityEngine")]
    public class WorldParticleTests : EngineTestBase
    {
        /// <summary>
        /// Moves its object after the offset setter has recorded the position, as bone mirroring does.
        /// </summary>
        private class LateMover : MonoBehaviour
        {
            /// <summary>
            /// World-space distance added to the position in each LateUpdate.
            /// </summary>
            public Vector3 step;

            void LateUpdate()
            {
                transform.position += step;
            }
        }

        /// <summary>
        /// Builds a particle object with the given simulation space, renderer state and a shared
        /// material of the named shader.
        /// </summary>
        private static GameObject Particles(string name, Transform parent, ParticleSystemSimulationSpace space, bool rendererOn, string shader)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            ParticleSystem ps = go.AddComponent<ParticleSystem>();
            ps.simulationSpace = space;
            ParticleSystemRenderer r = go.AddComponent<ParticleSystemRenderer>();
            r.enabled = rendererOn;
            r.sharedMaterial = new Material(Shader.Find(shader));
            return go;
        }

        [Fact]
        public void Fixer_gives_world_space_particles_an_offset_setter_that_passes_the_late_move()
        {
            // A camera at the origin with no rotation, so camera axes match world axes except that
            // z is flipped.
            new GameObject("Main Camera").AddComponent<Camera>();
            GameObject model = new GameObject("model");
            GameObject fire = Particles("fire", model.transform, ParticleSystemSimulationSpace.World, true, "Mobile/Particles/Additive");
            model.AddComponent<WorldParticleOnMirroredBoneFixer>();

            WorldParticleOffsetSetter setter = fire.GetComponent<WorldParticleOffsetSetter>();
            Assert.NotNull(setter);
            Material mat = fire.GetComponent<Renderer>().material;
            Assert.Equal("Alrano/effect/Particles Offest Additive", mat.shader.name);

            fire.AddComponent<LateMover>().step = new Vector3(1f, 2f, 3f);
            // One frame, in which the LateMover moves the fire by (1, 2, 3) after the setter has
            // recorded its position.
            EngineLoop.Step();

            // Camera space looks down -z.
            Assert.Equal(new Vector4(1f, 2f, -3f, 0f), mat.GetVector("_ModelOffset"));
        }

        [Fact]
        public void Fixer_skips_local_space_and_hidden_particles_and_never_adds_twice()
        {
            GameObject model = new GameObject("model");
            GameObject world = Particles("world", model.transform, ParticleSystemSimulationSpace.World, true, "x");
            GameObject local = Particles("local", model.transform, ParticleSystemSimulationSpace.Local, true, "x");
            GameObject hidden = Particles("hidden", model.transform, ParticleSystemSimulationSpace.World, false, "x");
            GameObject inactive = Particles("inactive", model.transform, ParticleSystemSimulationSpace.World, true, "x");
            inactive.SetActive(false);
            world.AddComponent<WorldParticleOffsetSetter>();

            model.AddComponent<WorldParticleOnMirroredBoneFixer>();

            // world already had a setter, so the fixer added none.
            Assert.Single(world.GetComponents<WorldParticleOffsetSetter>());
            Assert.Null(local.GetComponent<WorldParticleOffsetSetter>());
            Assert.Null(hidden.GetComponent<WorldParticleOffsetSetter>());
            // The inactive object still gets a setter; only local space and a disabled renderer
            // are skipped.
            Assert.NotNull(inactive.GetComponent<WorldParticleOffsetSetter>());
        }

        [Fact]
        public void Setter_swaps_only_the_two_mobile_particle_shaders_on_its_own_material_copy()
        {
            GameObject blended = Particles("b", null, ParticleSystemSimulationSpace.World, true, "Mobile/Particles/Alpha Blended");
            Material shared = blended.GetComponent<Renderer>().sharedMaterial;
            GameObject other = Particles("o", null, ParticleSystemSimulationSpace.World, true, "Custom/Glow");

            blended.AddComponent<WorldParticleOffsetSetter>();
            other.AddComponent<WorldParticleOffsetSetter>();

            Assert.Equal("Alrano/effect/Particles Offest Blended", blended.GetComponent<Renderer>().material.shader.name);
            // Reading .material gave the setter its own copy, so the shared material keeps the
            // original shader.
            Assert.Equal("Mobile/Particles/Alpha Blended", shared.shader.name);
            Assert.Equal("Custom/Glow", other.GetComponent<Renderer>().material.shader.name);
        }

        [Fact]
        public void Offset_is_turned_by_the_camera_but_not_moved_by_it()
        {
            Camera cam = new GameObject("cam").AddComponent<Camera>();
            cam.transform.position = new Vector3(5f, 5f, 5f);
            // Yawed 90 degrees, the camera looks along world +x, so a +x move is straight ahead,
            // which is -1 on view z.
            cam.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            GameObject fire = Particles("fire", null, ParticleSystemSimulationSpace.World, true, "Mobile/Particles/Additive");
            fire.AddComponent<WorldParticleOffsetSetter>();
            fire.AddComponent<LateMover>().step = new Vector3(1f, 0f, 0f);

            EngineLoop.Step();

            Vector4 offset = fire.GetComponent<Renderer>().material.GetVector("_ModelOffset");
            // The camera's position at (5, 5, 5) plays no part: the offset is a difference of two
            // positions, so only the rotation applies.
            Assert.True((new Vector4(0f, 0f, -1f, 0f) - offset).magnitude < 1e-5f, offset.ToString());
        }

        [Fact]
        public void Setter_without_a_renderer_does_nothing()
        {
            new GameObject("cam").AddComponent<Camera>();
            GameObject bare = new GameObject("bare");
            // This object has no renderer; the frame must still run without logging an error.
            bare.AddComponent<WorldParticleOffsetSetter>();
            bare.AddComponent<LateMover>().step = Vector3.one;

            EngineLoop.Step();

            Assert.Empty(Errors);
        }
    }
}
