/*
 * Drives the game's animation and pooled-item components on the engine clock and checks what is
 * visible after a counted number of frames. Each frame is 0.02 s, so every frame count below is a
 * time: 5 frames is 0.1 s. PoolItemTests builds one item per case through Item, then checks both
 * despawn modes and the case of AnimOut with no animation.
 */
using System.Linq;
using Assets.scripts.Advanced_Pool_Manager;
using MatchThree;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>Animation helpers on the engine clock (0.02 s frames).</summary>
    public class AnimationTests : SceneTest
    {
        [Fact]
        public void AnimGroupMovesActiveChildrenInThenOutAndHidesWhenDone()
        {
            // Two 0.1 s GAui children. The idle one is deactivated so the group should skip it,
            // and the group object starts hidden so AnimIn has to show it.
            var go = Make("group");
            var moving = Anim(go, 0.1f);
            var idle = Anim(go, 0.1f);
            var group = go.AddComponent<AnimGroup>();
            idle.gameObject.SetActive(false);
            go.SetActive(false);

            // One frame after AnimIn starts, the group is shown and animating. After 10 more
            // frames, 0.22 s in all and past the 0.1 s duration, it has finished.
            Engine.StartCoroutine(group.AnimIn());
            Engine.RunFrame();
            Assert.True(go.activeSelf);
            Assert.True(group.IsAnimating());
            Assert.False(idle.IsAnimating());
            Engine.RunFrames(10);
            Assert.False(group.IsAnimating());

            // On the way out, only the active child animates and the object stays shown until it
            // ends.
            Engine.StartCoroutine(group.AnimOut());
            Engine.RunFrame();
            Assert.Equal((true, false), (moving.IsAnimating(), idle.IsAnimating()));
            Assert.True(go.activeSelf);
            Engine.RunFrames(10);
            Assert.False(go.activeSelf);
        }

        [Fact]
        public void DoAnimShowsThePanelPlaysInAndOutThenHidesIt()
        {
            // A Duration of 0.1 s is 5 frames. After 7 frames (0.14 s) the panel is still shown;
            // after 27 frames (0.54 s) it has been hidden.
            var panel = Make<GAui>("panel");
            panel.Duration = 0.1f;
            panel.gameObject.SetActive(false);

            Engine.StartCoroutine(panel.IEDoAnim());
            Engine.RunFrame();
            Assert.True(panel.gameObject.activeSelf);
            Assert.True(panel.IsAnimating());
            Engine.RunFrames(6);
            Assert.True(panel.gameObject.activeSelf);
            Engine.RunFrames(20);
            Assert.False(panel.gameObject.activeSelf);
        }

        /// <summary>
        /// Compares x and y rounded to one decimal place.
        /// </summary>
        static void AssertAt(float x, float y, Component c)
        {
            Assert.Equal(x, c.transform.localPosition.x, 1);
            Assert.Equal(y, c.transform.localPosition.y, 1);
        }

        [Fact]
        public void KeyAMovesTheBallAlongItsCurveAndStopsIt()
        {
            // After the first press of a, the ball is at (0, -50) one frame later and at (-12.5,
            // -12.5) after 25 more frames (0.5 s). After the second press it holds that spot
            // through 60 frames; after the third it ends at (-50, 0).
            var ball = Make<MoveTheBal>("ball");
            Engine.RunFrame();

            Engine.PressKey("a");
            Engine.RunFrame();
            AssertAt(0, -50, ball);
            Engine.RunFrames(25);
            AssertAt(-12.5f, -12.5f, ball);

            Engine.PressKey("a");
            Engine.RunFrames(60);
            AssertAt(-12.5f, -12.5f, ball);

            Engine.PressKey("a");
            Engine.RunFrames(60);
            AssertAt(-50, 0, ball);
        }

        [Fact]
        public void ParticlePlaysOnlyAfterStart()
        {
            var go = Make("fx");
            var system = go.AddComponent<ParticleSystem>();
            var particle = go.AddComponent<MyParticle>();

            // Play before any frame has run leaves the system stopped; the same call after one
            // frame starts it.
            particle.Play();
            Assert.False(system.isPlaying);
            Engine.RunFrame();
            particle.Play();
            Assert.True(system.isPlaying);
        }
    }

    /// <summary>Pooled image and particle items, despawned by delay or by animation.</summary>
    public class PoolItemTests : SceneTest
    {
        /// <summary>
        /// An image or particle item with an optional 0.2 s GAui child as Anim, a DespawnAfter of
        /// 0.1 s (5 frames) and Init already called, so each test only has to Spawn it.
        /// </summary>
        AdvancedPoolItem Item(bool particle, AdvancedPoolItemDespawnType type, bool withAnim)
        {
            var go = Make("item");
            GAui anim = null;
            if (withAnim) anim = Anim(go, 0.2f);
            AdvancedPoolItem item;
            if (particle)
            {
                var p = go.AddComponent<ParticlePoolItem>();
                p.Particle = go.AddComponent<ParticleSystem>();
                p.Anim = anim;
                item = p;
            }
            else
            {
                var i = go.AddComponent<ImagePoolItem>();
                i.Img = go.AddComponent<Image>();
                i.Anim = anim;
                item = i;
            }
            item.DespawnType = type;
            item.DespawnAfter = 0.1f;
            item.Init();
            return item;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DespawnsAfterTheDelay(bool particle)
        {
            // After 3 of the 5 frames the item is still active, and a particle item is playing; by
            // 8 frames it has been deactivated.
            var item = Item(particle, AdvancedPoolItemDespawnType.DelayAfterSpawn, false);

            item.Spawn();
            Engine.RunFrames(3);
            Assert.True(item.gameObject.activeSelf);
            if (particle) Assert.True(((ParticlePoolItem)item).Particle.isPlaying);
            Engine.RunFrames(5);
            Assert.False(item.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DespawnsWhenTheOutAnimationEnds(bool particle)
        {
            // The animation lasts 0.2 s (10 frames). The item is still active at 15 frames (0.3 s)
            // and gone by 30 frames (0.6 s); the 0.1 s DespawnAfter plays no part.
            var item = Item(particle, AdvancedPoolItemDespawnType.AnimOut, true);

            item.Spawn();
            Engine.RunFrames(15);
            Assert.True(item.gameObject.activeSelf);
            Engine.RunFrames(15);
            Assert.False(item.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AnimOutWithoutAnimIsReportedAndStays(bool particle)
        {
            var item = Item(particle, AdvancedPoolItemDespawnType.AnimOut, false);

            // The missing animation is reported during Spawn, and the item is then never
            // despawned.
            Assert.Contains("AnimOut but Anim is Null", Output(item.Spawn));
            Engine.RunFrames(30);
            Assert.True(item.gameObject.activeSelf);
        }
    }
}
