/*
 * Checks behaviour tree tasks inside the running game. These are the first level's minigame trees,
 * started through the dialogue sequencer and a tap, and probe trees that Build assembles from
 * layout-style task strings on new field objects. Results are read from each tree's
 * ExecutionStatus, from the scene, and from the commands the GameRun recorded since the
 * constructor cleared them. The two tests that leave the minigame running reset the static
 * OZPlayer.ForceBlockControl themselves.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Host;
using PixelCrushers.DialogueSystem.SequencerCommands;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Behaviour tree tasks: the task classes in the trees the game builds from its layouts.</summary>
    public class BehaviorTreeTests
    {
        /// <summary>
        /// One GameRun per test, since xUnit builds a new instance for each.
        /// </summary>
        readonly GameRun run;

        /// <summary>From the start into the first level, where the minigame waits at iso (20,20).</summary>
        public BehaviorTreeTests()
        {
            // Nine seconds of boot, the new-game click, then six seconds to reach the level.
            // Clearing Events afterwards makes Published return only what a test itself causes.
            run = new GameRun();
            Run("seconds 9");
            Run("click BtnNewGame");
            Run("seconds 6");
            run.Events.Clear();
        }

        static void Run(string line)
        {
            // Unlike the helper in AdsPurchasesTests, this one fails only on "no active", not on
            // "unknown command".
            var output = new StringWriter();
            GameHost.Run(line, output);
            Assert.DoesNotContain("no active", output.ToString());
        }

        /// <summary>The MiniGame status as the ending quest's StartMiniGame sets it, then a tap on the board.</summary>
        static void StartMiniGame()
        {
            // Runs the sequencer command the way the quest's sequence would; one frame lets it
            // take effect before the board is tapped by name.
            PixelCrushers.DialogueSystem.DialogueManager.PlaySequence("StartMiniGame()");
            Run("frames 1");
            Run("tap MiniGame");
        }

        /// <summary>A tap at the object's centre on the screen.</summary>
        static void TapAt(GameObject go)
        {
            // WorldToScreenPoint gives pixel coordinates, and rounding turns, for example, (733.6,
            // 420.4) into "tap 734 420".
            var p = Camera.main.WorldToScreenPoint(go.transform.position);
            Run("tap " + Mathf.RoundToInt(p.x) + " " + Mathf.RoundToInt(p.y));
        }

        /// <summary>
        /// Every path is under the field settings object, so Find("MiniGame/Critter") looks up
        /// _GameSceneRoot/Field/Settings/MiniGame/Critter; the result is null for a missing or
        /// inactive object.
        /// </summary>
        static GameObject Find(string path) { return GameObject.Find("_GameSceneRoot/Field/Settings/" + path); }
        static BehaviorTree Tree(string path) { return Find(path).GetComponent<BehaviorTree>(); }
        static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
        /// <summary>
        /// Positions here are iso coordinates from IsoObject, not transform positions.
        /// </summary>
        static Vector3 Iso(GameObject go) { return go.GetComponent<IsoObject>().Position; }

        /// <summary>A tree as a layout declares it, on a new field object at an iso position.</summary>
        static BehaviorTree Build(string tasks, Vector3 iso, params string[] components)
        {
            var go = new GameObject("Probe");
            // Parented under the field settings like the layout objects, keeping its local
            // transform because worldPositionStays is false.
            go.transform.SetParent(GameObject.Find("_GameSceneRoot/Field/Settings").transform, false);
            go.AddComponent<IsoObject>().Position = iso;
            // Component names are resolved with Layout.FindType and added before the tree.
            foreach (var c in components) go.AddComponent(Layout.FindType(c));
            var bt = go.AddComponent<BehaviorTree>();
            // The string has the form "Task(arg=value ...) > Task(...)". A value in braces, such
            // as {player}, is a variable one task writes as result and a later task reads as
            // target. The tree runs on later frames, so callers advance frames before reading
            // ExecutionStatus.
            bt.TaskList = tasks;
            return bt;
        }

        [Fact]
        public void TappingTheMinigamePlaysItsTreesAndTappingTheRealStoneWinsIt()
        {
            // The player and both iso positions are taken before the start, so the end can check
            // the player is back where it stood.
            var player = Player;
            var playerIso = Iso(player);
            var critterIso = Iso(Find("MiniGame/Critter"));
            StartMiniGame();
            Run("seconds 2");

            // Start: player blocked, start sound, the children's trees enabled.
            Assert.True(OZTools.Player.OZPlayer.ForceBlockControl);
            Assert.Contains(run.Published<PlayEffectSound>(), c => c.soundName == "SFX_MiniGameStart");
            // Board: timer, goal, three stones in the zone, exactly one real.
            var timer = Assert.Single(run.Published<SetMinigameTimerCommand>());
            Assert.Equal(30f, timer.time);
            Assert.Contains(run.Published<SetMinigameGoalCommand>(), c => c.controlCommand == MinigameGoalCommand.SetMaxCount && c.value == 1);
            var stones = Find("MiniGame/Board").transform.Cast<Transform>().Where(t => t.name == "Stone(Clone)").Select(t => t.gameObject).ToList();
            Assert.Equal(3, stones.Count);
            // Rect(18,18,4,4) spans x and y from 18 up to 22, so each stone lies within 2 of the
            // minigame at (20,20). The Vector3 converts to a Vector2, and z is ignored.
            Assert.All(stones, s => Assert.True(new Rect(18, 18, 4, 4).Contains(Iso(s))));
            // Sorting the names proves two fake stones and one real one, whatever order the board
            // made them in.
            Assert.Equal(new[] { "Fake", "Fake", "True" }, stones.Select(s => s.GetComponent<BehaviorTree>().BehaviorName).OrderBy(n => n));
            Assert.Equal(TaskStatus.Running, Tree("MiniGame/Board").ExecutionStatus);
            // Critter: moved, facing 6 shown as 2 (its variable kept), walk played and stopped, half transparent.
            Assert.Equal(6, (int)Tree("MiniGame/Critter").GetVariable("dir").GetValue());
            Assert.Equal(2, Find("MiniGame/Critter/Body").GetComponent<CharacterAutoAction>().animIndex);
            Assert.Equal(1f, Iso(Find("MiniGame/Critter")).z);
            Assert.NotEqual(critterIso, Iso(Find("MiniGame/Critter")));
            Assert.Equal(0.5f, Find("MiniGame/Critter").GetComponent<SpriteRenderer>().color.a);
            Assert.Equal(TaskStatus.Success, Tree("MiniGame/Critter").ExecutionStatus);
            // Fx: the child system played, then stopped and hidden.
            Assert.False(Find("MiniGame").transform.Find("Fx/Spark").gameObject.activeSelf);
            // Cam: the half-second shake over, corner filter reached, focus size set.
            Assert.True(Camera.main.GetComponent<CameraMoveController>().shakeEnd);
            var filter = Camera.main.GetComponent<CameraFilter>();
            Assert.Equal((3f, true), (filter.focusSize, filter.cornerEnd));
            // Deco: parent sprite set, flags faded back in and moved up under Deco.
            Assert.Equal("Deco_On", Find("MiniGame/Deco").GetComponent<SpriteRenderer>().sprite.name);
            Assert.NotNull(Find("MiniGame/Deco/Flag1"));
            Assert.Equal(1f, Find("MiniGame/Deco/Flag2").GetComponent<SpriteRenderer>().color.a);
            // Sign waits; quest conditions fail with no quest running.
            Assert.Equal(TaskStatus.Running, Tree("MiniGame/Sign").ExecutionStatus);
            Assert.Equal(TaskStatus.Failure, Tree("MiniGame/QuestActive").ExecutionStatus);
            Assert.Empty(run.Published<AnalyticsMinigameClearEvent>());

            // A fake stone only plays the wrong sound.
            var fake = stones.First(s => s.GetComponent<BehaviorTree>().BehaviorName == "Fake");
            var real = stones.Single(s => s.GetComponent<BehaviorTree>().BehaviorName == "True");
            run.Events.Clear();
            // Hiding the real stone leaves only fakes active for the tap by name to hit.
            real.SetActive(false);
            Run("tap Stone(Clone)");
            Assert.Contains(run.Published<PlayEffectSound>(), c => c.soundName == "SFX_Wrong");
            Assert.Equal(TaskStatus.Running, Tree("MiniGame/Board").ExecutionStatus);
            // All stones are shown again, then the real one is tapped at its screen position.
            foreach (var s in stones) s.SetActive(true);
            TapAt(real);
            Run("seconds 2");

            // Real stone: goal reached, minigame won, achievement, fade out, back to the dialogue, minigame gone.
            Assert.Contains(run.Published<SetMinigameGoalCommand>(), c => c.controlCommand == MinigameGoalCommand.CountUp);
            // Single shows the win was counted once, though a fake stone was tapped before.
            Assert.Single(run.Published<MinigameSuccessEvent>());
            Assert.Single(run.Published<AnalyticsMinigameClearEvent>());
            Assert.Equal("ACHIEVEMENT_ID_PLACEHOLDER", Assert.Single(run.Published<UnlockAchievementCommand>()).AchievementID);
            Assert.Single(run.Published<FinishMiniGameCommand>());
            // A black filter colour marks the fade out at the end.
            Assert.Equal(Color.black, filter.filterColor);
            Assert.False(OZTools.Player.OZPlayer.ForceBlockControl);
            // Null once the MiniGame object is gone or inactive.
            Assert.Null(Find("MiniGame"));
            Assert.Equal(playerIso, Iso(player));
        }

        [Fact]
        public void OutsideTheMiniGameStatusTappingTheMinigameDoesNothing()
        {
            // There is no StartMiniGame call, so this tap comes outside the MiniGame status.
            Run("tap MiniGame");
            Run("seconds 2");
            Assert.False(OZTools.Player.OZPlayer.ForceBlockControl);
            Assert.Empty(run.Published<SetMinigameTimerCommand>());
            Assert.False(Find("MiniGame/Fx/Spark").GetComponent<ParticleSystem>().isPlaying);
        }

        [Fact]
        public void ATimeUpStartsTheMinigameAgainAndItsFailIsCounted()
        {
            StartMiniGame();
            // 32 seconds pass the 30-second timer. Time runs out once, and the board is set up
            // again, giving two timer commands.
            Run("seconds 32");
            Assert.Single(run.Published<MinigameTimeupEvent>());
            Assert.Equal(2, run.Published<SetMinigameTimerCommand>().Count);
            Assert.Equal(TaskStatus.Running, Tree("MiniGame/Board").ExecutionStatus);
            // Only active stones are counted; three are expected after the restart.
            var stones = Find("MiniGame/Board").transform.Cast<Transform>().Where(t => t.name == "Stone(Clone)" && t.gameObject.activeSelf).ToList();
            Assert.Equal(3, stones.Count);

            TapAt(stones.Single(t => t.GetComponent<BehaviorTree>().BehaviorName == "True").gameObject);
            Run("seconds 2");
            // The single timeup counts as one fail in the clear event.
            Assert.Equal(1, Assert.Single(run.Published<AnalyticsMinigameClearEvent>()).failCount);
            Assert.Single(run.Published<FinishMiniGameCommand>());
        }

        [Fact]
        public void TheSignBesideTheAxeSucceedsOnTheActionButton()
        {
            // The tap on Pos_Axe and four seconds bring the player to the axe, beside the sign.
            Run("tap Pos_Axe");
            Run("seconds 4");
            // The ending quest's event (Event status) takes the axe out of the player's targets first.
            run.Publish(new GameStatusChangeCommand { NextStatus = GameStatus.Event });
            StartMiniGame();
            Run("seconds 1");
            Assert.Equal(TaskStatus.Running, Tree("MiniGame/Sign").ExecutionStatus);
            // The action button press turns the waiting sign tree from Running to Success.
            Run("click BtnAction");
            Assert.Equal(TaskStatus.Success, Tree("MiniGame/Sign").ExecutionStatus);
            // ForceBlockControl is static and the minigame is left running, so it is cleared to
            // keep later tests in the same process from starting with control blocked.
            OZTools.Player.OZPlayer.ForceBlockControl = false;
        }

        [Fact]
        public void WithTheQuestRunning_TheQuestTreesSucceedAndTheMinigameSendsItsAnalytics()
        {
            // The girl's quest accepted and its first entry played, as host/field.txt does; then StartMiniGame.
            foreach (var line in new[] { "tap 734 421", "seconds 3", "tap MunchkinGirl/TriggerIcon", "seconds 1", "click BtnOk", "seconds 2",
                "click continueButton", "seconds 2", "click continueButton", "seconds 6" })
                Run(line);
            StartMiniGame();
            Run("seconds 2");

            // The four quest trees split on quest state: the quest runs but is not done, and its
            // first entry is done but no longer active.
            Assert.Equal(TaskStatus.Success, Tree("MiniGame/QuestActive").ExecutionStatus);
            Assert.Equal(TaskStatus.Success, Tree("MiniGame/EntrySuccess").ExecutionStatus);
            Assert.Equal(TaskStatus.Failure, Tree("MiniGame/EntryActive").ExecutionStatus);
            Assert.Equal(TaskStatus.Failure, Tree("MiniGame/QuestSuccess").ExecutionStatus);
            var analytics = Assert.Single(run.Published<AnalyticsMinigameClearEvent>());
            // The game name carries the quest's Quest_1_ prefix, and no fail was counted before
            // the clear.
            Assert.StartsWith("Quest_1_", analytics.gameName);
            Assert.Equal(0, analytics.failCount);
            OZTools.Player.OZPlayer.ForceBlockControl = false;
        }

        [Fact]
        public void ConditionsSucceedOrFailOnPositionsAndThePlayerCharacter()
        {
            // Near the player (entrance 4,2) and inside the boundaries: every condition succeeds.
            var near = Build("GetObjectWithTag(tag=Player result={player}) > TargetIsNearby(target={player} searchRadious=3) > TargetIsInBoundary(target={player} boundary=0,0,10,10) > IsInBoundary(boundary=0,0,10,10) > IsPlayerCharacterMatch(character=Tinwoodman)", new Vector3(5, 3, 0));
            // Each one fails on its own: too far, outside, self outside, another character.
            var far = Build("GetObjectWithTag(tag=Player result={player}) > TargetIsNearby(target={player} searchRadious=3)", new Vector3(30, 30, 0));
            // The player stands at the entrance (4,2), below 20 on both axes, so it lies outside
            // the boundary starting at 20,20 whatever the probe's own position.
            var outside = Build("GetObjectWithTag(tag=Player result={player}) > TargetIsInBoundary(target={player} boundary=20,20,5,5)", Vector3.zero);
            // The probe itself at zero lies outside the same boundary.
            var selfOut = Build("IsInBoundary(boundary=20,20,5,5)", Vector3.zero);
            var other = Build("IsPlayerCharacterMatch(character=Dorothy)", Vector3.zero);
            // Without a target argument, the nearby check fails rather than succeeding.
            var noTarget = Build("TargetIsNearby(searchRadious=3)", Vector3.zero);
            // Two frames let every probe tree finish before any status is read.
            Run("frames 2");
            Assert.Equal(TaskStatus.Success, near.ExecutionStatus);
            Assert.All(new[] { far, outside, selfOut, other, noTarget }, t => Assert.Equal(TaskStatus.Failure, t.ExecutionStatus));
        }

        [Fact]
        public void AwayFromTargetRunsItsRunDistanceFromThePlayer()
        {
            // The probe starts 2 units from the player along x.
            var start = Iso(Player) + new Vector3(2, 0, 0);
            var away = Build("GetObjectWithTag(tag=Player result={player}) > AwayFromTarget(target={player} speed=2 runDistance=3)", start);
            Run("seconds 3");
            Assert.Equal(TaskStatus.Success, away.ExecutionStatus);
            // Distance is measured from the start point, not from the player, so the probe must
            // have moved about runDistance 3, give or take 0.2.
            Assert.InRange(Vector3.Distance(start, Iso(away.gameObject)), 2.8f, 3.2f);
        }

        [Fact]
        public void WaitPlayerActionRunsInRangeAndSucceedsOnTheActionButton()
        {
            // Placed 1 unit from the player, inside activationDistance 2; PlaySFX runs only after
            // the wait has succeeded.
            var wait = Build("GetObjectWithTag(tag=Player result={player}) > WaitPlayerAction(player={player} activationDistance=2) > PlaySFX(sfxName=Done)", Iso(Player) + new Vector3(1, 0, 0));
            Run("frames 2");
            Assert.Equal(TaskStatus.Running, wait.ExecutionStatus);
            Assert.Contains(run.Published<AddTargetInTriggerBoxListCommand>(), c => c.target == wait.gameObject);
            // The player's trigger list names it the closest target: the task registers its action.
            var register = run.Published<RegisterActionButtonEventCommand>().Last();
            register.ActionEvent();
            Run("frames 1");
            Assert.Equal(TaskStatus.Success, wait.ExecutionStatus);
            Assert.Contains(run.Published<PlayEffectSound>(), c => c.soundName == "Done");
            // On success the task takes itself off the player's trigger list again.
            Assert.Contains(run.Published<RemoveTargetInTriggerBoxListCommand>(), c => c.target == wait.gameObject);

            // Out of range it keeps running and removes itself; with no player it fails.
            run.Events.Clear();
            // At 40,40 the probe is far outside activationDistance 2 of the player.
            var away = Build("GetObjectWithTag(tag=Player result={player}) > WaitPlayerAction(player={player} activationDistance=2)", new Vector3(40, 40, 0));
            var none = Build("WaitPlayerAction(activationDistance=2)", Vector3.zero);
            Run("frames 2");
            Assert.Equal(TaskStatus.Running, away.ExecutionStatus);
            Assert.DoesNotContain(run.Published<AddTargetInTriggerBoxListCommand>(), c => c.target == away.gameObject);
            // Without a player variable, the wait fails instead of running.
            Assert.Equal(TaskStatus.Failure, none.ExecutionStatus);
        }

        [Fact]
        public void ActionsFailWithoutWhatTheyWorkOn()
        {
            // No child, no parent renderer, no renderer/collider, no generator template, no list, no target anim.
            var lone = Build("GetChildObject(result={x})", Vector3.zero);
            // This probe has its own SpriteRenderer; the last assertion checks that the failing
            // task left it enabled despite active=false.
            var icon = Build("SetIconStatus(active=false)", Vector3.zero, "SpriteRenderer");
            var gen = Build("ObjectGenerator(amount=2)", Vector3.zero);
            var color = Build("SetSpriteColor(color=1,0,0,1)", Vector3.zero);
            var parent = Build("SetSpriteParent", Vector3.zero);
            var anim = Build("StopBoneAnimation(target=@)", Vector3.zero);
            var change = Build("ChangeCharacter(characterNameToLoad=Tinwoodman)", Vector3.zero);
            var fx = Build("ActivateChildParticleFx", Vector3.zero);
            Run("frames 2");
            Assert.All(new[] { lone, icon, gen, color, parent, anim, change, fx }, t => Assert.Equal(TaskStatus.Failure, t.ExecutionStatus));
            Assert.True(icon.GetComponent<SpriteRenderer>().enabled);
        }
    }
}
