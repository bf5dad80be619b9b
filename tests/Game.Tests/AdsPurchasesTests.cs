/*
 * Plays the game through GameHost text commands and checks the rewarded basket ad, the IAP shop,
 * the no-ad purchase, the banner layout, achievements and analytics. It reads the scene, the
 * commands a GameRun records, and the call lists of AdStandIn, BillingStandIn, Social and
 * Analytics. Those lists are static, so they are emptied around every test. Most tests enter the
 * first level through StartFirstLevel, then click UI paths or publish game commands straight into
 * the run. Ad and billing outcomes are set before the action that asks for them.
 */
using System;
using System.IO;
using System.Linq;
using BehaviorDesigner.Runtime;
using GameDataEditor;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using TMPro;
using Xunit;
using AnalyticsLog = UnityEngine.Analytics.Analytics;

namespace Game.Tests
{
    /// <summary>
    /// Ads, purchases, achievements and analytics: the rewarded ad of the
    /// basket, the IAP shop over the billing stand-in (always unpaid), the banner UI modifiers, the
    /// achievements and the analytics events, played through the host from the start.
    /// </summary>
    public class AdsPurchasesTests : IDisposable
    {
        /// <summary>
        /// Root object name of the first level. StartFirstLevel asserts it exists to prove the new
        /// game reached that level.
        /// </summary>
        const string FirstLevel = "Level_East_TheEastCity";

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. Checks such as
        /// Assert.Empty(Social.Calls) then see only what that test caused.
        /// </summary>
        public AdsPurchasesTests()
        {
            AdStandIn.Reset();
            BillingStandIn.ResetForTest();
            Social.Calls.Clear();
            AnalyticsLog.Events.Clear();
        }

        /// <summary>
        /// xUnit calls this after each test, also a failed one, so ad and billing state left by one
        /// test does not reach the next.
        /// </summary>
        public void Dispose()
        {
            AdStandIn.Reset();
            BillingStandIn.ResetForTest();
        }

        // ---- helpers ----

        static string Run(string line)
        {
            // Fails the test as soon as the host's output holds either phrase, so a command the
            // host could not carry out stops the test here rather than at a later, less clear
            // assertion.
            var output = new StringWriter();
            GameHost.Run(line, output);
            Assert.DoesNotContain("no active", output.ToString());
            Assert.DoesNotContain("unknown command", output.ToString());
            return output.ToString();
        }

        /// <summary>
        /// Looked up through the GDE helper singleton on every use. StartFirstLevel writes
        /// isBasketUITutorialFinished through it.
        /// </summary>
        static GDEGame_SaveDataData SaveData { get { return AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData); } }

        /// <summary>
        /// From the start into the first level (the shipped save data counts the basket tutorial as
        /// done). basketTutorialDone false: an earlier run left the save data as it was before that
        /// tutorial, and the game starts again on it.
        /// </summary>
        static GameRun StartFirstLevel(bool basketTutorialDone = true)
        {
            // A fresh GameRun boots the game, and "seconds 15" lets the boot settle before
            // BtnNewGame is clicked.
            var run = new GameRun();
            Run("seconds 15");
            if (!basketTutorialDone)
            {
                SaveData.isBasketUITutorialFinished = false;
                // Reusing run.WorkFolder makes the second GameRun boot on the save data just
                // edited.
                run = new GameRun(workFolder: run.WorkFolder);
                Run("seconds 15");
            }
            Run("click BtnNewGame");
            Run("seconds 15");
            // GameObject.Find returns only active objects, so this passes only if the level root
            // is active after the wait.
            Assert.NotNull(GameObject.Find(FirstLevel));
            return run;
        }

        static GameObject Active(string path) { return GameObject.Find(path); }
        static string Text(string path) { return GameObject.Find(path).GetComponent<TextMeshProUGUI>().text; }
        /// <summary>
        /// A missing container counts as closed, the same as an inactive one.
        /// </summary>
        static bool BasketOpen { get { var c = GameObject.Find("BasketUIView/uiContainer"); return c != null && c.activeInHierarchy; } }
        /// <summary>
        /// Collects the buff of every recorded ActivateBuffCommand in publish order. Comparing with
        /// a one-element array therefore also proves the buff came exactly once.
        /// </summary>
        static BuffType[] Buffs(GameRun run) { return run.Published<ActivateBuffCommand>().Select(c => c.buffType).ToArray(); }

        /// <summary>HUD basket button -> basket screen in ad mode (after its tutorial).</summary>
        static void OpenBasket()
        {
            // Before its tutorial this button is not interactable, so OpenBasket only works on a
            // run started with the tutorial done.
            Assert.True(Active("BtnBasketUI").GetComponent<Button>().interactable);
            Run("click BtnBasketUI");
            Run("frames 2");
            Assert.True(BasketOpen);
            Assert.True(Active("BasketUIView/uiContainer/Menu/Element0/UseButton/ShowAdText").activeInHierarchy);
            // GameObject.Find returns null for an inactive object, so this passes whether UseText
            // is hidden or absent; together with ShowAdText this marks ad mode.
            Assert.Null(GameObject.Find("BasketUIView/uiContainer/Menu/Element0/UseButton/UseText"));
        }

        // ---- rewarded ad for a basket buff ----

        [Fact]
        public void FinishedAd_ActivatesTheStoneBuff_AndClosesTheBasket()
        {
            var run = StartFirstLevel();
            OpenBasket();

            // The outcome the ad will report is set before the click that requests the ad.
            Run("ad finish");
            Run("click Element0/UseButton");

            Assert.Contains("Show rewardedVideo", AdStandIn.Calls);
            Assert.Equal(new[] { BuffType.StoneNavigator }, Buffs(run));
            // Closing follows a granted buff; in the skipped and failed case below the screen
            // stays open.
            Assert.False(BasketOpen);
        }

        [Fact]
        public void SkippedOrFailedAd_GrantsNoBuff_AndTheScreenStaysOpen()
        {
            var run = StartFirstLevel();
            OpenBasket();

            Run("ad skip");
            Run("click Element0/UseButton");
            Run("ad fail");
            Run("click Element0/UseButton");

            // Filtering to Result entries ignores initialization and Show calls. The order
            // Skipped, then Failed, shows each click got its own answer.
            Assert.Equal(new[] { "Result Skipped", "Result Failed" }, AdStandIn.Calls.Where(c => c.StartsWith("Result")).ToArray());
            Assert.Empty(Buffs(run));
            Assert.True(BasketOpen);
        }

        [Fact]
        public void NotReady_ShowsNothing_AndALaterFinishedAdGrantsTheBuffOnce()
        {
            var run = StartFirstLevel();
            OpenBasket();

            Run("ad notready");
            Run("click Element0/UseButton");
            // With the ad not ready no Show call is made at all, so no result ever arrives for
            // this click.
            Assert.DoesNotContain(AdStandIn.Calls, c => c.StartsWith("Show"));
            Assert.Empty(Buffs(run));
            Assert.True(BasketOpen);

            // The pending callback is replaced by the new request, so the buff comes once.
            Run("ad finish");
            Run("click Element0/UseButton");
            Assert.Equal(new[] { BuffType.StoneNavigator }, Buffs(run));
        }

        [Fact]
        public void BeforeItsTutorialEnds_TheBasketIsFreeAndAsksNoAd()
        {
            var run = StartFirstLevel(basketTutorialDone: false);
            // Before the tutorial the HUD button stays off; the tutorial's focus makes it pressable.
            Assert.False(Active("BtnBasketUI").GetComponent<Button>().interactable);
            // Publishing the focus command does what the tutorial's focus step does, without
            // playing the tutorial.
            run.Publish(new SetFocusingBasketUIBtnActiveCommand { Active = true });
            Run("click BtnBasketUI");
            Run("frames 2");
            Assert.True(Active("BasketUIView/uiContainer/Menu/Element0/UseButton/UseText").activeInHierarchy);

            Run("click Element0/UseButton");

            // The initialization at boot is allowed; any other ad call, such as a Show or a
            // Result, fails this check.
            Assert.Empty(AdStandIn.Calls.Where(c => !c.StartsWith("Initialize")));
            Assert.Equal(new[] { BuffType.StoneNavigator }, Buffs(run));
        }

        // ---- IAP shop and no-ad purchase (billing answers unpaid) ----

        [Fact]
        public void Shop_ShowsTheStorePrices_AndAPurchaseIsAnsweredUnpaid_LeavingTheShopUnchanged()
        {
            // Set before the run is created, so the listing exists from the first moment the game
            // asks the store.
            BillingStandIn.SetListing(consts.IAPIDS.RUBY, "Ruby Pack (Game)", "100 rubies", 1.09m, "EUR");
            var run = StartFirstLevel();
            // The basket's remove-ad button opens the shop (the basket closes).
            OpenBasket();
            Run("click RemoveAdButton");
            Run("frames 2");
            Assert.False(BasketOpen);

            const string ruby = "IAPShopUIView/uiContainer/ShopPanel/ShopList/Ruby";
            // The listing title is "Ruby Pack (Game)". The shop is expected to drop the part in
            // parentheses and keep the space before it.
            Assert.Equal("Ruby Pack ", Text(ruby + "/Title"));
            Assert.Equal("100 rubies", Text(ruby + "/Description"));
            Assert.Equal("\u20AC1.09", Text(ruby + "/Button/PriceText"));
            // Gold gets no listing in this test, and the expected price for it is $0.99.
            Assert.Equal("$0.99", Text("IAPShopUIView/uiContainer/ShopPanel/ShopList/Gold/Button/PriceText"));

            Run("click " + ruby + "/Button");

            Assert.Contains("PurchaseFailed " + consts.IAPIDS.RUBY + " PaymentDeclined", BillingStandIn.Calls);
            // The shop is refreshed even after an unpaid purchase, yet the product is not stored
            // as bought and the ruby entry keeps its price, hidden Purchased mark and pressable
            // button.
            Assert.NotEmpty(run.Published<RefreshIAPShopUICommand>());
            Assert.False(AutoSingletonManager<EncryptedStorage>.Instance.iapProduct.ProductPurchaseCheck(consts.IAPIDS.RUBY));
            Assert.Equal("\u20AC1.09", Text(ruby + "/Button/PriceText"));
            Assert.Null(GameObject.Find(ruby + "/Button/Purchased"));
            Assert.True(Active(ruby + "/Button").GetComponent<Button>().interactable);

            // Restoring finds nothing owned: the shop stays as it was.
            Run("click RestoreButton");
            // Only the price is checked again after restoring; it must still be the store price.
            Assert.Equal("\u20AC1.09", Text(ruby + "/Button/PriceText"));
        }

        [Fact]
        public void NoAdPurchase_Unpaid_KeepsAds_OnlyAStorePurchaseTurnsThemOff()
        {
            var run = StartFirstLevel();
            // Stays null until a callback runs, so Assert.True fails both when ads are reported
            // off and when neither callback ran.
            bool? adEnabled = null;
            bool shownWithoutAd = false;
            // No frames run between these publishes and the asserts, so both callbacks are
            // expected to run inside Publish.
            run.Publish(new CheckNoAdPurchaseCommand { adEnabledCallback = () => adEnabled = true, adDisabledCallback = () => adEnabled = false });
            run.Publish(new ShowAdCommand { successCallback = () => shownWithoutAd = true });
            Assert.True(adEnabled);
            // While ads are on, ShowAdCommand does not call successCallback at once.
            Assert.False(shownWithoutAd);

            // A purchase that only a test can set: then no ad is shown and the caller goes on.
            BillingStandIn.SetPurchasedForTest(consts.IAPIDS.REMOVE_AD_BANNER);
            run.Publish(new CheckNoAdPurchaseCommand { adEnabledCallback = () => adEnabled = true, adDisabledCallback = () => adEnabled = false });
            run.Publish(new ShowAdCommand { successCallback = () => shownWithoutAd = true });
            Assert.False(adEnabled);
            Assert.True(shownWithoutAd);
        }

        [Fact]
        public void AnOwnedProduct_ShowsPurchased_AndCannotBeBoughtAgain()
        {
            // Marked owned before the run starts, so the shop shows it owned when first opened.
            BillingStandIn.SetPurchasedForTest(consts.IAPIDS.GOLD);
            var run = StartFirstLevel();
            // The shop is opened by command rather than through the basket, so no ad state is
            // involved.
            run.Publish(new OpenIAPShopCommand());
            Run("frames 2");

            const string gold = "IAPShopUIView/uiContainer/ShopPanel/ShopList/Gold";
            Assert.True(Active(gold + "/Button/Purchased").activeInHierarchy);
            Assert.Null(GameObject.Find(gold + "/Button/PriceText"));
            Assert.False(Active(gold + "/Button").GetComponent<Button>().interactable);
        }

        // ---- banner UI modifiers ----

        [Fact]
        public void BannerModifiers_FollowTheBannerRequestedAtBoot_AndMakeRoomForALoadedOne()
        {
            // Only the boot is played, not the first level; the shop and BtnAction are expected to
            // exist by then.
            var run = new GameRun();
            Run("seconds 15");
            run.Publish(new OpenIAPShopCommand());
            Run("frames 2");
            var button = Active("BtnAction").GetComponent<RectTransform>();
            var panel = Active("IAPShopUIView/uiContainer/ShopPanel").GetComponent<RectTransform>();

            // The banner requested at boot (AdMob stand-in) failed to load: no room is taken.
            Assert.Equal(Vector2.zero, button.anchoredPosition);
            Assert.Equal(Vector2.zero, panel.offsetMax);

            // 720 px at 320 dpi: 2.25 in -> a 32 dp banner -> floor(32 * 2) * 1.5 + 10 = 106.
            run.Publish(new MatchUIWithAdMobBannerCommand { bannerEnabled = true });
            // The action button and the shop panel move by the same 106 on y and nothing on x.
            Assert.Equal(new Vector2(0, 106), button.anchoredPosition);
            Assert.Equal(new Vector2(0, 106), panel.offsetMax);
        }

        // ---- achievements ----

        [Fact]
        public void PauseMenu_ShowsTheAchievements_AndAMinigameUnlockIsReported()
        {
            StartFirstLevel();
            // The achievements button sits in the pause menu, so the menu is opened and given two
            // frames before that click.
            Run("click BtnPause");
            Run("frames 2");
            Run("click BtnAchievement");
            // The exact array shows that opening the achievements is the only Social call since
            // the list was cleared.
            Assert.Equal(new[] { "ShowAchievementsUI" }, Social.Calls.ToArray());

            // A new tree holding only the unlock task; the two frames that follow let it run.
            var tree = new GameObject("Minigame").AddComponent<BehaviorTree>();
            tree.AddTask(new UnlockMinigameAchievement());
            Run("frames 2");
            Assert.Contains("ReportProgress ACHIEVEMENT_ID_PLACEHOLDER 100", Social.Calls);
        }

        [Fact]
        public void AnUnlockWithoutAnId_ReportsNothing()
        {
            var run = StartFirstLevel();
            // Empty id with full progress: nothing reaches Social, not even a report that fails.
            run.Publish(new UnlockAchievementCommand("", 100f));
            Assert.Empty(Social.Calls);
        }

        // ---- analytics events handed to the stand-in ----

        [Fact]
        public void BuffAndMinigameAndGallery_EventsReachTheAnalyticsStandIn()
        {
            var run = StartFirstLevel();
            OpenBasket();
            Run("ad finish");
            Run("click Element0/UseButton");
            // Each event string starts with its name before the first space. The basket use and
            // the stone navigator use are expected in that order.
            Assert.Equal(new[] { "BasketUse", "BasketStoneNavUse" }, AnalyticsLog.Events.Select(e => e.Split(' ')[0]).ToArray());

            // A minigame cleared after one timeup.
            AnalyticsLog.Events.Clear();
            var field = new GameObject("Minigame", typeof(IsoObject));
            var tree = field.AddComponent<BehaviorTree>();
            // The state task gets a fresh SharedBool for its result, and runs on an object that
            // carries an IsoObject.
            var state = new MinigameState { minigameResult = new SharedBool() };
            tree.AddTask(state);
            Run("frames 2");
            // One timeup before the success accounts for the failCount=1 at the end of the single
            // clear event.
            run.Publish(new MinigameTimeupEvent());
            run.Publish(new MinigameSuccessEvent());
            Assert.Single(AnalyticsLog.Events);
            Assert.StartsWith("MinigameClear ", AnalyticsLog.Events[0]);
            Assert.EndsWith("failCount=1", AnalyticsLog.Events[0]);

            // A gallery found for the first time counts once (what ShowGalleryWindow publishes).
            AnalyticsLog.Events.Clear();
            run.Publish(new UnlockGalleryCommand { galleryName = "MunchkinGirl", descriptionIndex = 0 });
            // The second, identical unlock adds no event, so only the first find of a gallery
            // counts.
            run.Publish(new UnlockGalleryCommand { galleryName = "MunchkinGirl", descriptionIndex = 0 });
            Assert.Equal(new[] { "GalleryCollect" }, AnalyticsLog.Events.ToArray());
        }
    }
}
