/*
 * Checks the game's sound and Fx services by publishing commands on a GameRun and watching the
 * effects. The effects show up as mixer values, the playing music clip, objects under FxRoot and
 * on the player, and log lines tagged [audio] or [fx]. The constructor hooks Unity's log to
 * collect those lines and Dispose unhooks it. xUnit builds a new instance for each test, so each
 * test's log starts empty. Helpers cover the steps that repeat: New Game, setting and refreshing
 * music layers, and playing a quest entry from its trigger to the end of its conversation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

namespace Game.Tests
{
    /// <summary>Sound and Fx, through GameSoundService and FxService as the kernel joins them.</summary>
    public class SoundFxTests : IDisposable
    {
        readonly GameRun run = new GameRun();
        readonly List<string> audioLog = new List<string>();
        readonly Application.LogCallback onLog;

        public SoundFxTests()
        {
            // Only lines starting with [audio] or [fx] are kept. The asserts compare them as whole
            // strings, for example "[audio] play discover SFX on GameSoundService".
            onLog = (text, stack, type) => { if (text.StartsWith("[audio]") || text.StartsWith("[fx]")) audioLog.Add(text); };
            Application.logMessageReceived += onLog;
        }

        /// <summary>
        /// Unhooks the handler so log lines from later tests do not land in this instance's list.
        /// </summary>
        public void Dispose() { Application.logMessageReceived -= onLog; }

        // ---- helpers ----

        static void Run(string line)
        {
            var output = new StringWriter();
            GameHost.Run(line, output);
            // Any host reply containing "no active" fails the test, so a step that found nothing
            // to act on does not pass quietly.
            Assert.DoesNotContain("no active", output.ToString());
        }

        GameSoundService Sound { get { return UnityEngine.Object.FindObjectOfType<GameSoundService>(); } }
        FxService Fx { get { return UnityEngine.Object.FindObjectOfType<FxService>(); } }
        /// <summary>The music source (the first one the service adds).</summary>
        AudioSource Bgm { get { return Sound.GetComponents<AudioSource>()[0]; } }
        /// <summary>
        /// Null unless the music source is playing, so a loaded but stopped clip counts as no
        /// music.
        /// </summary>
        string Music { get { return Bgm.isPlaying ? Bgm.clip.name : null; } }
        GameManagerViewModel GameManager { get { return run.Resolve<GameManagerViewModel>("GameManager"); } }

        /// <summary>From the intro and the main menu, New Game into Level_East_TheEastCity.</summary>
        void NewGame()
        {
            Run("seconds 9");
            Run("click BtnNewGame");
            Run("seconds 6");
        }

        void SetMusic(string category, string playPoint) { run.Publish(new SetMusicCommand { Category = category, PlayPoint = playPoint }); }
        /// <summary>
        /// Publishing alone changes nothing audible. The three seconds give the music service time
        /// to stop the old clip and start the new one.
        /// </summary>
        void Refresh() { run.Publish(new RefreshMusicCommand()); Run("seconds 3"); }

        /// <summary>What an NPC's trigger box publishes, then the trigger icon's start, OK in the quest window and continue to the end.</summary>
        class TriggerBox : IEventTriggerBox { public OZEventInfo ValidEventInfo { get; set; } }
        void PlayQuestEntry(int entry, string musicDuringIt = null)
        {
            var box = new TriggerBox();
            // The quest's next valid entry is written into the box. Entry 2 is expected as
            // Quest_1_2.
            run.Publish(new FindValidEventCommand { Sender = box, AvailableEventList = "Quest/MunchkinGirl" });
            Assert.Equal("Quest_1_" + entry, box.ValidEventInfo.QuestInfo.FullName);
            run.Publish(new StartEventCommand { eventInfo = box.ValidEventInfo });
            GameHost.Frames(2);
            // Only the first entry opens the quest window that needs OK.
            if (entry == 1) { Assert.True(GameHost.Run("click BtnOk", TextWriter.Null)); GameHost.Frames(2); }
            if (musicDuringIt != null) { Run("seconds 3"); Assert.Equal(musicDuringIt, Music); }
            // Keeps advancing the dialogue, five frames per step, for at most 600 steps (3000
            // frames). It stops early once the conversation ends, and the assert after the loop
            // fails if it never does.
            for (int i = 0; i < 600 && DialogueManager.IsConversationActive; i++)
            {
                run.Publish(new OnContinueDialogueCommand());
                GameHost.Frames(5);
            }
            Assert.False(DialogueManager.IsConversationActive);
            Run("seconds 3");
        }

        // ---- music by layer ----

        [Fact]
        public void TheLevelStartsItsFieldMusic_TheQuestPlaysEventMusicOverItUntilItsLastEntry_StoneMusicOverBothInItsFirstEntry()
        {
            NewGame();
            Assert.Equal("BGM_TheEastCity", Music);
            Assert.True(Bgm.loop);
            // The environment sound starts on its own some time into the level, so the test waits
            // fifteen seconds before looking for its log line.
            Run("seconds 15");
            Assert.Contains("[audio] play people_noise BGM_env on GameSoundService", audioLog);

            // Registers an object named MunchkinGirl in the game manager's character collection
            // before the quest entries run.
            GameManager.CharacterCollection.Add(new GameObject("MunchkinGirl"));
            // During the first entry the stone layer plays. Once it ends, the event music is left
            // over the field music, and the second, last entry returns to the field music.
            PlayQuestEntry(1, "BGM_Stone_1");
            Assert.Equal("BGM_Mood_1", Music);
            PlayQuestEntry(2);
            Assert.Equal("BGM_TheEastCity", Music);
        }

        [Fact]
        public void StoneMusicWinsOverEventOverField_ClearingALayerFallsBackToTheOneBelow()
        {
            // No New Game here: the music layers are set directly, and each change is heard only
            // after a refresh.
            SetMusic("field", "Field_TheEastCity_1");
            Refresh();
            Assert.Equal("BGM_TheEastCity", Music);

            // Stone sits above event, so the stone clip plays even though event music was set
            // after it.
            SetMusic("stone", "Field_YellowBrickRoad_1");
            SetMusic("event", "Event_Mood_1");
            Refresh();
            Assert.Equal("BGM_YellowBrickRoad", Music);

            run.Publish(new ClearMusicCommand { Category = "stone" });
            Refresh();
            Assert.Equal("BGM_Mood_1", Music);

            // Nothing cleared or set: no refresh, the music plays on.
            audioLog.Clear();
            // A refresh with no layer changed must log neither play nor stop, so the current clip
            // is not restarted.
            Refresh();
            Assert.DoesNotContain(audioLog, l => l.StartsWith("[audio] play") || l.StartsWith("[audio] stop"));

            // The "all" category clears every layer, leaving no music at all.
            run.Publish(new ClearMusicCommand { Category = "all" });
            Refresh();
            Assert.Null(Music);
        }

        [Fact]
        public void ThePauseMenuMixesTheMusicDownUntilItCloses()
        {
            NewGame();
            Run("click BtnPause");
            // While the pause menu is open the mixer moves to the UI snapshot, but the field music
            // keeps playing. Closing the menu restores the default snapshot.
            Assert.Same(Sound.snapshotOnUI, AudioMixerSnapshot.Current);
            Assert.Equal("BGM_TheEastCity", Music);
            Run("click BtnClose");
            Assert.Same(Sound.snapshotDefault, AudioMixerSnapshot.Current);
        }

        // ---- effect sounds ----

        [Fact]
        public void TheGalleryDiscoverySoundPlaysOnTheEffectChannel_AMissingNamePlaysNothing()
        {
            // An unknown sound name logs nothing at all, not even a failed play.
            run.Publish(new PlayEffectSound { soundName = "no_such_sound" });
            Assert.Empty(audioLog);

            run.Publish(new PlayEffectSound { soundName = "discover" });
            Assert.Equal(new[] { "[audio] play discover SFX on GameSoundService" }, audioLog);
        }

        [Fact]
        public void TheMinigamesStartAndWrongStoneSoundsPlay()
        {
            NewGame();
            DialogueManager.PlaySequence("StartMiniGame()");
            Run("frames 1"); Run("tap MiniGame"); Run("seconds 2");
            Assert.Contains("[audio] play SFX_MiniGameStart SFX on GameSoundService", audioLog);
            // Stones whose behavior tree is named True are switched off, so the tap on
            // Stone(Clone) lands on a wrong stone.
            foreach (var stone in GameObject.Find("MiniGame/Board").GetComponentsInChildren<BehaviorDesigner.Runtime.BehaviorTree>())
                if (stone.BehaviorName == "True") stone.gameObject.SetActive(false);
            Run("tap Stone(Clone)");
            Assert.Contains("[audio] play SFX_Wrong SFX on GameSoundService", audioLog);
        }

        // ---- volume ----

        [Fact]
        public void VolumeZeroToTenFollowsAFourthRootCurveInDecibels_OverADurationItGlidesThere()
        {
            float db;
            run.Publish(new SetVolumeCommand { ChannelName = "BGMVolume", Volume = 5f, Duration = 0f });
            Sound.mixer.GetFloat("BGMVolume", out db);
            // The expected values fit 80 × ((v / 10)^¼ − 1) dB: 5 gives 80 × (0.8409 − 1) ≈
            // −12.73, 10 gives 0 and 0 gives −80.
            Assert.Equal(-12.73f, db, 2);

            // 25 is past the top of the range and lands on 0 dB, the highest value.
            run.Publish(new SetVolumeCommand { ChannelName = "BGMVolume", Volume = 25f, Duration = 0f });
            Sound.mixer.GetFloat("BGMVolume", out db);
            Assert.Equal(0f, db, 3);

            // Below the range with a one-second duration: setVolumeEnd stays false during the
            // glide, and halfway the level is between the end points.
            run.Publish(new SetVolumeCommand { ChannelName = "BGMVolume", Volume = -3f, Duration = 1f });
            Assert.False(Sound.setVolumeEnd);
            Run("seconds 0.5");
            Sound.mixer.GetFloat("BGMVolume", out db);
            Assert.InRange(db, -79f, -1f);
            Run("seconds 1");
            Sound.mixer.GetFloat("BGMVolume", out db);
            // After the glide the level rests at −80 dB, the bottom for a volume of 0 or less, and
            // the service flags the glide as done.
            Assert.Equal(-80f, db, 3);
            Assert.True(Sound.setVolumeEnd);
        }

        // ---- Fx service ----

        [Fact]
        public void AStatusChangeQueuedInAQuestPlaysTheStatusFxOnThePlayerWhenTheEventEnds()
        {
            NewGame();
            var player = OZTools.Player;
            // In Event status the queued status change waits, so no effect appears yet.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            player.ChangeStatusAfterQuest(ObjectStatus.Status_1);
            GameHost.Frames(2);
            Assert.Null(player.transform.Find("Fx_StatusChange"));

            // Going back to the previous status applies the queued change and plays
            // Fx_StatusChange as a child of the player.
            run.Publish(new GameStatusChangeToPrevStatusCommand());
            GameHost.Frames(2);
            var fx = player.transform.Find("Fx_StatusChange");
            Assert.NotNull(fx);
            Assert.True(fx.gameObject.activeInHierarchy);
            Assert.True(fx.GetComponent<ParticleSystem>().isPlaying);
            Assert.Equal(ObjectStatus.Status_1, player.OZPlayer.ObjectStatus);
        }

        [Fact]
        public void FxAtAPositionIsPlacedOnTheIsoGrid_ControlledByName_ClearedByCommandAndAtLevelEnd()
        {
            // Grid position (2, 1, 7) is expected at world position (1, 1.5, 2.99). With
            // playOnAwake false the effect is made but left inactive.
            run.Publish(new GenerateFxCommand { name = "Sparkle", fxName = "Fx_StatusChange", position = new Vector3(2, 1, 7), playOnAwake = false, loopDelay = 0f });
            // An unknown effect name makes no object, which is why FxRoot holds one child.
            run.Publish(new GenerateFxCommand { name = "Blank", fxName = "NoSuchFx", position = Vector3.zero, playOnAwake = true });
            GameHost.Frames(1);
            var root = GameObject.Find("FxRoot").transform;
            Assert.Equal(1, root.childCount);
            var fx = root.GetChild(0).gameObject;
            Assert.Equal("Sparkle", fx.name);
            Assert.False(fx.activeSelf);
            Assert.Equal(new Vector3(1f, 1.5f, 2.99f), fx.transform.position);

            // Effects are controlled by the name they were given. Play switches the object on and
            // starts its particles, and stop switches it off again.
            run.Publish(new ControlFxCommand { ObjectName = "Sparkle", controlCommand = "play" });
            Assert.True(fx.activeSelf);
            Assert.True(fx.GetComponent<ParticleSystem>().isPlaying);
            run.Publish(new ControlFxCommand { ObjectName = "Sparkle", controlCommand = "stop" });
            Assert.False(fx.activeSelf);

            run.Publish(new ClearFxCommand());
            GameHost.Frames(1);
            // Written as == so Unity's equality sees the destroyed object as null. Assert.Null
            // would still see a live reference.
            Assert.True(fx == null);

            run.Publish(new GenerateFxCommand { name = "Sparkle", fxName = "Fx_StatusChange", playOnAwake = true });
            // The end state of the level-end event clears FxRoot just as ClearFxCommand does.
            run.Publish(new LevelEndReadyEvent { State = LevelEndReadyEventState.End });
            GameHost.Frames(1);
            Assert.Equal(0, root.childCount);
        }

        [Fact]
        public void TheDirectionPlaysAndStopsTheSmokeItGeneratedByItsName()
        {
            NewGame();
            // The tile's direction generates the smoke inactive, plays it about a second later and
            // stops it after another second.
            Run("tap Pos_TileDirection"); Run("seconds 1");
            var smoke = GameObject.Find("FxRoot").transform.Find("Fx_Smoke").gameObject;
            Assert.False(smoke.activeSelf);
            Run("seconds 1");
            Assert.True(smoke.activeSelf);
            Assert.True(smoke.GetComponent<ParticleSystem>().isPlaying);
            Run("seconds 1");
            Assert.False(smoke.activeSelf);
        }

        // ---- particle helpers and running Fx ----

        [Fact]
        public void ALoopDelayReplaysTheEffect_TheSpeedBuffRunsTheTrailOnlyWhileThePlayerMoves()
        {
            NewGame();
            // With a two-second loop delay, the effect has finished by 1.5 s and is playing again
            // by 2.5 s.
            run.Publish(new GenerateFxCommand { name = "Loop", fxName = "Fx_StatusChange", playOnAwake = false, loopDelay = 2f });
            run.Publish(new ControlFxCommand { ObjectName = "Loop", controlCommand = "play" });
            var ps = GameObject.Find("FxRoot/Loop").GetComponent<ParticleSystem>();
            Run("seconds 1.5");
            Assert.False(ps.isPlaying);
            Run("seconds 1");
            Assert.True(ps.isPlaying);

            var playerFx = OZTools.Player.transform.Find("PlayerFx");
            var trail = playerFx.Find("RunningFx").GetComponent<ParticleSystem>();
            var buff = playerFx.Find("BuffFx").gameObject;
            // The buff's end is set ten minutes ahead. Its effect object and sprite turn on, and
            // the trail object is active but not yet playing.
            run.Publish(new ActivateBuffCommand { buffType = BuffType.MoveSpeed, duration = DateTime.Now.AddMinutes(10) });
            GameHost.Frames(2);
            Assert.True(buff.activeSelf);
            Assert.True(playerFx.GetComponent<SpriteRenderer>().enabled);
            Assert.True(trail.gameObject.activeSelf);
            Run("seconds 1");
            Assert.False(trail.isPlaying);
            // The buff's speed, then the player's own speed again when it is taken off.
            var agent = OZTools.Player.GetComponent<PolyNavAgent>();
            Assert.Equal(3.3f, agent.maxSpeed);

            // Sampled each frame: a step plays the trail, the next still frame stops it.
            OZTools.Player.transform.position += new Vector3(1f, 0f, 0f);
            GameHost.Frames(1);
            Assert.True(trail.isPlaying);
            GameHost.Frames(1);
            Assert.False(trail.isPlaying);
            Run("seconds 6");
            // Six more seconds on, the buff's effect object is off.
            Assert.False(buff.activeSelf);
            // NoBuff takes the buff off, and the player's own speed of 2.9 returns.
            run.Publish(new ActivateBuffCommand { buffType = BuffType.NoBuff, duration = DateTime.Now });
            Assert.Equal(2.9f, agent.maxSpeed);
        }
    }
}
